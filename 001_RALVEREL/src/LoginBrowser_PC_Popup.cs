/*
 * Drives social sign-in on PC through the system browser and polls the web server until the login
 * result is ready. Start builds a one-off key from 11 random digits and the device CID. It opens
 * the provider's auth URL carrying that key and starts two coroutines: a poll that fires after 2
 * seconds, and a 120-second timeout. Each poll calls SnsLoginResultAsync, which asks the check URL
 * for the result and hands it to CallbackSnsLoginResult. A failed check with no error text
 * schedules another poll. Success stores the credentials in AccountManager, starts the lobby
 * connection and closes. An error or the timeout switches to the result panel, which halts all
 * later callbacks.
 */
using Cysharp.Threading.Tasks;
using Localization;
using System;
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
	public class LoginBrowser_PC_Popup : BasePopupMonoBehaviour
	{
		#region Unity Editor
		/// <summary>
		/// Index 0 is the waiting panel and index 1 is the result panel; CallbackSnsLoginResult
		/// treats an inactive panel 0 as "already finished".
		/// </summary>
		[SerializeField] private GameObject[] _panels = null;
		[SerializeField] private GameObject[] _logos;
		[SerializeField] private GameObject[] _timeoutLogos;
		[SerializeField] private Text _resultText;
		#endregion

		private string _req_url = "";
		private string _check_url = "";
		private Coroutine _CheckSnsLoginResultCoroutine;
		private Coroutine _CheckTimeoutCoroutine;
		/// <summary>
		/// Stops overlapping requests when a manual check and an automatic poll arrive together.
		/// </summary>
		private bool _isCheckingResult = false;

		public LoginBrowser_PC_Popup() : base(PopupController.PopupType.LoginBrowserPopup)
		{
		}

		public override long onGetGCKey()
		{
			return 0;
		}

		protected override void Awake()
		{
			base.Awake();

			_panels[0].SetActive(true);
			_panels[1].SetActive(false);
		}

		/// <summary>
		/// Maps the "type" parameter to a logo slot: google 0, facebook 1, apple 2. Any other type
		/// falls back to 0.
		/// </summary>
		private int get_logoIndex()
		{
			int logoIndex;
			switch ((_e_account)(byte)_vParam.GetInt("type"))
			{
				case _e_account.facebook: logoIndex = 1; break;
				case _e_account.google: logoIndex = 0; break;
				case _e_account.apple: logoIndex = 2; break;
				default: logoIndex = 0; break;
			}

			return logoIndex;
		}

		private void set_snsLogos()
		{
			int logoIndex = get_logoIndex();
			// Both logo arrays need at least 3 entries; the one matching the provider is shown on
			// the waiting page and on the timeout page.
			for (int i = 0; i < 3; i++)
			{
				_logos[i].SetActive(i == logoIndex);
				_timeoutLogos[i].SetActive(i == logoIndex);
			}
		}

		private IEnumerator doCheckTimeout()
		{
			// After 120 seconds without a result, the expired message replaces the waiting panel.
			yield return new WaitForSeconds(120);
			MoveResultPage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_social_login_expired").ParceNewLine());
		}

		private void MoveResultPage(string msg_)
		{
			// Stops both the pending poll and the timeout so neither fires once the result page is
			// up.
			StopCoroutine(_CheckSnsLoginResultCoroutine);
			StopCoroutine(_CheckTimeoutCoroutine);

			_panels[1].SetActive(true);
			_panels[0].SetActive(false);
			_resultText.text = msg_;
		}

		private IEnumerator doCheckSnsLoginResult()
		{
			yield return new WaitForSeconds(2);
			// Passes autoCall true so that a missing result does not pop a toast on every
			// background poll.
			SnsLoginResultAsync(true).Forget();
		}

		private void Start()
		{
			_e_account accountType = (_e_account)(byte)_vParam.GetInt("type");

			string snsPath;
			switch (accountType)
			{
				case _e_account.facebook: snsPath = "facebook"; break;
				case _e_account.google: snsPath = "google"; break;
				case _e_account.apple: snsPath = "apple"; break;
				// An unsupported account type closes the popup before any browser is opened.
				default: { OnClickClose(); return; }
			}

			// The key is 11 decimal digits, each from 0–9, then "_" and the device CID. The same
			// key goes in both URLs, so the check request asks about this browser session.
			string ckInner = string.Concat(Enumerable.Range(0, 11).Select(_ => RandomNumberGenerator.GetInt32(10))) + "_" + GlobalFunction.GetDeviceCID();

			string uri = Api.Domains.ExternalWebUrl;
			_req_url = $"{uri}/auth/{snsPath}?c_key={ckInner}";
			_check_url = $"{uri}/auth?c_key={ckInner}";

			// If the browser fails to open, no coroutines start and the logos are left as they
			// are.
			if (Api.OpenBrowser(_req_url))
			{
				_CheckSnsLoginResultCoroutine = StartCoroutine(doCheckSnsLoginResult());
				_CheckTimeoutCoroutine = StartCoroutine(doCheckTimeout());

				set_snsLogos();
			}
		}

		public override bool ShowPopup()
		{
			RectTransform root_rect = transform.GetComponent<RectTransform>();
			if (!ReferenceEquals(root_rect, null))
			{
				RALVEREL.UIUtil.SetOffsets(root_rect, 0, 0, 0, 0);
			}

			return true;
		}

		private IEnumerator ClosePopupRoutine()
		{
			// Plays the full-screen slide-out first when the object has that animator, then
			// closes.
			FullScreenPanelOpenAnimator closeAnim = this.gameObject.GetComponent<FullScreenPanelOpenAnimator>();
			if (closeAnim != null)
			{
				yield return StartCoroutine(closeAnim.MoveOutFullScreen());
			}

			ClosePopup(false);
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			StartCoroutine(ClosePopupRoutine());
		}

		public void OnClickLoginComplete()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

			// Cancels the scheduled automatic poll so that this manual check does not run
			// alongside it.
			if (_CheckSnsLoginResultCoroutine != null)
			{
				StopCoroutine(_CheckSnsLoginResultCoroutine);
			}

			SnsLoginResultAsync(false).Forget();
		}

		private async UniTaskVoid SnsLoginResultAsync(bool autoCall)
		{
			if (_isCheckingResult)
			{
				return;
			}

			_isCheckingResult = true;
			Api.ApiResultJson<Api.SnsLoginResult> result;
			try
			{
				result = await LazySingleton<ApiManager>.Instance.SnsLoginResultAsync(_check_url);
			}
			finally
			{
				// Cleared in finally so the guard is released even if the request throws.
				_isCheckingResult = false;
			}
			// A request that did not finish is passed on as a failure with empty error text, which
			// leads to another poll.
			if (false == result.IsDone)
			{
				CallbackSnsLoginResult(false, string.Empty, autoCall, string.Empty, string.Empty);
				return;
			}

			CallbackSnsLoginResult(true, result.Resp.err, autoCall, result.Resp.userid, result.Resp.idToken);
		}

		private void CallbackSnsLoginResult(bool success_, string error_, bool auto_call_yn_, string id_, string token_)
		{
			// Once the result page is shown (error or timeout), late responses are ignored.
			if (!_panels[0].activeSelf)
			{
				return;
			}

			try
			{
				// Success needs every part: a finished request, no error string, and a non-empty
				// user id and token.
				if (success_ && string.IsNullOrEmpty(error_) && !string.IsNullOrEmpty(id_) && !string.IsNullOrEmpty(token_))
				{
					switch ((_e_account)(byte)_vParam.GetInt("type"))
					{
						case _e_account.facebook: FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.Facebook); break;
						case _e_account.google: FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.Google); break;
						case _e_account.apple: FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.Apple); break;
						default: { OnClickClose(); return; }
					}

					FSMonoSingleton<AccountManager>.Instance.SetLoginType(_e_login.login);
					FSMonoSingleton<AccountManager>.Instance.SetLoginID(id_);
					// The returned token is stored as the login password, and the retry count is
					// reset to 0 before connecting.
					FSMonoSingleton<AccountManager>.Instance.SetLoginPW(token_);
					FSMonoSingleton<AccountManager>.Instance.SetLoginPWCnt(0);
					FSMonoSingleton<AccountManager>.Instance.SetCID(GlobalFunction.GetDeviceCID());

					LazySingleton<LoginManager>.Instance.LobbyTryConnect(false);

					OnClickClose();
				}
				else
				{
					// Only a manual "login complete" press gets the "missing" toast; automatic
					// polls fail silently.
					if (!auto_call_yn_)
					{
						FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_social_login_missing").ParceNewLine(), true);
					}

					if (!String.IsNullOrEmpty(error_))
					{
						MoveResultPage(error_);
					}
					else
					{
						// With no error text, polling resumes after another 2 seconds. It keeps
						// going until success, an error, or the 120-second timeout.
						_CheckSnsLoginResultCoroutine = StartCoroutine(doCheckSnsLoginResult());
					}
				}
			}
			catch (Exception e)
			{
				HSDebug.ErrLog("snsLogin", $"An error occurred: {e.Message}");
			}
		}
	}
}
