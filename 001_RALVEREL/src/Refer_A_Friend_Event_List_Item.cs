/*
 * Another row view for the referral event list. It shows a rank label, a completion mark, lines
 * toward the neighboring rows, and one of three button objects. Start fills the prize text from
 * the first gift entry in DataManager, in the same format ReferAFriendEventItem uses when no
 * tickets are set. SetDisp takes the row index plus the previous, next and current data. Claiming
 * opens the reward popup with the stored row's friend count and zero tickets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Refer_A_Friend_Event_List_Item : MonoBehaviour
    {
        [SerializeField] private Image _complete_img;
        /// <summary>
        /// As SetDisp uses them, index 0 is the line toward the previous row and index 1 the line
        /// toward the next row.
        /// </summary>
        [SerializeField] private Image[] _line_normal_img;
        [SerializeField] private Image[] _line_complete_img;
        [SerializeField] private Text _prize_text;
        /// <summary>
        /// Three objects are expected: 0 for none and any other state, 1 for enable_claim, and 2
        /// for claimed. SetButton keeps exactly one of them active.
        /// </summary>
        [SerializeField] private GameObject[] _btn_objs;
        [SerializeField] private Text[] _rank_texts;

        private lcs.P_Refer_Friend_Event_Data _data;

        private void Awake()
        {

        }

        private void Start()
        {
            if (FSMonoSingleton<DataManager>.Instance.refer_gift_info.list != null &&
                1 <= FSMonoSingleton<DataManager>.Instance.refer_gift_info.list.Count)
            {
                var data = FSMonoSingleton<DataManager>.Instance.refer_gift_info.list[0];
                _prize_text.text = string.Format($"{data.ticket_nm}x{data.ticket_cnt}\n{data.gift_nm}(${data.gift_price})");
            }
        }

        private void SetButton(_e_refer_friend_event_state state_)
        {
            switch (state_)
            {
                case _e_refer_friend_event_state.enable_claim:
                    _btn_objs[0].SetActive(false);
                    _btn_objs[1].SetActive(true);
                    _btn_objs[2].SetActive(false);
                    break;
                case _e_refer_friend_event_state.claimed:
                    _btn_objs[0].SetActive(false);
                    _btn_objs[1].SetActive(false);
                    _btn_objs[2].SetActive(true);
                    break;
                default:
                    _btn_objs[0].SetActive(true);
                    _btn_objs[1].SetActive(false);
                    _btn_objs[2].SetActive(false);
                    break;
            }
        }

        public void SetDisp(int rank_idx_, lcs.P_Refer_Friend_Event_Data prev_data_, lcs.P_Refer_Friend_Event_Data next_data_, lcs.P_Refer_Friend_Event_Data data_)
        {
            // Every rank text shows the index plus one, so index 0 shows 1.
            for (int i = 0; i < _rank_texts.Length; i++)
            {
                _rank_texts[i].text = GlobalFunction.DisplayNumerical(rank_idx_ + 1);
            }

            // Null data sets only the default button and leaves the images and the stored _data
            // from any earlier call.
            if (data_ == null)
            {
                SetButton(_e_refer_friend_event_state.none);
                return;
            }

            _data = data_;

            bool is_complete = data_.event_state != _e_refer_friend_event_state.none;
            _complete_img.gameObject.SetActive(is_complete);
            // The plain lines show whenever a neighbor exists, whatever its state.
            _line_normal_img[0].gameObject.SetActive(prev_data_ != null);
            _line_normal_img[1].gameObject.SetActive(next_data_ != null);

            bool is_complete_line_0 = false;
            if (is_complete && prev_data_ != null)
            {
                is_complete_line_0 = true;
            }
            _line_complete_img[0].gameObject.SetActive(is_complete_line_0);

            bool is_complete_line_1 = false;
            if (is_complete && next_data_ != null && next_data_.event_state != _e_refer_friend_event_state.none)
            {
                is_complete_line_1 = true;
            }
            _line_complete_img[1].gameObject.SetActive(is_complete_line_1);

            var state = data_.event_state;
            // Only enable_claim and claimed get their own button, and every other state falls back
            // to the default.
            switch (state)
            {
                case _e_refer_friend_event_state.enable_claim:
                    SetButton(_e_refer_friend_event_state.enable_claim);
                    break;
                case _e_refer_friend_event_state.claimed:
                    SetButton(_e_refer_friend_event_state.claimed);
                    break;
                default:
                    SetButton(_e_refer_friend_event_state.none);
                    break;
            }
        }

        public void OnClickClaim()
        {
            // Does nothing until SetDisp has received non-null data.
            if (_data == null)
                return;

            FSMonoSingleton<PopupManager>.Instance.ShowReferAFriendReward(true, _data.friend_cnt, 0);
        }
    }
}
