/*
 * One game row in the restrict-access panel, holding a min keypad button and a max keypad button.
 * SetSiNo fixes the row's game key and header. SetInfos gives each button its keypad range and
 * starting value, and Min and Max read back the buttons' current values. Completed keypad input is
 * raised again as OnChangeMin or OnChangeMax, which the panel uses to re-check its confirm button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class LobbyClubRestrictAccessItem : MonoBehaviour
    {
        [SerializeField] Text _header;

        [Space]
        [SerializeField] ShowKeypadButton _buttonMin;
        [SerializeField] ShowKeypadButton _buttonMax;

        public long Min { get { return _buttonMin.Info.Current; } }
        public long Max { get { return _buttonMax.Info.Current; } }

        public UnityEvent<long> OnChangeMin = new UnityEvent<long>();
        public UnityEvent<long> OnChangeMax = new UnityEvent<long>();

        /// <summary>
        /// This is the row's key in the panel's _itemDict. The panel calls SetSiNo in its Start
        /// before building that dictionary, so each row needs a distinct value.
        /// </summary>
        _e_si_no _siNo;
        public _e_si_no SiNo { get { return _siNo; } }

        void Start()
        {
            _buttonMin.onComplete.AddListener((value) => { OnChangeMin?.Invoke(value); });
            _buttonMax.onComplete.AddListener((value) => { OnChangeMax?.Invoke(value); });
        }

        public void SetSiNo(_e_si_no siNo)
        {
            _siNo = siNo;
            var game = ModuleGameType.ToGame(_siNo);
            var tourType = ModuleGameType.ToTourType(_siNo);
            // Tour types show the tour type name; other games show the short game name.
            _header.text = ModuleGameType.IsTour(tourType) ? ModuleGameType.ToTourTypeString(tourType) : ModuleGameType.ToGameString_Short(game);
            var color = Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(game, tourType, true, true);
            // The theme color string is passed with "#000000FF" as the fallback argument.
            _header.color = GlobalFunction.GetColor(color.COMMON_TEXT, "#000000FF");
        }

        /// <summary>
        /// Both bounds go to the keypad minimum, for example 0..0, whereas DoReset opens the full
        /// minimum-to-maximum range.
        /// </summary>
        public void DoRestrictAll()
        {
            _buttonMin.ToMin();
            _buttonMax.ToMin();
        }

        public void DoReset()
        {
            _buttonMin.ToMin();
            _buttonMax.ToMax();
        }

        public void SetInfos(UISimpleKeyPad_Number.Info infoMin, UISimpleKeyPad_Number.Info infoMax)
        {
            _buttonMin.SetKeyPadInfo(infoMin);
            _buttonMax.SetKeyPadInfo(infoMax);
        }
    }
}
