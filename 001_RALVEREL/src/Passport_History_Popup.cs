/*
 * Shows the player's passport history in a scroll view and paces repeated requests for ended-tour
 * data. ShowPopup stores the brand number from the popup parameters and initializes the scroll.
 * Send_P_Ended_Tour_Load_REQ sends the first request at once when called with init_yn_ set. It
 * delays later requests by one second and stops sending after a fixed number of calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace RALVEREL
{
	public class Passport_History_Popup : BasePopupMonoBehaviour
	{
		[SerializeField]
		private Passport_History_Scroll _passport_history_scroll;

		/// <summary>
		/// Read from the "brand_no" parameter each time the popup is shown.
		/// </summary>
		private int _brand_no;
		/// <summary>
		/// Counts calls to Send_P_Ended_Tour_Load_REQ since the last call with init_yn_ set.
		/// </summary>
		private int _ended_tour_load_cnt;
		
		public Passport_History_Popup() : base(PopupController.PopupType.Passport_History_Popup)
		{

		}
		#region BasePopupMonoBehaviour
		/// <summary>
		/// 가비지 콜렉트시 불릴함수 <br/>
		/// UnloadPopup이나 ClosePopup함수는 runtime때만 실행되기 때문에<br/>
		/// 팝업 캐쉬수를 조절해서 가비지 콜렉트에도 대응하기 위해 추가
		/// </summary>
		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            _brand_no = _vParam.GetInt("brand_no");

            _passport_history_scroll.InitScroll();
			return true;
		}
		

		#endregion

		public void SendUpdate(int s_idx_)
		{
			
		}

        public override void ClosePopup(bool auto_close_ = false)
        {

            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Trace: a call with init_yn_ true resets the count to 0, raises it to 1 and sends at
        /// once. The next call without it makes 2 and sends after the one-second coroutine. The
        /// third makes 3, which hides the network wait UI and sends nothing. One init therefore
        /// allows at most two requests, and each later call only hides the loading UI.
        /// </summary>
        public void Send_P_Ended_Tour_Load_REQ(int tour_no_, bool init_yn_ = false)
        { 
            if (init_yn_)
            {
                _ended_tour_load_cnt = 0;
            }
            _ended_tour_load_cnt += 1;
            if (3 <= _ended_tour_load_cnt)
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                return;
            }
            
            if (init_yn_)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Ended_Tour_Load_REQ(tour_no_);
                return;
            }

            StartCoroutine(eEndedTourLoadReq(tour_no_));
        }

        private IEnumerator eEndedTourLoadReq(int tour_no_)
        {
            // If the popup's GameObject is deactivated during this wait, Unity stops the coroutine
            // and the request is not sent.
            yield return new WaitForSeconds(1.0f);
            LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Ended_Tour_Load_REQ(tour_no_);
        }
        
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
    }
}
