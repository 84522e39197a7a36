/// last action 처리.
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using RALVEREL;
using gcc = RALVEREL.gcd;
using Localization;

namespace RALVEREL
{
    public class PlayerStatusLastAction : MonoBehaviour
    {
        [SerializeField]
        private Image _imageAction = null;                 // Player - action image.
        
        /// <summary>
        /// Holds the single pop-in sequence; InitDOTweenSequence kills any previous one first, so
        /// at most one is tracked at a time.
        /// </summary>
        private Sequence _doTweenSequence = null;
            

        public void Refresh(SeatInfo seatInfo_)
        {
            ClearDOTweenSequence();

            _imageAction.gameObject.SetActive(false);
        }

        public void ClearStageEnd()
        {
            ClearDOTweenSequence();

            _imageAction.gameObject.SetActive(false);
        }

        private void Start()
        {
            
        }

        public void InitDOTweenSequence()
        {
            ClearDOTweenSequence();
            _doTweenSequence = DOTween.Sequence();
        }

        private void ClearDOTweenSequence()
        {
            if(null != _doTweenSequence)
            {
                // Kill matters here because the sequence is built with auto-kill off and would
                // otherwise stay alive after completing.
                _doTweenSequence.Kill();
                _doTweenSequence = null;
            }
        }

        private void OnDisable()
        {

        }

        #region [ display last action(only my seat) ]    

        public void ClearAllAni()
        {
            if (null != _imageAction)
            {
                // Stops tweens on the image transform, including the scale tween, and restores
                // full scale so an interrupted pop-in does not leave the image shrunk.
                _imageAction.transform.DOKill();
                _imageAction.transform.localScale = Vector3.one;
            }

            ClearDOTweenSequence();
        }

        /// <summary>
        /// Returns true and builds the animation only when effects are not skipped, the seat is
        /// known, its last action is nonzero and GetLastActionSpriteName recognises it; otherwise
        /// it hides the image and returns false.
        /// </summary>
        public bool DisplayActionText(SeatInfo seatInfo_, bool skipFx_)
        {
            bool result = false;

            if (!skipFx_)
            {
                if (null != seatInfo_ && 0 != seatInfo_.GetLastAction())
                {
                    if (GetLastActionSpriteName(_imageAction, seatInfo_.GetLastAction()))
                    {
                        result = true;
                    }
                }
            }

            if (false == result)
            {
                _imageAction.gameObject.SetActive(false);
                return false;
            }

            InitDOTweenSequence();
            Tweener appendTween = _imageAction.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutQuad);
            
            // When the sequence plays it shrinks the image to zero and shows it, scales it to full
            // size over 0.1 s with OutQuad, holds for 1 s and then hides it, about 1.1 s in all.
            _doTweenSequence.SetAutoKill(false)
                .OnPlay(() =>
                {
                    _imageAction.transform.localScale = Vector3.zero;
                    _imageAction.gameObject.SetActive(true);
                })
                .Append(appendTween)
                .AppendInterval(1f)
                .AppendCallback(() =>
                    {
                        _imageAction.gameObject.SetActive(false);
                    }
                );

            return true;
        }

        /// <summary>
        /// Applies the look for action_ by setting the image's sprite and its child Text's string
        /// and color; for unmapped actions it returns false before changing anything.
        /// </summary>
        private bool GetLastActionSpriteName(Image image_, _e_select_flag action_)
        {

            // Find checks only direct children named Text; when there is none, only the sprite is
            // set.
            Transform textTransform = image_.transform.Find("Text");
            

            Color color = new Color(0, 0, 0, 0);
            string textString = "";
            string spriteName = "";

            switch (action_)
            {
                case _e_select_flag.CO_BTN_CHECK:
                    {
                        color = Theme.Color.COLOR_LASTACTION_COLOR_CHECK;
                        textString = LocalizationService.Instance.GetTextByKey("btn_action_check");
                        spriteName = "ggi_YellowBG";
                    }
                    break;
                case _e_select_flag.CO_BTN_BET:
                    {
                        color = Theme.Color.COLOR_LASTACTION_COLOR_BET;
                        textString = LocalizationService.Instance.GetTextByKey("btn_action_bet");
                        spriteName = "ggi_BlueBG";
                    }
                    break;
                case _e_select_flag.CO_BTN_CALL:
                    {
                        color = Theme.Color.COLOR_LASTACTION_COLOR_CALL;
                        textString = LocalizationService.Instance.GetTextByKey("btn_action_call");
                        spriteName = "ggi_YellowBG";
                    }
                    break;
                case _e_select_flag.CO_BTN_RAISE:
                    {
                        color = Theme.Color.COLOR_LASTACTION_COLOR_RAISE;
                        textString = LocalizationService.Instance.GetTextByKey("btn_action_raise");
                        spriteName = "ggi_BlueBG";
                    }
                    break;
                case _e_select_flag.CO_BTN_FOLD:
                    {
                        color = Theme.Color.COLOR_LASTACTION_COLOR_FOLD;
                        textString = LocalizationService.Instance.GetTextByKey("btn_action_fold");
                        spriteName = "ggi_RedBG";
                    }
                    break;
                case _e_select_flag.CO_BTN_ALLIN:
                    {
                        color = Theme.Color.COLOR_LASTACTION_COLOR_ALLIN;
                        textString = LocalizationService.Instance.GetTextByKey("btn_action_allin");
                        spriteName = "ggi_OrangeBG";
                    }
                    break;
                // All-in raise reuses the all-in color, label key and background.
                case _e_select_flag.CO_BTN_ALLIN_RAISE:
                    {
                        color = Theme.Color.COLOR_LASTACTION_COLOR_ALLIN;
                        textString = LocalizationService.Instance.GetTextByKey("btn_action_allin");
                        spriteName = "ggi_OrangeBG";
                    }
                    break;
                default:
                    {
                        return false;
                    }
            }

            // Sprites come from the atlas group "Load" under the name chosen above.
            image_.sprite = SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", spriteName);

            if (null != textTransform)
            {
                textTransform.GetComponent<Text>().text = textString;
                textTransform.GetComponent<Text>().color = color;
            }

            return true;
        }
        #endregion
    }
}
