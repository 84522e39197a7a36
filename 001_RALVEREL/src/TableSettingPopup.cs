/*
 * Shows the in-game table settings popup. On open it loads the "gc_key" parameter and the current
 * settings into the vibration, sound, chips-in-BB and smart-focus toggles, plus a card-style index
 * that the style panel, the arrow buttons and snap events all edit. Nothing is written back while
 * the popup is open. The OK handler compares each toggle and the card-style index with the stored
 * setting, applies only those that differ, and then reloads game settings locally or through the
 * multi-process helper. Cancel closes without applying anything, and two extra buttons open the
 * auto top-up and custom betting popups for the same gc_key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

namespace RALVEREL
{
    public class TableSettingPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private InGame_Card_Style_Body _panel;
        [SerializeField] private GameObject _vibration_obj;
        [SerializeField] private GameObject _sound_obj;
        [SerializeField] private GameObject _chip_in_bb_obj;
        [SerializeField] private GameObject _smart_focus_obj;
        [SerializeField] private GameObject _left_btn_obj;
        [SerializeField] private GameObject _right_btn_obj;

        /// <summary>
        /// Read from the "gc_key" parameter on show and returned by onGetGCKey; also passed to the
        /// single-process settings reload and to the auto top-up and custom betting popups.
        /// </summary>
        private long _gc_key = 0;
        /// <summary>
        /// Card-style index captured on show, so OK can tell whether _card_style was changed while
        /// the popup was open.
        /// </summary>
        private int _pre_card_style;
        private int _card_style;
        
        /// <summary>
        /// Number of card styles, so valid indices run from 0 to 2.
        /// </summary>
        private const int _c_card_style_max = 3;

        public TableSettingPopup() : base(PopupController.PopupType.InGameTableSetting)
        {
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            RectTransform rt = this.transform.GetComponent<RectTransform>();
            if (rt != null)
            {
                UIUtil.SetOffsets(rt);
            }
            
            base.ShowPopup();

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            // This check runs after the base show and the sound, so a false return still leaves
            // those done.
            if (_vParam == null)
            {
                HSDebug.ErrLog("TableSettingPopup", "ShowPopup - _vParam is null");
                return false;
            }

            _gc_key  = _vParam.GetLong("gc_key");

            _pre_card_style = _card_style = LazySingleton<SystemManager>.Instance.Setting.GetCardStyleIdx();
            
            _panel.Init(this, _c_card_style_max, _card_style);
            
            // App.IsMultiProcess일 때는 vibration이 의미가 없음.
            if (false == App.IsMultiProcess())
            {
                _vibration_obj.GetComponent<ToggleEffect>().SetSelect(LazySingleton<SystemManager>.Instance.Setting.Vibration);                
            }
            _sound_obj.GetComponent<ToggleEffect>().SetSelect(LazySingleton<SystemManager>.Instance.Setting.SoundEffect);                
            _chip_in_bb_obj.GetComponent<ToggleEffect>().SetSelect(LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB());                
            _smart_focus_obj.GetComponent<ToggleEffect>().SetSelect(LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus());                

            DisplayCardStyleChangeBtn();
            
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("TableSettingPopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
        }

        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator anim = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if(anim != null)
            {
                yield return StartCoroutine(anim.MoveOutFullScreen());
            }

            ClosePopup(false);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // With a full-screen animator, the slide-out coroutine runs first and
            // ClosePopupRoutine closes afterwards; without one, the popup closes at once.
            if (gameObject.GetComponent<FullScreenPanelOpenAnimator>() != null)
            {
                StartCoroutine(ClosePopupRoutine());
            }
            else
            {
                ClosePopup();
            }
        }

        private void DisplaySound()
        {
        }

        /// <summary>
        /// Disables the left arrow at index 0 and the right arrow at the last index, 2, so the
        /// arrows cannot step past either end.
        /// </summary>
        private void DisplayCardStyleChangeBtn()
        {
            // 인덱스 증가로 변경에 따른 left 버튼 관리
            _left_btn_obj.GetComponent<Button>().interactable = (_card_style == 0) ? false : true;
            
            // 인덱스 증가로 변경에 따른 right 버튼 관리
            _right_btn_obj.GetComponent<Button>().interactable = (_card_style == _c_card_style_max - 1) ? false : true;
        }
        
        public void OnClickOKButton()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            OnClickClose();

            bool isChanged = false;

            // App.IsMultiProcess일 때는 vibration이 의미가 없음.
            if (false == App.IsMultiProcess())
            {
                // Each Change call takes no value and runs only when the stored setting differs
                // from its toggle.
                if (LazySingleton<SystemManager>.Instance.Setting.Vibration != _vibration_obj.GetComponent<ToggleEffect>().IsSelected())
                {
                    isChanged = true;
                    LazySingleton<SystemManager>.Instance.Setting.ChangeVibration();
                }
            }

            if (LazySingleton<SystemManager>.Instance.Setting.SoundEffect != _sound_obj.GetComponent<ToggleEffect>().IsSelected())
            {
                isChanged = true;
                LazySingleton<SystemManager>.Instance.Setting.ChangeSound();
            }

            if (LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB() != _chip_in_bb_obj.GetComponent<ToggleEffect>().IsSelected())
            {
                isChanged = true;
                LazySingleton<SystemManager>.Instance.Setting.ChangeChipsInBB();
            }

            if (LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus() != _smart_focus_obj.GetComponent<ToggleEffect>().IsSelected())
            {
                isChanged = true;
                LazySingleton<SystemManager>.Instance.Setting.ChangeSmartFocus();
            }

            // Unlike the toggles, the card style is compared against the snapshot taken on show,
            // and the new index is passed explicitly.
            if (_pre_card_style != _card_style)
            {
                isChanged = true;
                LazySingleton<SystemManager>.Instance.Setting.ChangeCardStyle(_card_style);
            }

            if (isChanged)
            {
                // In a multi-game process a reload request goes to the process for App.GcKey.
                // Otherwise settings are reloaded here with -1 and a reload notice is sent to all
                // processes. In single-process mode only the reload for this popup's _gc_key runs.
                if (App.IsMultiProcess())
                {
                    if (true == App.IsMultiGame())
                    {
                        MultiProcessHelper.WriteAndSend(App.GcKey, new local_sys.P_Reload_GameSetting_Req());
                    }
                    else
                    {
                        LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting(-1);
                        MultiProcessHelper.SendAll(new local_sys.P_Reload_GameSetting_Info());
                    }
                }
                else
                {
                    LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting(_gc_key);
                }
            }
        }

        public void OnClickCancelButton()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // Closes directly, without the slide-out animation and without applying any toggle or
            // card-style change.
            ClosePopup();
        }

        /// <summary>
        /// Steps the index with wraparound. From 0 with direction -1: (0 - 1 + 3) % 3 = 2. From 2
        /// with +1: (2 + 1 + 3) % 3 = 0. The panel shows the new style before the arrows are
        /// refreshed.
        /// </summary>
        public void OnClickChangeCardStyle(int direction_)
        {
            _card_style = (_card_style + direction_ + _c_card_style_max) % _c_card_style_max;

            _panel.change_card_style(_card_style);

            DisplayCardStyleChangeBtn();
        }

        /// <summary>
        /// Indices outside 0 to 2 are ignored. The panel is not told to change here; only the index
        /// and the arrow buttons are updated.
        /// </summary>
        public void OnSnapEnd(int item_index_)
        {
            if (0 > item_index_ || _c_card_style_max <= item_index_) return;

            _card_style = item_index_;

            DisplayCardStyleChangeBtn();
        }

        public void OnClickAutoTopUp()
        {
            // Without a page controller isLobby stays false, so this popup closes; it stays open
            // only while the lobby layout is active. The auto top-up popup opens in either case.
            bool isLobby = false;
            PageController pageController = GameUIManager.Instance.GetPageUI();
            if (pageController != null)
                isLobby = pageController.ISLobbyLayoutActive();

            if(isLobby == false)
                ClosePopup();

            PopupManager.Instance.ShowAutoTopUPPopup(_gc_key);

        }

        public void OnClickCustomBetting()
        {
            // Opens on top without closing this popup.
            PopupManager.Instance.ShowCustomizeBettingPopup(_gc_key);
        }
    }
}
