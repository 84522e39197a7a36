/*
 * Shows a numeric keypad for asking a club for chips. On show, it reads the club number and a
 * balance flag from its parameters and sets the currency symbol and the chip icon. When the keypad
 * completes, it sends a chip request for the entered amount. The flag picks both the icon and the
 * request type.
 */
namespace RALVEREL
{
    using RALVEREL.club;
    using Localization;
    using UI;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;

    public class LobbyClubCounterChipApplicationPopup : TopDimPopupMonoBehaviour
    {
        [SerializeField] UISimpleKeyPad_Number _keypad;

        [SerializeField] private Image _chipTypeImage;

        private int _clubNo = 0;
        private bool _clubBalanceYn = false;

        protected LobbyClubCounterChipApplicationPopup() : base(PopupController.PopupType.ClubCounterChipApplication)
        {
        }

        protected override void Start()
        {
            base.Start();

            // The keypad accepts 1 to 12 digits, with the value capped at 1000000000.
            _keypad.min_digit = 1;
            _keypad.max_digit = 12;
            _keypad.max_value = 1000000000L;
            _keypad.onComplete.AddListener(OnClickCredit);
            _keypad.Clear();
        }

        public override bool ShowPopup()
        {
            var rt = transform.GetComponent<RectTransform>();
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            // Both values are kept in fields because OnClickCredit reads them later, when the
            // keypad completes.
            _clubBalanceYn = (bool)_vParam.GetObject("club_balance_yn");
            _clubNo = _vParam.GetInt("club_no");

            string currency = GlobalFunction.GetSymbolString(_e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_clubNo));
            _keypad.SetCurrency(currency);
            if (_chipTypeImage)
            {
                // A set flag shows the club chip icon; otherwise the player chip icon is shown.
                _chipTypeImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", _clubBalanceYn ? "ggi_Chip_Club" : "ggi_Chip_player");
            }

            return true;
        }

        private void OnClickCredit(string text, long value)
        {
            // A set flag sends the request as credit, otherwise as club_chip, with the keypad's
            // long value as the amount.
            LazySingleton<SocketManager>.Instance.Sender
                .lcs_club_P_Club_Chip_Request_REQ(_clubNo, _clubBalanceYn ? _e_chip_request.credit : _e_chip_request.club_chip, value);
        }
    }
}
