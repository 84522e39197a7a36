/*
 * Popup shown when a balance is below the minimum buy-in. It fills the available balance and
 * minimum either straight from the parameters for a waitlist, or from the table found by "gc_key"
 * and its pending buy-in command. When the command's ratholing chip amount exceeds the table
 * minimum, that larger amount is shown and a tooltip appears. The confirm button opens the chip
 * application for club players and the club counter for other roles, and its label follows the
 * same role check.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class InsufficientBalancePopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private Button _showTooltipButton = null;
        [SerializeField] private Text _textAvailableBalance = null;
        [SerializeField] private Text _textMinBuyIn = null;
        [SerializeField] private Text _button_text = null;
        [SerializeField] private GameObject _tooltip_obj = null;
        [SerializeField] private GameObject _tooltip_msg_obj = null;

        /// <summary>
        /// Assigned only on the table path, so a waitlist show keeps the earlier value (0 on a
        /// fresh instance).
        /// </summary>
        private long _gc_key = 0;
        private int _club_no = 0;

        public InsufficientBalancePopup() : base(PopupController.PopupType.InGameInsufficientBalance)
        {

        }
        public override long onGetGCKey()
        {
            return _gc_key;
        }

        protected override void Start()
        {
            base.Start();

            _showTooltipButton.onClick.AddListener(OnClickShowTooltip);
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

            // Hidden on every show; only the ratholing case below turns it back on.
            TooltipShow(false);

            if (_vParam.GetBool("is_waitlist") == true) // 대기리스트바인 처리시
            {
                _club_no = _vParam.GetInt("club_no");
                _textAvailableBalance.text = GlobalFunction.DisplayCash(_club_no, _vParam.GetLong("balance"));
                _textMinBuyIn.text = GlobalFunction.DisplayCash(_club_no, _vParam.GetLong("min_buyin"));
            }
            else
            {
                _gc_key = _vParam.GetLong("gc_key");
                TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
                // With no table or no buy-in command, both amount texts keep whatever they showed
                // before.
                if (tableInfo != null)
                {
                    _club_no = tableInfo.GetClubNo();
                    gcs_play.P_Buyin_CMD buyinCMD = tableInfo.GetBuyinCmd();
                    if (buyinCMD != null)
                    {
                        _textAvailableBalance.text = GlobalFunction.DisplayCash(_club_no, buyinCMD.account);

                        long min = tableInfo.GetMinimumBuyin();
                        // Example: table minimum 1,000 and ratholingChip 3,000 shows 3,000 with
                        // the tooltip; ratholingChip 500 shows 1,000 and no tooltip.
                        if (min < buyinCMD.ratholingChip)
                        {
                            min = buyinCMD.ratholingChip;
                            TooltipShow(true);
                        }
                        _textMinBuyIn.text = GlobalFunction.DisplayCash(_club_no, min);
                    }
                }
            }
            // Non-player roles see the counter label and players the chip-application label,
            // matching OnClickConfirm's branches.
            _button_text.text = IsManager() ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_counter") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_chip_application");

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            return true;
        }
        private bool IsManager()
        {
            // Any role ModuleClub.IsPlayer rejects counts as a manager; the role is looked up for
            // _club_no.
            return ModuleClub.IsPlayer(LazySingleton<ClubManager>.Instance.GetRole(_club_no)) == false;
        }
        /// <summary>
        /// Showing the tooltip also shows its message; hiding it only deactivates the container and
        /// leaves the message object as it was.
        /// </summary>
        private void TooltipShow(bool show_)
        {
            _tooltip_obj.SetActive(show_);

            if (show_)
            {
                TooltipMsgShow(true);
            }
        }
        private void TooltipMsgShow(bool show_)
        {
            _tooltip_msg_obj.SetActive(show_);

            if (show_)
            {
                _tooltip_msg_obj.GetComponent<CanvasGroup>().alpha = 0; // 도트 트윈은 활성화 시점에 알파값이 낮으면 출력되지 않는 경우가 있기 때문에 예외처리 해줬습니다.
            }
        }
        public void OnTooltipAniEnd()
        {
            TooltipMsgShow(false);
        }
        private void OnClickShowTooltip()
        {
            // Deactivating a message already showing before activating it again resets its alpha
            // to 0 each time the button is pressed.
            if (_tooltip_msg_obj.activeSelf)
            {
                TooltipMsgShow(false);
            }

            TooltipMsgShow(true);
        }

        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();

            // Same role test as IsManager, inverted: players go to the chip application, every
            // other role to the counter.
            if (ModuleClub.IsPlayer(LazySingleton<ClubManager>.Instance.GetRole(_club_no)))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowClubCounterChipApplication(_club_no, false);
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowClubCounter(_club_no);
            }
        }
    }

}
