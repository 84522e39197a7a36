/*
 * Shows one leaderboard template row and sends its two server requests. SetDisp copies the club
 * number and template number from the model and fills the texts. The buttons wired in Start send
 * those stored numbers, so SetDisp must run before a click, or the requests carry the initial
 * zeros. Create shows a network wait and requests the template view, while delete first asks for a
 * yes/no confirmation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// One row in the leaderboard template list; keeps the club and template numbers its buttons
    /// send.
    /// </summary>
    public class ClubLeaderBoardTemplateItem : MonoBehaviour
    {
        [SerializeField] private Button _createButton;
        [SerializeField] private Button _deleteButton;
        [SerializeField] private Text _titleText;
        [SerializeField] private GameObject _unionGo;
        [SerializeField] private Text _tourText;
        [SerializeField] private Text _gameText;
        [SerializeField] private Text _buyInText;
        [SerializeField] private GGMultiCurrencyClub _totalPrize;

        /// <summary>
        /// Both numbers stay 0 until SetDisp gets a non-null model. A later null model returns
        /// early and keeps the previous numbers and texts.
        /// </summary>
        private int _clubNo = 0;
        private int _templateNo = 0;

        void Start()
        {
            _createButton.onClick.AddListener(OnClickCreate);
            _deleteButton.onClick.AddListener(OnClickDelete);
        }
        
        public void SetDisp(ClubLeaderBoardTemplateScroll.ModelData modelData)
        {
            if (modelData == null)
            {
                return;
            }

            var data = modelData.data;
            _clubNo = modelData.clubNo;
            _templateNo = modelData.data.tmp_no;
            _titleText.text = data.title;
            _unionGo.SetActive(data.is_union);
            _tourText.text = ModuleGameType.ToTourTypeString(data.tour_ty);
            _gameText.text = ModuleGameType.GetLeaderboardGameStrings(data.game_list);
            // Both ends of the buy-in range go through the club's cash formatting and are joined
            // as "start ~ end".
            _buyInText.text = $"{GlobalFunction.DisplayCash(_clubNo, data.buyin_start)} ~ {GlobalFunction.DisplayCash(_clubNo, data.buyin_end)}";
            // The total prize is passed as three separate parts: chip amount, membership count and
            // merchandise count.
            _totalPrize.SetDisp(_clubNo, data.total_prize_chip_amount, data.total_prize_membership_cnt, data.total_prize_merchandise_cnt);
        }

        /// <summary>
        /// Deletion needs a yes/no confirmation; the row is removed only when the delete response
        /// arrives, in the panel.
        /// </summary>
        private void OnClickDelete()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_delete_template"),
                Localization.StringExtension.ParceNewLine(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_delete_template")),
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_delete"),
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                (code, data) =>
                {
                    if (code == E_BUTTON_TYPE.Yes)
                    {
                        // The lambda reads the fields when Yes is pressed, so the request uses the
                        // numbers stored at that moment, not those stored when the box opened.
                        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Template_Del_REQ(_clubNo, _templateNo);
                    }
                });
        }

        private void OnClickCreate()
        {
            // The loading overlay stays up until the view response arrives.
            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(this.GetType().Name);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Template_View_REQ(_clubNo, _templateNo);
        }
    }
}
