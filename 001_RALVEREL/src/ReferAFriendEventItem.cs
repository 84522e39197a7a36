/*
 * Draws one row of the referral event list inside the scroll's view holders. SetDisp takes the
 * row's state, friend count and ticket count, and uses the first gift entry in DataManager for the
 * prize text. It then switches the completion, line and received markers by state and friend
 * count. The claim button works only in enable_claim and opens the reward popup with the stored
 * counts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ReferAFriendEventItem : MonoBehaviour
    {
        [SerializeField] private GameObject _completeGo;
        [SerializeField] private GameObject _lineGo;
        [SerializeField] private GameObject _lineOffGo;
        [SerializeField] private GameObject _recvGo;
        [SerializeField] private GameObject _amazonGo;
        [SerializeField] private GameObject _ticketGo;
        [SerializeField] private Text _prizeText;
        [SerializeField] private Text _rankText;
        [SerializeField] private Button _claimButton;

        private int _friendCount;
        private int _ticketCount;

        void Start()
        {
            _claimButton.onClick.AddListener(OnClickClaim);
        }

        public void SetDisp(ReferAFriendEventScroll.ModelData modelData)
        {
            // A null model or null data leaves the state at none and the friend count at 0, so
            // every state marker hides and the button is disabled.
            _e_refer_friend_event_state state = _e_refer_friend_event_state.none;
            _friendCount = 0;
            if (modelData != null && modelData.data != null)
            {
                state = modelData.data.event_state;
                _friendCount = modelData.data.friend_cnt;
                _ticketCount = modelData.data.reward_ticket_cnt;

                if (FSMonoSingleton<DataManager>.Instance.refer_gift_info.list != null &&
                    1 <= FSMonoSingleton<DataManager>.Instance.refer_gift_info.list.Count)
                {
                    var data = FSMonoSingleton<DataManager>.Instance.refer_gift_info.list[0];

                    // With zero tickets the row shows the gift entry's ticket name and count plus
                    // the gift name and price, and a price of 5 appears as "($5)". Otherwise it
                    // shows the row's own count, so ticket name "T" with 3 tickets gives "Tx3".
                    if (_ticketCount == 0)
                    {
                        _amazonGo.SetActive(true);
                        _ticketGo.SetActive(false);
                        _prizeText.text = string.Format($"{data.ticket_nm}x{data.ticket_cnt}\n{data.gift_nm}(${data.gift_price})");
                    }
                    else
                    {
                        _amazonGo.SetActive(false);
                        _ticketGo.SetActive(true);
                        _prizeText.text = string.Format($"{data.ticket_nm}x{_ticketCount}");
                    }
                }
            }
            _rankText.text = GlobalFunction.DisplayNumerical(_friendCount);
            _completeGo.SetActive(state != _e_refer_friend_event_state.none);
            // Lines appear only when the friend count is above 1, and the lit line also needs a
            // state other than none. A friend count of 1 shows no line at all.
            _lineGo.SetActive(_friendCount > 1 && state != _e_refer_friend_event_state.none);
            _lineOffGo.SetActive(_friendCount > 1);
            _recvGo.SetActive(state == _e_refer_friend_event_state.claimed);
            _claimButton.interactable = state == _e_refer_friend_event_state.enable_claim;
        }

        private void OnClickClaim()
        {
            // Blocks the popup for rows whose friend count is below 1, including a row shown with
            // no data.
            if (_friendCount < 1)
            {
                return;
            }
            FSMonoSingleton<PopupManager>.Instance.ShowReferAFriendReward(true, _friendCount, _ticketCount);
        }
    }
}
