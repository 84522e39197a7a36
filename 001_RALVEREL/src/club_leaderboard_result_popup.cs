/*
 * Popup announcing a finished club leaderboard and the player's result. ShowPopup reads the club
 * number and a P_Club_TLB_End_Notify from the popup parameters. It then shows the title, rank out
 * of total players and points, picks one reward panel and plays the show sound. Closing by button
 * first sends the server a close request for this club and leaderboard number.
 */
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;


namespace RALVEREL 
{
    public class club_leaderboard_result_popup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Each value doubles as the index into _panel_objs, and for the first four also into
        /// _prize_texts; NoReward has no prize text.
        /// </summary>
        private enum _e_type
        {
            chips = 0,
            standard_membership,
            platinum_membership,
            gift,
            NoReward,
            max
        }

        [SerializeField]
        private GameObject[] _panel_objs = null;

        [SerializeField]
        private Text _title_text = null;

        [SerializeField]
        private Text _rank_text = null;

        [SerializeField]
        private Text _point_text = null;

        [SerializeField]
        private Text[] _prize_texts = null;

        _e_type _panel_type;
        P_Club_TLB_End_Notify _data;
        int _club_no = -1;

        public club_leaderboard_result_popup() : base(PopupController.PopupType.ClubLeaderBoardResult)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            var obj = transform.GetComponent<RectTransform>();
            if (null != obj)
            {
                UIUtil.SetOffsets(obj, 0, 0, 0, 0);
            }

            _club_no = _vParam.GetInt("club_no");
            _data = (P_Club_TLB_End_Notify)_vParam.GetObject("info");
            _title_text.text = _data.title;

            // Rank 0 is shown as a dash. Any other rank appears as, for example, 3 / 120, with the
            // rank wrapped in color and size tags.
            if (_data.rank == 0)
            {
                _rank_text.text = "-";
            }
            else
            {
                _rank_text.text = string.Format("<color=#FFD737><size=44>{0}</size></color> / {1}", GlobalFunction.DisplayNumerical(_data.rank), GlobalFunction.DisplayNumerical(_data.total_players));
            }
            _point_text.text = GlobalFunction.Leaderboard_GetPointString(_data.lb_point);

            SetPanel();
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            return true;
        }

        private void SetPanel()
        {
            // Reward type picks the panel: none gives NoReward, club chips 0, standard and
            // platinum membership 1 and 2, merchandise 3.
            switch (_data.reward_ty)
            {
                case _e_currency.none:
                    {
                        _panel_type = _e_type.NoReward;
                    }
                    break;

                case _e_currency.club_chip:
                    {
                        _panel_type = _e_type.chips;
                        // Chip rewards fill the label_chips localized template with the amount
                        // formatted for this club.
                        _prize_texts[0].text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_chips"), GlobalFunction.DisplayCash(_club_no, _data.reward_amount));
                    }
                    break;

                case _e_currency.membership:
                    {
                        switch (_data.reward_grade)
                        {
                            case _e_user_membership.standard:
                                {
                                    _panel_type = _e_type.standard_membership;
                                    // Membership text is built from the grade and the amount cast
                                    // to int.
                                    _prize_texts[(int)_panel_type].text = DataManager.SendMembership.GetLocalizedString(_data.reward_grade, (int)_data.reward_amount, false, false);
                                }
                                break;
                            case _e_user_membership.platinum:
                                {
                                    _panel_type = _e_type.platinum_membership;
                                    _prize_texts[(int)_panel_type].text = DataManager.SendMembership.GetLocalizedString(_data.reward_grade, (int)_data.reward_amount, false, false);
                                }
                                break;
                        }
                    }
                    break;

                case _e_currency.merchandise:
                    {
                        _panel_type = _e_type.gift;
                        // Index 3 is gift's value, so text and panel stay in step.
                        _prize_texts[3].text = _data.reward_txt;
                    }
                    break;
            }

            for (int i = 0; i < _panel_objs.Length; i++)
            {
                _panel_objs[i].SetActive((int)_panel_type == i ? true : false);
            }
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // Unity's overloaded comparison also treats a destroyed object as null, so a close
            // after destruction is logged and skipped.
            if (null == gameObject)
            {
                HSDebug.ErrLog("BuyInPopup", $"ClosePopup - gameObject is null");
                return;
            }
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            // The close request carries this club and lb_no, and is sent before the click sound
            // and the close.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_End_Notify_Close_REQ(_club_no, _data.lb_no);

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup(false);
        }
    }
}
