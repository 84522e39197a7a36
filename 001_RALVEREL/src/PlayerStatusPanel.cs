/*
 * Draws a seat's player status: nickname and its color, chip count or reconnecting label, sitout
 * comeback timer, profile label color, note marker, win probability, VPIP information, hand value,
 * win effect and national flag. Refresh resets the transient parts such as the win effect, VPIP
 * and hand value, then redraws chips, sitout, label and nickname color from the SeatInfo. The
 * other public methods each update one part as game events arrive. Win probability and nickname
 * share a spot, so showing win probabilities hides the nickname and hiding them shows it again. A
 * seat whose timer type is turnLockWaitTime gets a fixed nickname color and the reconnecting label
 * in place of chips.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;
using Localization;
using Util;

using gcc = RALVEREL.gcd;

namespace RALVEREL
{
    /// <summary>
    /// Player Status View
    /// </summary>
    public class PlayerStatusPanel : MonoBehaviour
    {
        [SerializeField]
        private GameObject                  _note_obj;
        [SerializeField]
        private GameObject                  _note_obj_left;      // _note_obj/L 기울어짐

        [SerializeField]
        private Text                        _textName;
        [SerializeField]
        private Text                        _textChips;
        [SerializeField]
        private Image                       _imageNationalFlag = null;  // national flag image.

        [SerializeField]
        private WinEffect                   _winEffect = null;          // win effect handler.

        [SerializeField]
        private ComebackController          _ctrlComeback = null;

        [SerializeField]
        private UIVpip                      _vpip = null;
        [SerializeField]
        private WinProb                     _winProb;
        [SerializeField]
        private GameObject                  _vpip_hand_obj;            // vpip hand - set game obj
        [SerializeField]
        private Text                        _vpip_hand_text;           // vpip hand - text
        [SerializeField] 
        private Image _label_img;
        
        [SerializeField] private PlayerHandValue      _goPlayerHandValue;
        
        #region [ Init / Refresh ]
        /// <summary>
        /// tableinfo_ is only used to place the note marker; without it the note marker stays
        /// hidden.
        /// </summary>
        public void Refresh(bool isTour_, int club_no_, SeatInfo seatInfo_, TableInfo tableinfo_ = null)
        {
            ShowNickName(true);
            ShowChips(true);

            if (_winEffect.IsAssigned())
            {
                _winEffect.SetActive(false);
            }

            DisplayState(isTour_, club_no_, seatInfo_);

            _vpip.SetActive(false);
            _vpip_hand_obj.SetActive(false);
            
            _goPlayerHandValue.SetActive(false);
            _goPlayerHandValue.Clear();

            ShowLabelInfo(seatInfo_, tableinfo_);
            SetDisconnectInfo(seatInfo_);
        }
        public void ShowLabelInfo(SeatInfo seatInfo_, TableInfo tableinfo_ = null)
        {
            // These defaults mean a seat without user info shows neither label nor note.
            int labelID = 0;
            bool isExistNote = false;

            _e_arrange_type arrangeType = _e_arrange_type.left;
            
            if(null != seatInfo_ && null != seatInfo_.GetUserInfo())
            {
                labelID = seatInfo_.GetUserInfo()._label_idx;
                isExistNote = seatInfo_.GetUserInfo()._exist_note_yn;

                if (null != tableinfo_)
                {
                    arrangeType = DataManager.to_arrange_type(tableinfo_.GetMaxSeat(), seatInfo_.GetDisplaySeatIndex());
                }
            }

            // Any nonzero ID shows the image, but only 1 to 10 recolor it: ID 3 uses
            // COLOR_profile_label[2], and an ID such as 11 keeps whatever color the image already
            // had.
            _label_img.gameObject.SetActive(!(labelID == 0));
            if(1 <= labelID && labelID <= 10)
            {
                _label_img.color = GlobalFunction.GetColor(Theme.Color.COLOR_profile_label[labelID - 1]);
            }
            
            // The note marker needs both the user's note flag and table info to be placed.
            if(!isExistNote || tableinfo_ == null)
            {
                _note_obj?.SetActive(false);
                _note_obj_left?.SetActive(false);
                return;
            }
            
            // Left and center seats use _note_obj; right seats use the tilted _note_obj_left.
            switch (arrangeType)
            {
                case _e_arrange_type.left:
                case _e_arrange_type.center:
                    _note_obj?.SetActive(true);
                    _note_obj_left?.SetActive(false);
                    break;
                case _e_arrange_type.right:
                    _note_obj?.SetActive(false);
                    _note_obj_left?.SetActive(true);
                    break;
            }
        }
        public void ClearStageEnd()
        {
            _winEffect.SetActive(false);
            _goPlayerHandValue.SetActive(false);
            _goPlayerHandValue.Clear();
            _winProb.gameObject.SetActive(false); // 승리확률 [ 결과 라운드에서 숨기기 ] /////
        }
        #endregion
        public void SetDisconnectInfo(SeatInfo seatInfo_)
        {
            // A null seat leaves the nickname color and chips unchanged.
            if(null == seatInfo_)
                return;
            
            SetNickNameColor(seatInfo_);
            DisplayChips(seatInfo_, seatInfo_.GetDisplayData());
        }
        #region [ display player display data ]
        // win prob
        public void DisplayWinProbAll(SeatInfo seatInfo, bool show_ = true)
        {
            // Without a win-prob view the nickname stays visible.
            if (null == _winProb)
            {
                ShowNickName(true);
                return;
            }

            PlayerWinProb[] data = null;
            
            // With show_ false or no seat, data stays null, so the view hides and the nickname
            // shows.
            if(show_ && null != seatInfo)
                data = seatInfo.GetWinProbs();

            // Valid if at least one entry is valid; an empty array counts as invalid.
            bool isValid = data != null && data.Any(x => x.isValidWinProb);
            
            _winProb.gameObject.SetActive(isValid);
            ShowNickName(!isValid);

            if (isValid)
            {
                _winProb.Display(data);
            }

        }
        
        // win prob
        public void DisplayWinProb(SeatInfo seatInfo, bool show = true)
        {
            if(false == _winProb.IsAssigned() || null == seatInfo)
            {
                ShowNickName(true);
                return;
            }

            PlayerWinProb[] data = seatInfo.GetWinProbs();
            
            // Same outcome as DisplayWinProbAll, except that a null seat or unassigned view only
            // shows the nickname and leaves the view's active state as it was.
            if (false == show || null == data || 0 == data.Length || false == data.Any(x => x.isValidWinProb))
            {
                ShowNickName(true);
                _winProb.gameObject.SetActive(false);
                return;
            }

            ShowNickName(false);
            _winProb.gameObject.SetActive(true);
            _winProb.Display(data);
        }

        // nickname
        public void ShowNickName(bool show_)
        {
            if (null != _textName)
                _textName.gameObject.SetActive(show_);
        }

        private void SetNickNameColor(SeatInfo seatInfo_)
        {
            // The turnLockWaitTime timer type gets a fixed color that overrides the theme colors
            // for the local and other seats.
            if (_e_time.turnLockWaitTime == seatInfo_.GetTimerType())
            {
                _textName.color = new Color(0.9921569f, 0.2392157f, 0.2392157f);
            }
            else
            {
                _textName.color = seatInfo_.IsMySeat() ? Theme.Color.COLOR_NICKNAME_COLOR_MINE : Theme.Color.COLOR_NICKNAME_COLOR_NORMAL;
            }
        }

        public void SetNickName(SeatInfo seatInfo_, string nickName_)
        {
            if (null != _textName)
            {
                _textName.text = nickName_;
                SetNickNameColor(seatInfo_);
            }
        }


        #region [ run, vpip, bps ... ]
        public void UpdateUI_RunInfo(_e_run_icon_t runIcon)
        {
            _vpip.UpdateUI_RunInfo(runIcon);
        }

        public void UpdateUI_VpipBps(bool isMe, int restrictionBps, int currentBps, int handCount)
        {
            _vpip.SetActive(true);
            _vpip.UpdateUI_VpipBps(isMe, restrictionBps, currentBps, handCount);
        }

        public void UpdateUI_VpipHand(bool isMe, int vpipHandThreshold, int vpipHandCount, int restrictionBps)
        {
            // Shown only for the local player with positive restrictionBps and threshold and a
            // count not above the threshold: with threshold 20, count 7 shows 7/20, count 20 shows
            // 20/20 and count 21 hides it.
            if (false == isMe || 0 >= restrictionBps || 0 >= vpipHandThreshold || (0 < vpipHandThreshold && vpipHandThreshold < vpipHandCount))
            {
                _vpip_hand_obj.SetActive(false);
            }
            else
            {
                _vpip_hand_obj.SetActive(true);
                _vpip_hand_text.text = $"{vpipHandCount}/{vpipHandThreshold}";
            }
        }
        #endregion

        // sitout
        public void ShowChips(bool show_)
        {
            if(null != _textChips)
                _textChips.gameObject.SetActive(show_);
        }

        private void ShowSitout(bool show_, bool isTour_ = false, int totalSecs_ = 0, System.DateTime timeEnd_ = new System.DateTime(), bool showTimeString_ = false)
        {
            // Chips and comeback timer swap places, so showing the sitout hides the chip text and
            // hiding it shows the chip text again.
            ShowChips(!show_);

            if (show_)
            {
                // InitData runs only when showing, so a hidden controller keeps its previous data.
                _ctrlComeback.InitData(isTour_, totalSecs_, timeEnd_, showTimeString_);
            }
            
            _ctrlComeback.gameObject.SetActive(show_);
        }

        public void DisplayChips(SeatInfo seatInfo_, IInGameChipDispData data)
        {
            // seatInfo_ is dereferenced below, so callers must pass a non-null seat.
            if (false == _textChips.IsAssigned())
                return;
            
            // The reconnecting label replaces the chip text, drawn in white with the normal font;
            // the regular path uses data.GetString with the bold font.
            if (_e_time.turnLockWaitTime == seatInfo_.GetTimerType())
            {
                _textChips.color = new UnityEngine.Color(1, 1, 1);
                _textChips.text = LocalizationService.Instance.GetTextByKey("label_reconnecting");
                _textChips.font = GameUIManager.Instance.GetFont(GameUIManager._e_font.normal);
            }
            else
            {
                _textChips.color = new Color(0.2627451f, 0.8823529f, 0.9960784f);
                _textChips.text = data.GetString(_textChips);
                _textChips.font = GameUIManager.Instance.GetFont(GameUIManager._e_font.bold);
            }
        }
        #endregion

        // win effect
        public void HideWin()
        {
            _winEffect.SetActive(false);
        }

        public void DisplayWin(_e_win_type winType)
        {
            _winEffect.SetActive(true);

            // Win types other than these four only activate the effect without starting a variant.
            switch (winType)
            {
                case _e_win_type.normal:
                    _winEffect.PlayNormal();
                    break;

                case _e_win_type.high:
                    _winEffect.PlayHigh();
                    break;

                case _e_win_type.low:
                    _winEffect.PlayLow();
                    break;
                case _e_win_type.scoop:
                    _winEffect.PlayScoop();
                    break;
            }
        }

        public void DisplayNationalFlag(string nationalCode_)
        {
            if (null != _imageNationalFlag)
            {
                
                // A null or empty code hides the flag instead of looking up a sprite.
                if (string.IsNullOrEmpty(nationalCode_))
                {
                    _imageNationalFlag.gameObject.SetActive(false);
                }
                else
                {
                    _imageNationalFlag.gameObject.SetActive(true);
                    _imageNationalFlag.sprite = SpriteAtlasUGUIManager.Instance.GetFlagSprite(nationalCode_);
                }
            }
        }

        public void DisplayHand(string handString, int lineCount)
        {
            // Empty text or zero lines clears and hides the hand value.
            if (string.IsNullOrEmpty(handString) || 0 == lineCount)
            {
                ClearHand();
            }
            else
            {
                _goPlayerHandValue.SetActive(true);
                _goPlayerHandValue.SetDisp(handString, lineCount);
            }
        }

        public void ClearHand()
        {
            _goPlayerHandValue.SetActive(false);
            _goPlayerHandValue.Clear();
        }

        public void RefreshMySeatSetting(bool isMySeat_)
        {
            this.transform.localScale = Vector3.one;
        }

        #region [ display state ]

        public void DisplayState(bool isTour_, int club_no_, SeatInfo seatInfo_, bool hand_history_yn_ = false)
        {
            if (null == seatInfo_)
                return;

            // For hand history the chip text comes from the user's own chip count through
            // InGameChipDispData instead of the seat's display data; without user info the chips
            // are left as they were.
            if (false == hand_history_yn_)
            {
                DisplayChips(seatInfo_, seatInfo_.GetDisplayData());
            }
            else
            {
                UserInfo userInfo = seatInfo_.GetUserInfo();
                if (null != userInfo)
                {
                    DisplayChips(seatInfo_,
                                      new InGameChipDispData(isTour_, club_no_, userInfo.GetChip()));
                }
            }
            
            // Other seats get showTimeString true and the local seat gets false; the keep time
            // comes from GameConfig._sitoutKeepTime.
            ShowSitout(seatInfo_.IsSitout(), isTour_, GameConfig._sitoutKeepTime, seatInfo_.GetSitoutExpireTime(), !seatInfo_.IsMySeat());
        }

        #endregion
    }
}
