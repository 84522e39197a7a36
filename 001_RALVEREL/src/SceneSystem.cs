/*
 * Tracks the current scene type, switches scenes and handles the back key. Load and LoadAsync
 * follow the same steps. CanLoadTo refuses Intro and Lobby while the security manager is
 * kill-ready. OnChange then runs side effects for the target scene while _currentType still holds
 * the old scene, and after that the type is updated and the asset is loaded by name.
 * ProcessBackSpace handles one step per press: the top popup, then the club lobby view, then the
 * game table, and last a quit prompt. Multi-process instances stop before the table step.
 */
using UnityEngine;
using Lean.Gui;
using Lofelt.NiceVibrations;
using UnityEngine.SceneManagement;
using System.Threading.Tasks;
using Localization;

namespace RALVEREL
{
	public class SceneSystem : LazySingleton<SceneSystem>
	{
		public E_SCENE_TYPE CurrentType => _currentType;

		public bool Is(E_SCENE_TYPE scene)
		{
			return _currentType == scene;
		}

		public async Task LoadAsync(E_SCENE_TYPE sceneType)
		{
			if(!CanLoadTo(sceneType))
			{
				return;
			}

			// OnChange must run before _currentType is reassigned, because ProcessChangeIntro
			// reads it to detect leaving the Lobby.
			OnChange(_currentType, sceneType);

			// The type is set before loading finishes, so Is and CurrentType already report the
			// target scene during the load.
			_currentType = sceneType;
			await SceneManager.LoadSceneAsync(sceneType.ToAssetName());
		}

		public void Load(E_SCENE_TYPE sceneType)
		{
			if(!CanLoadTo(sceneType))
			{
				return;
			}

			OnChange(_currentType, sceneType);

			_currentType = sceneType;
			SceneManager.LoadScene(sceneType.ToAssetName());
		}

		private bool CanLoadTo(E_SCENE_TYPE sceneType)
		{
			if((sceneType == E_SCENE_TYPE.Intro ||
				sceneType == E_SCENE_TYPE.Lobby) &&
				FSMonoSingleton<SecurityManager>.Instance.IsKillReady)
			{
				return false;
			}

			return true;
		}

		private void OnChange(E_SCENE_TYPE before, E_SCENE_TYPE current)
		{
			// Only Start, Login and Lobby have side effects; any other target only updates the
			// type.
			switch(current)
			{
				case E_SCENE_TYPE.Start:
				{
					ProcessChangeStart();
					break;
				}
				case E_SCENE_TYPE.Login:
				{
					// 인게임에서 로비로 튕겼을때 로비컨트롤러의 리소스관리를 위해서 필요
					LobbyController lobbyController = FSMonoSingleton<GameUIManager>.Instance.GetLobbyUI();
					// Leaving for Login hides the lobby UI, and entering Lobby shows it again.
					if(lobbyController != null)
						lobbyController.gameObject.SetActive(false);
					
					ProcessChangeIntro();
					break;
				}
				case E_SCENE_TYPE.Lobby:
				{
					// 인게임에서 로비로 튕겼을때 로비컨트롤러의 리소스관리를 위해서 필요
					LobbyController lobbyController = FSMonoSingleton<GameUIManager>.Instance.GetLobbyUI();
					if(lobbyController != null)
						lobbyController.gameObject.SetActive(true);
					
					ProcessChangeLobby();
					break;
				}
			}
		}

		private void ProcessChangeStart()
		{
			// Each entry into Start resets the site type to Live.
			App.CurrentSiteType = SiteType.Live;
		}

		private void ProcessChangeIntro()
		{
			// Table info is cleared only when the scene being left is the Lobby.
			if(E_SCENE_TYPE.Lobby == _currentType)
			{
				TableInfoManager tableManager = LazySingleton<TableInfoManager>.Instance;
				tableManager.Clear();
			}
		}

		private void ProcessChangeLobby()
		{
			FSMonoSingleton<AccountManager>.Instance.ClearTempAccount();
		}

		public void ProcessBackSpace()
		{
			if(TryCloseTopMostPopup())
			{
				return;
			}

			if(TryCloseLobby())
			{
				return;
			}

			if(App.IsMultiProcess())
			{
				return;
			}

			if(TryCloseGameTable())
			{
				return;
			}

			FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
			                                                      LazySingleton<LocalizationService>.Instance.GetTextByKey("title_exit_game"),
			                                                      LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_ask_quit"),
			                                                      null,
			                                                      null,
			                                                      OnCloseQuitMessageBox,
			                                                      null,
			                                                      E_MESSAGEBOX_Size.Small,
			                                                      true,
			                                                      false,
			                                                      false,
			                                                      PopupController.PopupType.None);
		}

		/// <summary>
		/// 씬에 있는 제일 상위의 팝업을 하나 닫아봅니다.
		/// 하나도 없을 경우 false를 반환합니다.
		/// </summary>
		/// <returns></returns>
		private bool TryCloseTopMostPopup()
		{
			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetCurrentTableInfo();

			// 팝업이 여러 갈래의 매니저나 컨트롤러에 갈라져서 존재하기 때문에
			// 가장 위에 있는 팝업을 찾아서 제일 위에 것 하나씩만 순차적으로 닫아야 한다
			int popupIndex = Mathf.Max(FSMonoSingleton<PopupManager>.Instance.GetTopMostSystemPopupIndex(), -1);
			if(tableInfo != null &&
				null != tableInfo.GetGameTable())
			{
				popupIndex = Mathf.Max(tableInfo.GetGameTable().GetTablePopupController().GetTopMostPopupIndex(), popupIndex);
			}

			if(FSMonoSingleton<PopupManager>.Instance.CloseTopMostSystemPopup(popupIndex, true))
			{
				return true;
			}

			if(tableInfo != null &&
				null != tableInfo.GetGameTable() &&
				tableInfo.GetGameTable().GetTablePopupController().CloseTopMostPopup(popupIndex, true))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 로비를 닫아볼 수 있으면 닫아본다
		/// </summary>
		private bool TryCloseLobby()
		{
			// Any Lobby_Club_View found in the loaded scenes is closed, and that press stops here.
			var lobbyView = Object.FindObjectOfType<Lobby_Club_View>();
			if(lobbyView != null)
			{
				lobbyView.OnClickClose();
				return true;
			}

			return false;
		}

		/// <summary>
		/// 게임 테이블을 닫아볼 수 있으면 닫아본다
		/// </summary>
		private bool TryCloseGameTable()
		{
			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetCurrentTableInfo();
			if(tableInfo != null)
			{
				if(null != tableInfo.GetGameTable())
				{
					// True is returned whenever table info exists, even without a game table, so
					// the quit prompt never opens while table info exists.
					tableInfo.GetGameTable().ProcessLeaveTable();
				}
				return true;
			}

			return false;
		}

		public void OnCloseQuitMessageBox(E_BUTTON_TYPE returnCode, object callback_data_)
		{
			if(returnCode == E_BUTTON_TYPE.Yes)
			{
				// Only Yes quits; any other button just closes the box.
				App.ApplicationQuit();
			}
		}

		/// <summary>
		/// Unknown until the first successful Load or LoadAsync.
		/// </summary>
		private E_SCENE_TYPE _currentType = E_SCENE_TYPE.Unknown;
	}
}
