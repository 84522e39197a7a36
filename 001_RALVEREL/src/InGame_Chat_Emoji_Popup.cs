/*
 * Slide-in chat popup for one game table. It holds the block state reported by the server, handles
 * sending text and emoji, and passes chat count changes to the list body. ShowPopup stores the
 * body's bottom offset, reads the gc key, initialises the body and asks the server for the chat
 * state. Responses to that request and to each send update _err and _blockTime.
 * SetBlockMessageUser then shows or hides the block notice and moves the body's bottom edge to
 * match. Outside code calls ChangeChatCount and RefreshItem when the table's chat data changes.
 */
using System.Collections.Concurrent;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALVEREL;
using RALVEREL.UI;
using static RALVEREL.gcs_play;
using Localization;

namespace RALVEREL
{
public class InGame_Chat_Emoji_Popup : BasePopupMonoBehaviour
{
	#region Instance
    [SerializeField] private BaseInputField _inputField = null;
    [SerializeField] private InGame_Chat_Emoji_Body _body_script = null;
    [SerializeField] private GameObject _block_message_obj = null;
    [SerializeField] private Text _block_message_text = null;
    [SerializeField] private Button _buttonSend  = null;
	#endregion

	#region Local
    /// <summary>
    /// Stays at −1 until ShowPopup reads "gcKey" from the popup parameters.
    /// </summary>
    long _gc_key = -1;
    /// <summary>
    /// The body's bottom offset before any block notice moves it. SetBlockMessageUser moves it
    /// relative to this value.
    /// </summary>
    float _origin_bottom_pos = 0f;
    long _user_no = 0;

    private System.Random _rand = new System.Random();
    string[] _emoji_lists;
    
    /// <summary>
    /// The last block state taken from a server response. Only the no-error and the two block codes
    /// change it.
    /// </summary>
    gs._e_err_t _err = gs._e_err_t.no_error;
    /// <summary>
    /// The block's expiry time. 0 means no expiry time was given, and the notice then shows the
    /// unlimited text.
    /// </summary>
    long _blockTime = 0L;
    #endregion
	
    public InGame_Chat_Emoji_Popup() : base(PopupController.PopupType.InGameChatEmoji)
    {
    }
    public override long onGetGCKey()
    {
        return _gc_key;
    }

	#region UnityEvent

	protected override void Awake()
	{
        // OnClickSendEmoji sends the string at a button's index, so valid indexes run from 0 to
        // 28.
        _emoji_lists = new string[]
        {
            "1","2","3","4","5","6","7","8","9","10",
            "11","12","13","14","15","16","17","18","19","20",
            "21","22","23","24","25","26","27","28","29"
        };
    }

	#endregion

	#region Class Override
    public override bool ShowPopup()
    {
        (transform as RectTransform).offsetMax = new Vector2(0f, 0f);
        (transform as RectTransform).offsetMin = new Vector2(0f, 0f);

        // The slide panel comes in over 0.5 s. In landscape its anchored x moves to 0; otherwise
        // its local x moves to 540.
        if (App.IsHorizontal())
        {
            (transform.Find("slideMove") as RectTransform).DOAnchorPosX(0f, 0.5f).SetEase(Ease.OutExpo);
        }
        else
        {
            transform.Find("slideMove").DOLocalMoveX(540, 0.5f).SetEase(Ease.OutExpo);
        }

        // Captured before SetBlockMessageUser runs below, so the base value is taken before this
        // call moves the body.
        _origin_bottom_pos = _body_script.GetComponent<RectTransform>().offsetMin.y;

        SetBlockMessageUser();

        _gc_key = _vParam.GetLong("gcKey");
        _user_no = AccountManager.Instance.GetUserNo();
        // The body loads its chats for this table and scrolls to the last one.
        _body_script.Init(this, _gc_key, _user_no);
        if (_inputField.IsAssigned()) _inputField.text = string.Empty;
        // The input has just been cleared, so the send button starts disabled whenever the input
        // is assigned.
        _buttonSend.interactable = CanSendChat();

        // The reply comes back as a P_Chat_Before_RES and is handled in ResDataInfo.
        LazySingleton<SocketManager>.Instance.Sender.game_P_Chat_Before_REQ(_gc_key);

        return true;
    }

    public override void ResDataInfo(hs_network.pk_encoder pk)
    {
        base.ResDataInfo(pk);

        P_Chat_RES pk_ = pk as P_Chat_RES;
        if(null != pk_)
        {
            // For either block code, the first entry of the response's expiry array is used as the
            // block time.
            if (gs._e_err_t.chat_block == pk_.err_cd || gs._e_err_t.club_chat_block == pk_.err_cd)
            {
                _err = pk_.err_cd;
                _blockTime = pk_.chat_block_expire_time[0];
            }
            else if(gs._e_err_t.api_fail_chat == pk_.err_cd)
            {
                // The count is changed using the local user's own number, so ChangeChatCount
                // always scrolls to the bottom in this case.
                ChangeChatCount(true, AccountManager.Instance.GetUserNo());
            }
            else if((gs._e_err_t.no_error == pk_.err_cd))
            {
                _err = pk_.err_cd;
                _blockTime = 0L;
            }

            SetBlockMessageUser();
        }
        else
        {
            // The chat-before reply carries one expiry value, not an array, and has no
            // api_fail_chat case.
            var before_pk = pk as P_Chat_Before_RES;
            if (null != before_pk)
            {
                if (gs._e_err_t.chat_block == before_pk.err_cd || gs._e_err_t.club_chat_block == before_pk.err_cd)
                {
                    _err = before_pk.err_cd;
                    _blockTime = before_pk.chat_block_expire_time;
                }
                else if ((gs._e_err_t.no_error == before_pk.err_cd))
                {
                    _err = before_pk.err_cd;
                    _blockTime = 0L;
                }

                SetBlockMessageUser();
            }
        }
    }

