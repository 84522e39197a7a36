/*
 * Handles packets for the connection to a game table, each nested class reacting to one packet
 * type in RunCommand. Most handlers first look up the TableInfo for this command's _gcKey and stop
 * with an error log if none exists. Failure paths then mark the table's session unusable, ask
 * SocketManager to drop that table's relay, and show a popup or toast through the TableInfo. Popup
 * callbacks close the table via the page UI. LoginManager.OnReconnecting is shared state that
 * Connect_RES reads and clears.
 */
using System;
using System.Reflection;
using RALVEREL;
using UnityEngine;
using Localization;

namespace RALVEREL
{
	public static class Cmd_gcs_conn
	{
		public class GCS_Error_INFO : GsCommand<gcs_conn.P_GCS_Error_INFO>
		{
			protected override bool RunCommand()
			{
				// A missing table makes RunCommand return whatever HSDebug.ErrLog returns, so no
				// later step runs without a TableInfo.
				TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
				if (tInfo == null)
				{
					return HSDebug.ErrLog(this.GetType().Name, "table info is null(gckey:{0})", new object[]
					{
						this._gcKey
					});
				}

				// Only this exact segment, offset and multi_login combination is acted on. Any
				// other error packet falls through and returns true with no effect.
				if (this._pk.segment == 11 &&
					this._pk.offset == 1103 &&
					this._pk.err_cd == gs._e_err_t.multi_login)
                {

					// The session is flagged unusable before the relay is dropped, and the popup
					// is queued only after both.
					tInfo.GetSession()?.SetNoUse(no_use_: true);
					LazySingleton<SocketManager>.Instance.req_relay_disconnect(tInfo.GetGCKey());
					
					tInfo.AddMessageBox(
						E_MESSAGEBOX_TYPE.OK,
						LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_same_table").ParceNewLine(),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
						"",
						OnConfirmCloseTableMessageBox,
						null, // data
						E_MESSAGEBOX_Size.Small);
				}

				return true;
			}

			/// <summary>
			/// The table is removed only when the returned code is Yes. Any other button code
			/// leaves the table open.
			/// </summary>
			public void OnConfirmCloseTableMessageBox(E_BUTTON_TYPE returnCode, System.Object callback_data_)
			{
				if (returnCode == E_BUTTON_TYPE.Yes)
				{
					FSMonoSingleton<GameUIManager>.Instance.GetPageUI().RemoveTableByGCKey(this._gcKey);
				}
			}
		}

        public class Close_RES : GsCommand<gcs_conn.P_Close_RES>
		{
			protected override bool RunCommand()
			{
				// A non-zero error code is only logged. The table is still removed below.
				if (this._pk.err_cd != 0)
                {
					HSDebug.ErrLog(this.GetType().Name, "게임 나가기 실패{0}", this._pk.err_cd.ToString());
				} 

				FSMonoSingleton<GameUIManager>.Instance.GetPageUI().RemoveTableByGCKey(this._gcKey);
				return true;
			}
		}

        /// <summary>
        /// Declares no members, so this packet is handled entirely by the base GsCommand behaviour.
        /// </summary>
        public class App_Refresh_RES : GsCommand<gcs_conn.P_App_Refresh_RES>
		{

		}

		public class Transfer_Reconnect_CMD : GsCommand<gcs_conn.P_Transfer_Reconnect_CMD>
		{
			protected override bool RunCommand()
			{
				TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
				if (tInfo == null)
				{
					return HSDebug.ErrLog(this.GetType().Name, "table info is null(gckey:{0})", new object[]
					{
						this._gcKey
					});
				}

				// The new server address and table number are written to the TableInfo before the
				// relay for this _gcKey is dropped. They are read from the packet fields
				// targ_gs_ip, targ_gs_port and targ_table_no.
				tInfo.SetServerInfo(this._pk.targ_gs_ip, this._pk.targ_gs_port);
				tInfo.SetTableNo(this._pk.targ_table_no);

				LazySingleton<SocketManager>.Instance.req_relay_disconnect(this._gcKey);
				return true;
			}
		}

