/*
 * Draws one player row: a stripe background chosen by index, then rank, name with entry info, flag
 * and chip stack from a P_MTT_Table_User_Change. For the row matching the local account's
 * nickname, all three texts use the MINE theme colour; every other row uses NORMAL.
 */
using DG.Tweening;
using static RALVEREL.lcs;
using Lean.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SatelliteDetail_PlayersPanel_TableInfo_Item_ExpandItem : MonoBehaviour
    {
        [SerializeField] private Text _rank_text;
        [SerializeField] private Image _flag_image;
        [SerializeField] private Text _player_text;
        [SerializeField] private Text _chips_text;

        public void SetDisp(int idx_, int club_no_, P_MTT_Table_User_Change data_)
        {
            // All three colours start as NORMAL and switch together to MINE below.
            Color rank_color =GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);
            Color name_color =GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);
            Color chips_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);

            // Alternating stripes: an even index uses BG1 and an odd index uses BG2, so index 3
            // gets BG2.
            base.gameObject.GetComponent<Image>().color = GlobalFunction.GetColor(idx_ % 2 == 0 ? Theme.Color.COLOR_SATELLITE_ITEM_BG1 : Theme.Color.COLOR_SATELLITE_ITEM_BG2);

            // An empty slot receives only its stripe colour; the texts and flag are not touched.
            if (data_ == null)
            {
                return;
            }

            // Highlights the row whose user_name equals the nickname from AccountManager.
            if (data_.user_name == FSMonoSingleton<AccountManager>.Instance.GetNickName())
            {
                rank_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
                name_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
                chips_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
            }

            if (_rank_text != null)
                _rank_text.text = GlobalFunction.DisplayNumerical(data_.ranking);
            _player_text.text = GlobalFunction.GetReEntryInfo(data_.user_name, data_.entry_no);
            _flag_image.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetFlagSprite(data_.country_code);
            // The chip amount is formatted with the club number passed down from the list.
            _chips_text.text = GlobalFunction.DisplayGameChip(true, club_no_, data_.stack);

            _rank_text.color = rank_color;
            _player_text.color = name_color;
            _chips_text.color = chips_color;
        }
    }

}
