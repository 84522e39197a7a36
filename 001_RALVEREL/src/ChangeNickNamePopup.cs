/*
 * Lets the player change their nickname, at a jewel cost that the server reports. ShowPopup resets
 * the form with the current nickname and a disabled change button. UpdateChargeInfo then shows the
 * free or paid panel. If the player holds too few jewels, it locks the input and turns the button
 * into a shop button. Each edit re-checks the name through CheckNickName, and OnClickChange either
 * opens the purchase flow or sends the rename request.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ChangeNickNamePopup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// The values index _charge_objs: 0 is the free panel and 1 the paid panel.
        /// </summary>
        private enum e_charge
        {
            free,
            charge
        }

        [SerializeField] private InputField _nickname_inputfield;
        [SerializeField] private GameObject _main_panel_obj;
        [SerializeField] private GameObject[] _charge_objs;
        [SerializeField] private HorizontalLayoutGroup _available_hlg;
        [SerializeField] private Text _available_txt;
        [SerializeField] private Text _cost_txt;
        [SerializeField] private GameObject _need_money_msg_obj;
        [SerializeField] private Text _shop_btn_txt;
        [SerializeField] private Button _change_btn;

        /// <summary>
        /// Both values are set only by UpdateChargeInfo and stay 0 until that response arrives.
        /// </summary>
        long _available_diamond;
        int _need_diamond;

        public ChangeNickNamePopup() : base(PopupController.PopupType.ChangeNickName)
        {
        }

        public override long onGetGCKey()
        {
            return 0L;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            if (transform.GetComponent<RectTransform>() is RectTransform t)
                t.SetOffsets(0, 0, 0, 0);

            if (_vParam == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
                return false;
            }

            // Both charge panels stay hidden until UpdateChargeInfo picks one.
            for (int i = 0; i < _charge_objs.Length; i++)
            {
                _charge_objs[i].gameObject.SetActive(false);
            }
            _nickname_inputfield.text = FSMonoSingleton<AccountManager>.Instance.GetNickName();
            _nickname_inputfield.enabled = true;
            _available_txt.text = "";
            _shop_btn_txt.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_change");
            ShowNeedMoneyMsg(false);
            // The button stays disabled until an edit passes CheckNickName or a jewel shortage
            // turns it into the shop button.
            _change_btn.interactable = false;
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            return true;
        }

        void ShowNeedMoneyMsg(bool show_yn_)
        {
            _need_money_msg_obj.SetActive(show_yn_);
            // The panel is 1320 units tall with the shortage message and 1255 without it.
            _main_panel_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(_main_panel_obj.GetComponent<RectTransform>().sizeDelta.x, show_yn_ ? 1320 : 1255);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
        }

        public void UpdateChargeInfo(lcs_sys.P_Profile_Nickname_Change_Before_RES pk_)
        {
            // A cost of 0 selects the free panel; any other cost, e.g. 50, selects the paid panel
            // showing "50".
            int radio = pk_.cost_jewel == 0 ? 0 : 1;
            _charge_objs[radio].SetActive(true);

            if (e_charge.charge == (e_charge)radio)
            {
                _cost_txt.text = pk_.cost_jewel.ToString();
            }

            _need_diamond = pk_.cost_jewel;
            _available_diamond = pk_.jewel_cnt; // 보유한 보석 수.

            UIUtil.ResizeWidthTextParent(_available_txt.transform.parent, _available_txt, GlobalFunction.DisplayNumerical(pk_.jewel_cnt));
            _available_hlg.CalculateLayoutInputHorizontal();
            _available_hlg.SetLayoutHorizontal();

            // Example: 30 jewels against a cost of 50 locks the name field and enables the button
            // as a shop link.
            if (_available_diamond < _need_diamond)
            {
                _nickname_inputfield.enabled = false;
                ShowNeedMoneyMsg(true);
                _shop_btn_txt.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_shop");
                _change_btn.interactable = true;
            }
        }

        /// <summary>
        /// The name must be affordable, different from the current one, not blank, and 4 to 12
        /// characters long inclusive: "abc" fails and "abcd" passes.
        /// </summary>
        bool CheckNickName()
        {
            if (_available_diamond < _need_diamond)
            {
                return false;
            }

            if (_nickname_inputfield.text == FSMonoSingleton<AccountManager>.Instance.GetNickName())
            {
                return false;
            }

            if ((string.IsNullOrEmpty(_nickname_inputfield.text) == true) ||
                (string.IsNullOrWhiteSpace(_nickname_inputfield.text) == true))
            {
                return false;
            }

            if (_nickname_inputfield.text.Length < 4 || _nickname_inputfield.text.Length > 12)
            {
                return false;
            }
            return true;
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickChange()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // During a shortage the button requests purchase information and closes instead of
            // renaming.
            if (_available_diamond < _need_diamond)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_Before_REQ();
                OnClickClose();

                return;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Nickname_Change_REQ(_nickname_inputfield.text);
        }

        public void OnInputfieldChanged()
        {
            _change_btn.interactable = CheckNickName();
        }

        /// <summary>
        /// Leaving the field empty puts the current nickname back.
        /// </summary>
        public void OnInpuFieldDeSelected()
        {
            if(string.IsNullOrEmpty(_nickname_inputfield.text))
            {
                _nickname_inputfield.text = FSMonoSingleton<AccountManager>.Instance.GetNickName();
            }
        }
    }
}