		public class Connect_RES : GsCommand<gcs_conn.P_Connect_RES>
		{
			protected override bool RunCommand()
			{
				TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
				if (tInfo == null)
				{
					return HSDebug.ErrLog(this.GetType().Name, "table info is null(gckey:{0})", new object[]
					{
						this._gcKey
					});
				}

				// Every non-zero error takes the same teardown (session unusable, relay dropped,
				// reconnect flag cleared). Only the message shown differs by code.
				if (this._pk.err_cd != gs._e_err_t.no_error)
				{
					tInfo.GetSession()?.SetNoUse(no_use_: true);
					LazySingleton<SocketManager>.Instance.req_relay_disconnect(this._gcKey);
					if ( gs._e_err_t.table_blocked == this._pk.err_cd)
					{
						// The ring-game check on GetSINo picks the kickout text. Only the
						// ring-game text is passed through ParceNewLine.
						if (ModuleGameType.IsRing(tInfo.GetSINo()))
                        {
							tInfo.AddMessageBox(
								E_MESSAGEBOX_TYPE.OK,
								LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
								LazySingleton<LocalizationService>.Instance.GetTextByKey("info_notice_kickout_ringgame").ParceNewLine(),
								LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
								null,
                                OnConfirmCloseTableMessageBox,
								null, // data
								E_MESSAGEBOX_Size.Small);
						}
						else
						{
							tInfo.AddMessageBox(
								E_MESSAGEBOX_TYPE.OK,
								LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
								LazySingleton<LocalizationService>.Instance.GetTextByKey("info_notice_kickout_mtt"),
								LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
								null,
                                OnConfirmCloseTableMessageBox,
								null, // data
								E_MESSAGEBOX_Size.Small);
						}
					}
					else if (gs._e_err_t.mismatch_tour_no == this._pk.err_cd)
					{
						tInfo.AddMessageBox(
							E_MESSAGEBOX_TYPE.OK,
							LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
							LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_empry_table_watching"),
							LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
							null,
							OnConfirmCloseTableMessageBox,
							null, // data
							E_MESSAGEBOX_Size.Small);
					}
					else
					{
						// Error codes other than table_blocked and mismatch_tour_no get a toast
						// instead of a popup, so no close callback is attached.
						tInfo.AddToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_table_enter_fail"), true);
					}
					// Cleared on every failure path, so a failed connect ends any reconnect in
					// progress.
					LazySingleton<LoginManager>.Instance.OnReconnecting = false;
				}
				else
				{
					tInfo.GetSession()?.OnLoginCompleted();
					 
					// Example: with OnReconnecting true and a page UI present, the lobby of the
					// club found for this _gcKey is reopened and the flag cleared. If GetPageUI
					// returns null, the flag stays true.
					if (LazySingleton<LoginManager>.Instance.OnReconnecting)
                    {
						if (FSMonoSingleton<GameUIManager>.Instance.GetPageUI() != null)
                        {
							int targetClubNo = LazySingleton<TableInfoManager>.Instance.GetMyClubNoByGCKey(this._gcKey);
							FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ReconnectClubLobby(targetClubNo);
							LazySingleton<LoginManager>.Instance.OnReconnecting = false;
							return true;
						}
                    }
				}

				return true;
			}

			public void OnConfirmCloseTableMessageBox(E_BUTTON_TYPE returnCode, System.Object callback_data_)
			{
				if (returnCode == E_BUTTON_TYPE.Yes)
				{
					FSMonoSingleton<GameUIManager>.Instance.GetPageUI().RemoveTableByGCKey(this._gcKey);
				}
			}
		}

        public class Connect_Version_RES : GsCommand<gcs_conn.P_Connect_Version_RES>
		{
			protected override bool RunCommand()
			{
				TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
				if (tInfo == null)
				{
					return HSDebug.ErrLog(this.GetType().Name, "table info is null(gckey:{0})", new object[]
					{
						this._gcKey
					});
				}

				// A non-zero code only shows the update toast. The handler still returns true and
				// does not disconnect.
				if (this._pk.err_cd != 0)
                {
					tInfo.AddToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_need_update"), true);
				}

				return true;
			}
		}

		public class Login_INFO : GsCommand<gcs_conn.P_Login_INFO>
		{
			protected override bool RunCommand()
			{
				TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
				if (tInfo == null)
				{
					return HSDebug.ErrLog(this.GetType().Name, "table info is null(gckey:{0})", new object[]
					{
						this._gcKey
					});
				}

				// A failed login disconnects the socket and loads the Start scene. The return
				// value then comes from ErrorCodeHelper.HandleLocalize, called with this method's
				// name, -1 and the _gcKey.
				if (this._pk.err_cd != 0)
                {
					HSDebug.ErrLog(this.GetType().Name, "로그인 실패 err:{0}", this._pk.err_cd.ToString());
					LazySingleton<SocketManager>.Instance.Disconnect();
					LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
					return ErrorCodeHelper.HandleLocalize(this._pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, this._gcKey);
				}
				return true;
			}
		}
	}
}
