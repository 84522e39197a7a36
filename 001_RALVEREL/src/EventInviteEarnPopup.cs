/*
 * Shows a popup for a refer-a-friend event, filled from a server reply. ShowPopup records where
 * the title starts, loads brand sprites and a tint, then sends the event request. ResDataInfo
 * passes the matching reply to ResBahamaGet, which stores the tour data and end time and fills the
 * texts. While the popup is enabled, a per-second signal re-runs SetTimeUI to keep the countdown
 * current. OnDrag slides the title as the scroll view moves, and the info button opens details for
 * the single tour returned.
 */
using System;
using Localization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RALVEREL;

public class EventInviteEarnPopup : FullPopupMonoBehaviour
{
    [SerializeField] private RectTransform _titleTrans;
    [SerializeField] private RectMask2D    _mask;

    [SerializeField] private Button _infoButton;
    [SerializeField] private Button _shareButton;

    [SerializeField] private Text _friendCountText;
    [SerializeField] private Text _startChipText;
    [SerializeField] private Text _endDayText;
    [SerializeField] private Text _endTimeText;
    [SerializeField] private Image[] _bgImages;
    [SerializeField] private Image _bgImage;

    [SerializeField] private ScrollRect _scroll;

    /// <summary>
    /// Set by ShowPopup and used by OnDrag as the lower limit and range of the title's travel, so
    /// OnDrag needs ShowPopup to have run first.
    /// </summary>
    private float _titleTop;
    private float _titleHeight;

    /// <summary>
    /// Holds the tour only when the reply has exactly one; otherwise it is null, and OnClickInfo
    /// then does nothing.
    /// </summary>
    private lcs_base._s_open_tour_base _data;

    /// <summary>
    /// MinValue means no reply yet; SetTimeUI leaves the texts untouched until ResBahamaGet sets
    /// it.
    /// </summary>
    private DateTime _endTime = DateTime.MinValue;

    protected EventInviteEarnPopup() : base(PopupController.PopupType.EventInviteEarn) {}

    protected override void Start()
    {
        base.Start();        
        _shareButton.onClick.AddListener(OnClickShare);
        _infoButton.onClick.AddListener(OnClickInfo);
    }
    /// <summary>
    /// The time signal is connected only while enabled, so the countdown stops updating when the
    /// popup is hidden.
    /// </summary>
    private void OnEnable()
    {
        Set_Signal_Manager(true);
    }

    private void OnDisable()
    {
        Set_Signal_Manager(false);
    }

    private void Set_Signal_Manager(bool isOn)
    {
        FSSignalService.Connect(isOn, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
    }
    public override long onGetGCKey()
    {
        return 0;
    }

    public override bool ShowPopup()
    {
        base.ShowPopup();

        // Records the title's starting position and height before any drag moves it; OnDrag clamps
        // against these.
        _titleTop = _titleTrans.localPosition.y;
        _titleHeight = _titleTrans.sizeDelta.y;

        string brandName = FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.BrandName;

        for(int i = 0; i < _bgImages.Length; i++)
        {
            // Sprites are looked up by position, as Popup1_{brand}, Popup2_{brand} and so on, one
            // per entry in _bgImages.
            Sprite sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(brandName, $"Popup{i + 1}_{brandName}");
            if(sprite.IsAssigned() == false)
            {
                // A missing sprite aborts the show before the tint and the server request. Images
                // already assigned in earlier passes keep their new sprites.
                return false;
            }

            _bgImages[i].sprite = sprite;
            _bgImages[i].SetNativeSize();
        }

        _bgImage.color = Theme.CsvColor.SateItems.Get(brandName).PopupImage.GetOrDefault(Color.white);

        // The reply comes back through ResDataInfo; until then the texts and countdown keep their
        // previous contents.
        LazySingleton<SocketManager>.Instance.Sender.lcs_P_Refer_Friend_Event_Bahama_Get_REQ();


        return true;
    }

    public override void ResDataInfo(hs_network.pk_encoder pk)
    {
        base.ResDataInfo(pk);
        if (pk is lcs_msg.P_Refer_Friend_Event_Bahama_Get_RES res)
        {
            ResBahamaGet(res);
        }
    }
    private void ResBahamaGet(lcs_msg.P_Refer_Friend_Event_Bahama_Get_RES res)
    {
        // Replies with an error code are ignored, so the popup keeps whatever it last showed.
        if (res.err_cd != RALVEREL.ls._e_err_t.no_error)
        {
            return;
        }

        _data = (res.tour_info != null && res.tour_info.Count == 1) ? res.tour_info[0] : null;
        _endTime = GlobalTimeManager.ToLocalTime(res.auto_reg_end_time, true);
        // The format receives two counts: invited friends that meet the criteria, then all invited
        // friends.
        _friendCountText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_paradise_friendcount"), res.invited_friend_cnt_of_criteria, res.invited_friend_cnt);
        _startChipText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_paradise_startchips"), GlobalFunction.DisplayNumerical(res.starting_chips));
        SetTimeUI();
    } 

    public void OnDrag(BaseEventData drag)
    {
        var eventData = drag as PointerEventData;
        if (eventData == null)
        {
            return;
        }

        // Moves the title only while the scroll is away from both ends (normalized y between 0.001
        // and 0.999).
        if(_scroll.normalizedPosition.y < 0.001 || _scroll.normalizedPosition.y > 0.999)
        {
            return;
        }

        var pos = _titleTrans.localPosition;
        pos.y += eventData.delta.y;

        // Clamps the title between _titleTop and _titleTop + _titleHeight.
        if (pos.y > _titleTop + _titleHeight)
        {
            pos.y = _titleTop + _titleHeight;
        }
        else if (pos.y <= _titleTop)
        {
            pos.y = _titleTop;
        }

        _titleTrans.localPosition = pos;
        // Softness falls linearly as the title rises. With height 100 and the title 50 above its
        // start, softness is 300 * (1 - 0.5) = 150; at the start it is 300, and fully raised it is
        // 0.
        _mask.softness = new Vector2Int(0, (int)(300f * (1 - (pos.y - _titleTop) / _titleHeight)));
    }

    private void SetTimeUI()
    {
        if (_endTime.Equals(DateTime.MinValue))
        {
            return;
        }

        // Once the end time has passed, only the time text changes to the ended message; the day
        // text keeps its last value.
        if (_endTime < DateTime.Now)
        {
            _endTimeText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_event_ended");
            return;
        }

        TimeSpan span = (_endTime - DateTime.Now);

        // Whole days go to the day text and the rest to HH:MM:SS. For example, 2 days, 3 h, 4 min
        // and 5 s left gives days 2 and "03:04:05".
        _endDayText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_membership_days"), span.Days);
        _endTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
    }

    private void OnSignalNoticeTimeChange(HSVariant param)
    {
        SetTimeUI();
    }

    private void OnClickInfo()
    {
        if(_data == null)
        {
            return;
        }

        // -1 and false are passed as the first and last arguments; the other values come from the
        // stored tour.
        FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(-1, _data.tour_no, _data.name, _data.time_start, _data.si_no, _data.name_color, _data.buyin_txt, _data.satellite_group, _data.satellite_stage, false);
        FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().SetPage(4, false);
        ClosePopup(false);
    }

    private void OnClickShare()
    {
        DLinkFunction.ShareReferAFriend();
    }
}
