/*
 * Sends a PC purchase to an external web shop page in the browser and logs each step through
 * RumHelper. ShowPopup reads "type" from the popup parameters: 1 is logged as a consumable and any
 * other value as a subscription. Start then depends on those two fields when it builds and opens
 * the URL. Closing waits for the full-screen slide-out if the animator is present. The
 * login-complete button shows the result popup that matches the type.
 */
using UnityEngine;
using static RALVEREL.Api;
using Newtonsoft.Json;
using System.Collections;
using RALVEREL.Rum;
using inapp;
using static Localization.StringExtension;

namespace RALVEREL
{
	public class PurchaseProgress_PC_Popup : BasePopupMonoBehaviour
	{
		int _type = 0;
		private Rum.InApp.Minor _logType;

		public PurchaseProgress_PC_Popup() : base(PopupController.PopupType.PurchaseProgressPCPopup)
		{

		}

		public override long onGetGCKey()
		{
			return 0;
		}

		private void Start()
		{
			try
			{
				RumHelper.WriteInfo(RumLogData.Create_InApp(_logType, Rum.InApp.Event.Click, EventState.Start).AddProperty("Message", $"type:{_type}").AddProperty("Type", "xsolla"));

				string url = string.Empty;
				// For type 1, the uid, email, item_id and version 2 are serialized to JSON, turned
				// into a query value by GetUrlValue, and sent with p=1.
				if (1 == _type)
				{
					string data = JsonConvert.SerializeObject(new UserData_Diamond()
					{
						uid = AccountManager.Instance.GetUserID(),
						email = AccountManager.Instance.GetEmail(),
						id = _vParam.GetString("item_id"),
						ver = 2,
					});

					string base64url = data.GetUrlValue();
					url = $"{Domains.ExternalWebUrl}/xsolla?p=1&value={base64url}";
				}
				else
				{
					// Every other type builds its query value from the popup parameters through
					// GlobalFunction.GetPCShopReqUrl.
					url = $"{Domains.ExternalWebUrl}/xsolla?value={GlobalFunction.GetPCShopReqUrl(_vParam)}";
				}

				Api.OpenBrowser(url);
				RumHelper.WriteInfo(RumLogData.Create_InApp(_logType, Rum.InApp.Event.Click, EventState.Succeeded).AddProperty("Message", "url:" + url).AddProperty("Type", "xsolla"));
			}
			catch (System.Exception e)
			{
				// Any exception while building or opening the URL is logged with its message and
				// stack trace and is not rethrown.
				RumHelper.WriteError(RumLogData.Create_InApp(_logType, Rum.InApp.Event.Click, EventState.Failed).AddProperty("Message", e.Message ?? "").AddProperty("Trace", e.StackTrace));
			}
		}

		public override bool ShowPopup()
		{
			var rectTransform = transform.GetComponent<RectTransform>();
			if (rectTransform != null)
			{
				UIUtil.SetOffsets(rectTransform, 0, 0, 0, 0);
			}

			_type = _vParam.GetInt("type");
			_logType = 1 == _type ? Rum.InApp.Minor.Consumable : Rum.InApp.Minor.Subscription;
			// Returns true without calling base.ShowPopup.
			return true;
		}

		private IEnumerator ClosePopupRoutine()
		{
			FullScreenPanelOpenAnimator container = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
			if (container != null)
			{
				// Waits for the slide-out coroutine to finish before closing; without the animator
				// the popup closes at once.
				yield return StartCoroutine(container.MoveOutFullScreen());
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

			// Passes IapError.NoErr to the diamond popup for type 1 and to the membership popup
			// otherwise.
			if (1 == _type)
				FSMonoSingleton<PopupManager>.Instance.ShowDiamondPurchaseFailPopup(IapError.NoErr);
			else
				FSMonoSingleton<PopupManager>.Instance.ShowMembershipPurchaseFailPopup(IapError.NoErr);

			OnClickClose();
		}

		/// <summary>
		/// The JSON payload for type 1; the property names become the JSON keys.
		/// </summary>
		public class UserData_Diamond
		{
			public string uid { get; set; }
			public string email { get; set; }
			public string id { get; set; }
			public int ver { get; set; }
		}

		public class UserData_Membership
		{
			public string uid { get; set; }
			public string email { get; set; }
			public string login_session_key { get; set; }
			public string exp_dt { get; set; }
			public string ver { get; set; }
			public string grade { get; set; }
		}
	}
}
