/*
 * Drives the intro screen. On Awake it fits the canvas scaler to the DisplayInfo table and
 * registers itself with GameUIManager. On Start it moves LoginManager into its login-init state
 * and applies the current screen area. The sign-up button plays a click sound, records an
 * analytics event and opens the sign-up popup, and Update passes the Escape key to SceneSystem's
 * back handling.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
	public class IntroController : MonoBehaviour
	{
		[SerializeField] private GameObject _goCanvas;

		[SerializeField] private GameObject _page_ui_obj;

		//======================================================================
		void Awake()
		{
			DataManager.DisplayInfo info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
			// Without a DisplayInfo table the scaler keeps its serialized settings.
			if (null != info)
			{
				CanvasScaler cs = _goCanvas.GetComponent<CanvasScaler>();
				cs.matchWidthOrHeight = info._matchWidthOrHeight;
				cs.referenceResolution = new Vector2(info._adjustedWidth, info._adjustedHeight);
			}
			FSMonoSingleton<GameUIManager>.Instance.SetIntroUI(this);
		}

		void Start()
		{
			LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.Login_Init);
			
			OnSizeChanged(ScreenSystem.Area);
		}

		//======================================================================
		public void OnSizeChanged(Rect rect)
		{
			// The page is inset only in multi-process mode; otherwise its layout is left as
			// authored.
			if (App.IsMultiProcess() == false)
				return;

			float fValue = ScreenSystem.CalcAddedHeight(rect.width, rect.height);

			if (false == _page_ui_obj.IsAssigned())
			{
				return;
			}
			
			// The top edge moves down by the added height while the bottom stays flush with the
			// parent.
			_page_ui_obj.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0.0f, -fValue);
			_page_ui_obj.transform.GetComponent<RectTransform>().offsetMin = new Vector2(0.0f, 0.0f);

		}

		public void OnClickSignUp()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			
			LazySingleton<AnalyticsManager>.Instance.AddEvent(
				new AnalyticsCreateAccount(
					AnalyticsCreateAccount.Type.sign_up_btn
					)
				);

			FSMonoSingleton<PopupManager>.Instance.ShowSignUpPopup();
		}

		public void OnClickCancel()
		{
		}

		public void Update()
		{
			if (false == Input.GetKeyDown(KeyCode.Escape))
				return;

			LazySingleton<SceneSystem>.Instance.ProcessBackSpace();
		}

		public void OnClickContactUs()
		{
		}
	}
}
