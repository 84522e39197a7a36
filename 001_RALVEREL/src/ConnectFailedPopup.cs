/*
 * Popup shown when a connection fails, offering close, exit and reconnect buttons. The exit and
 * reconnect handlers branch on the process role reported by App. In a multi-game process, exit
 * only closes the table matching App.GcKey and reconnect does nothing. Elsewhere, a multi-main
 * process first closes every table, then SocketManager is enabled. What follows depends on whether
 * GameUIManager's splash screen is assigned: exit either quits the application or logs out and
 * returns to the Start scene, and reconnect either resets the splash sequence or shows a loading
 * indicator and starts LoginManager's reconnect.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Reflection;
using Util;

namespace RALVEREL
{
    public class ConnectFailedPopup : BasePopupMonoBehaviour
    {
        public ConnectFailedPopup() : base(PopupController.PopupType.ConnectFailedPopup)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            // Sets all four offsets of the popup's RectTransform to 0 through UIUtil.SetOffsets;
            // this is skipped if no RectTransform is present.
            var tr = transform.GetComponent<RectTransform>();
            if (null != tr)
            {
                UIUtil.SetOffsets(tr, 0, 0, 0, 0);
            }
            return true;
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup(false);
        }

        public void OnClickExit()
        {
            if (App.IsMultiGame())
            {
                // A multi-game process handles only the table tied to its own GcKey. A missing
                // table info or table leaves everything as it is, and nothing below runs.
                var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(App.GcKey);
                if (null != tableInfo)
                {
                    GameTable table = tableInfo.GetGameTable();
                    if (null != table)
                    {
                        table.CloseTable();
                    }
                }
                return;
            }

            if( App.IsMultiMain())
            {
                MultiProcessHelper.CloseAllTables();
            }

            LazySingleton<SocketManager>.Instance.Enable();

            if (FSMonoSingleton<GameUIManager>.Instance.GetSplashScreen().IsAssigned())
            {
                App.ApplicationQuit();
            }
            else
            {
                FSMonoSingleton<AccountManager>.Instance.ProcessLogOut();

                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups();
                LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
            }
        }

        /// <summary>
        /// 접속 실패 시 
        /// </summary>
        public void OnClickReconnect()
        {
            // A multi-game process ignores reconnect entirely: no sound plays and the popup stays
            // open.
            if(App.IsMultiGame())
            {
                return;
            }

            if (App.IsMultiMain())
            {
                MultiProcessHelper.CloseAllTables();
            }


            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<SocketManager>.Instance.Enable();

            var disp = FSMonoSingleton<GameUIManager>.Instance.GetSplashScreen();
            if (!disp.IsAssigned())
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, false, MethodBase.GetCurrentMethod().ReflectedType.Name + "." + MethodBase.GetCurrentMethod().Name, true, 11f);

                LazySingleton<LoginManager>.Instance.ProcessReconnect(true);

                OnClickClose();
            }
            else
            {
                disp.ChangeSequence(SplashScreen._e_sequence.none);
                OnClickClose();
            }
        }
    }
}