    public void ChangeChatCount(bool add_yn_, gcs_play.P_Chat_INFO pk_)
    {
        ChangeChatCount(add_yn_, pk_.user_no);       
    }
    public void RefreshItem(int item_idx_)
    {
        _body_script.RefreshItem(item_idx_);
    }

    /// <summary>
    /// The default user number of 0 is used by callers such as the delete and resend handlers,
    /// which only pass false for add_yn_.
    /// </summary>
    public void ChangeChatCount(bool add_yn_, long user_no_ = 0L)
    {
        if (add_yn_)
        {
            // Must be read before the count changes. The check looks at where the last item was
            // before the new chat was added.
            bool move_yn = _body_script.CheckMoveLastItem();
            _body_script.ChangeListCount();
            // Scrolls to the newest chat if the view was already near the bottom, or if the local
            // user sent it.
            if (move_yn || _user_no == user_no_)
            {
                _body_script.MoveLastItem();
            }            
        }
        else
        {
            _body_script.ChangeListCount();
        }
    }

    public void SetBlockMessageUser()
    {
        // Both block codes show the notice and lift the body by 140 above its base bottom offset.
        // No error hides the notice and puts the body back. Any other value leaves the layout
        // unchanged.
        switch (_err)
        {
            case gs._e_err_t.club_chat_block:
                _block_message_obj.SetActive(true);
                _body_script.GetComponent<RectTransform>().offsetMin = new Vector2(_body_script.GetComponent<RectTransform>().offsetMin.x, _origin_bottom_pos + 140);

                if (0 == _blockTime)
                {
                    _block_message_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_club_chat_block_unlimited").ParceNewLine();
                }
                else
                {
                    // The notice text is filled with two strings made from the block time: one
                    // from the hour-and-minute formatter and one from the month, day and year
                    // formatter.
                    _block_message_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_club_chat_block").ParceNewLine(), GlobalTimeManager.GetTimeStringTournamentResultDate_HourAndMin(_blockTime), GlobalTimeManager.GetTimeString_monthDD_Years(_blockTime));

                }
                break;
            case gs._e_err_t.chat_block:
                _block_message_obj.SetActive(true);
                _body_script.GetComponent<RectTransform>().offsetMin = new Vector2(_body_script.GetComponent<RectTransform>().offsetMin.x, _origin_bottom_pos + 140);

                if (0 == _blockTime)
                {
                    _block_message_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_chat_block_unlimited").ParceNewLine();
                }
                else
                {
                    _block_message_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_chat_block").ParceNewLine(), GlobalTimeManager.GetTimeStringTournamentResultDate_HourAndMin(_blockTime), GlobalTimeManager.GetTimeString_monthDD_Years(_blockTime));

                }
                break;
            case gs._e_err_t.no_error:
                _block_message_obj.SetActive(false);
                _body_script.GetComponent<RectTransform>().offsetMin = new Vector2(_body_script.GetComponent<RectTransform>().offsetMin.x, _origin_bottom_pos);
                break;
        }

        // Runs for every state, so the newest chat stays in view after the body is resized.
        _body_script.MoveLastItem();
    }
    #endregion

    #region CallBack
    public override void OnClickClose()
    {
        LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

        // The panel slides out over 0.5 s, to an anchored x of −1200 in landscape or a local x of
        // 1620 otherwise. The popup closes only when the tween completes.
        if (App.IsHorizontal())
        {
            (transform.Find("slideMove") as RectTransform).DOAnchorPosX(-1200, 0.5f).SetEase(Ease.OutExpo).OnComplete(() => ClosePopup(false));
        }
        else
        {
            transform.Find("slideMove").DOLocalMoveX(1620, 0.5f).SetEase(Ease.OutExpo).OnComplete(() => ClosePopup(false));
        }
    }

    public void OnClickSendChat()
    {
        if (!CanSendChat()) return;

        // The input is cleared only when the send call returns true. On failure the text stays for
        // another try.
        if (LazySingleton<SocketManager>.Instance.Sender.game_P_Chat_REQ(_gc_key, gcd._e_chat.chat_bubble, _inputField.text))
        {
            _inputField.text = "";
            // Focus goes back to the input only when App.IsMultiProcess is true.
            if (App.IsMultiProcess()) _inputField.ActivateInputField();
        }
    }

    private bool CanSendChat()
    {
        // True only when the input is assigned and contains something other than whitespace. The
        // send button and OnClickSendChat both use this check.
        return this._inputField.IsAssigned() && !string.IsNullOrWhiteSpace(this._inputField.text);
    }

    public void OnClickSendEmoji(int idx_)
    {
        // The popup closes only after a successful send. A failed send leaves it open.
        if (!LazySingleton<SocketManager>.Instance.Sender.game_P_Chat_REQ(_gc_key, gcd._e_chat.emoji, _emoji_lists[idx_])) return;
        OnClickClose();
    }

    public void OnValueChanged_CheckValid()
    {
        this._buttonSend.interactable = CanSendChat();
    }

    public void OnValueChangedInput()
    {
        // Keeps the caret at the end of the text while the field has focus.
        if (this._inputField.isFocused)
        {
            _inputField.MoveTextEnd(false);
        }
    }
    #endregion
}
}
