/*
 * Edits a club's popup notice. On show it resets the period to today, asks the server for the
 * saved notice, and fills title, body and dates from the reply. The date button opens a picker
 * whose result replaces both dates, and Post sends the trimmed text with the period converted to
 * server time. The post button stays disabled until a title or body edit makes both longer than
 * one character.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	/// <summary>
	/// 클럽 팝업 공지 편집
	/// </summary>
	public class LobbyClubEditPopupNoticePopup : FullPopupMonoBehaviour
	{
		[SerializeField] private InputField _noticeTitleText;
		[SerializeField] private InputField _noticeContentText;
		[SerializeField] private Text _noticeDateText;
		[SerializeField] private Button _postBtn;
		[SerializeField] private Button _datePickBtn;

		private int _clubNo;
		public System.DateTime _startTime = System.DateTime.Today;
		public System.DateTime _endTime = System.DateTime.Today;

		public LobbyClubEditPopupNoticePopup() : base(PopupController.PopupType.EditPopupNotice)
		{
		}

		protected override void Start()
		{
			base.Start();
			
			_postBtn.onClick.AddListener(OnClickPost);
			_datePickBtn.onClick.AddListener(OnClickDatePicker);
			_noticeTitleText.onValueChanged.AddListener((string s) => OnChangeTitleAndContent());
			_noticeContentText.onValueChanged.AddListener((string s) => OnChangeTitleAndContent());
		}

		public override bool ShowPopup()
		{
			var rectTransform = transform.GetComponent<RectTransform>();
			if (null != rectTransform)
			{
				UIUtil.SetOffsets(rectTransform, 0f, 0f, 0f, 0f);
			}

			_clubNo = _vParam.GetInt("club_no");

			SetDefaultNoticeDate();
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Popup_Notice_Load_REQ(_clubNo);
			_postBtn.interactable = false;
			return true;
		}
		
		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);
			switch (pk)
			{
				case lcs_club.P_Club_Popup_Notice_Load_RES load:
				{
					ClubEditNotice(load);
					break;
				}
			}
		}
		
		private void ClubEditNotice(lcs_club.P_Club_Popup_Notice_Load_RES pk_)
		{
			_noticeTitleText.text = pk_.title;
			_noticeContentText.text = pk_.body;
			// Zero start and end mean no saved period, so today is used for both.
			if( 0 == pk_.start_time && 0 == pk_.end_time )
			{
				SetDefaultNoticeDate();
			}
			else
			{
				_startTime = GlobalTimeManager.ToLocalTime(pk_.start_time, false);
				_endTime = GlobalTimeManager.ToLocalTime(pk_.end_time, false);

				// A saved period that has already ended is replaced by today. Otherwise the end is
				// cut to midnight of its day, which OnClickPost then extends to the day's last
				// second.
				if( System.DateTime.Compare(System.DateTime.Now, _endTime) > 0 )
				{
					SetDefaultNoticeDate();
				}
				_endTime = _endTime.Date;
			}
			DatePickView();
		}

		private void SetDefaultNoticeDate()
		{
			_startTime = System.DateTime.Today;
			_endTime = System.DateTime.Today;
			DatePickView();
		}

		public void DatePickView()
		{
			// Keeps only the text before the first space, the date part of the formatted time.
			var startDay = GlobalTimeManager.GetTimeString(_startTime, false).Split(' ')[0];
			var endDay = GlobalTimeManager.GetTimeString(_endTime, false).Split(' ')[0];
			_noticeDateText.text = string.Format("{0} ~ {1}", startDay, endDay);
		}
		
		private void DatePickerComplete(System.DateTime start_time_, System.DateTime end_time_ )
		{
			_startTime = start_time_;
			_endTime = end_time_;

			DatePickView();
		}

		private void OnClickDatePicker()
		{
            FSMonoSingleton<PopupManager>.Instance.ShowDatePickerPopup(_e_date_type.after, _e_date_load_type.edit_popup_notice, _startTime, _endTime, 4, 90, DatePickerComplete);
		}
		
		private void OnClickPost()
		{
			// Only zero-width spaces are trimmed, from both ends; ordinary spaces stay.
			var title = _noticeTitleText.text.Trim('\u200B');
			var content = _noticeContentText.text.Trim('\u200B');
			// Adds 86,399 seconds: an end date at 00:00:00 becomes 23:59:59 of the same day, so
			// the notice covers the whole last day.
			var endTime = _endTime.AddSeconds(24 * 60 * 60 - 1);

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Popup_Notice_Edit_REQ(_clubNo, title, content, GlobalTimeManager.ToSVTime(_startTime, false), GlobalTimeManager.ToSVTime(endTime, false));
		}

		private void OnChangeTitleAndContent()
		{
			// Lengths are of the untrimmed text; a single character in either field keeps the
			// button disabled.
			_postBtn.interactable = 1 < _noticeTitleText.text.Length && 1 < _noticeContentText.text.Length;
		}
	}
}
