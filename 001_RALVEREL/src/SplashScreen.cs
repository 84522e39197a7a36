/*
 * Runs the launch splash as a small state machine. Setup resets state and enters start, which
 * initialises domains and starts the client-info request and the GPS lookup while Update fills the
 * loading bar over one second. When the bar is full the sequence moves to wait, and the result
 * stored by SetApiComplete decides between done and a loading indicator. done either opens the
 * asset-bundle download popup or shows an API error. Multi-game launches instead report their
 * process id to a handler, and LateUpdate applies display sizing to the popup canvas once.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using WinAPI;

using System.Linq;
using static RALVEREL.Api;


using RALVEREL;
using Cysharp.Threading.Tasks;
using Localization;

namespace RALVEREL
{
    public class SplashScreen : MonoBehaviour 
    {
        /// <summary>
        /// Stages of the splash. ChangeSequence runs the actions for each stage, and Update
        /// advances the loading bar only while in start.
        /// </summary>
        public enum _e_sequence 
        { 
            none = 0,
            choose_site, 
            start, 
            wait, 
            check_update,
            done,
        };


        [SerializeField] Slider _splash_loding_slider;
        [SerializeField] Text _loading_per_text;
        [SerializeField] Text _version_text;

        const float _fadeInDuration = 1f;
        const float _stayDuration = 0.3f;

        _e_sequence _sequece = _e_sequence.none;
        /// <summary>
        /// Set by SetApiComplete; read in wait and done to choose between success and failure.
        /// </summary>
        bool _api_success_yn = false;
        /// <summary>
        /// Seconds spent in start, which drive the fill of the loading bar.
        /// </summary>
        float _timer = 0;

        [Header("Dev")]
        [SerializeField] private GameObject _goDev;
        [SerializeField] private UIExtendVMenu _dropdownServerPanel;
        [SerializeField] private GameObject _dropdownServerItem;
        [SerializeField] private Text _buttonServerArrowText;
        [SerializeField] private Text _setServerNameViewer;
        [SerializeField] private AccountLogBehaviour _accountLogBehaviour;
        private bool _is_create_item;

        public bool is_complete()
        {
            return _e_sequence.done == _sequece;
        }

        private void Awake()
        {
            ScreenSystem.AddMainCanvas(transform.GetComponent<RectTransform>(), false);
        }

        private void OnDestroy()
        {
            ScreenSystem.DelMainCanvas(transform.GetComponent<RectTransform>());
        }

        // Use this for initialization
        void Start()
        {
            FSMonoSingleton<GameUIManager>.Instance.SetSplashScreen(this);

            HSDebug.Log("login_step", "none");

            if (App.IsMultiGame())
            {
                // 멀티 대국인 경우 프로세스 핸들러에게 프로세스 아이디 정보 송신
                MultiProcessHelper.ShowTopMost();
                // Sends the game key and this process's id to the process handler.
                var sendForm = new local_sys.P_Create_Channel_INFO();
                sendForm.gc_key = App.GcKey;
                sendForm.process_id = Win32.GetCurrentProcessId();
                MultiProcessHelper.WriteAndSend(App.GcKey, sendForm);
            }
            else if (App.IsMultiProcess() && Environment.GetCommandLineArgs().Length == 1)
            {
                // A multi-process build launched with only the executable path as its argument
                // gets a notice box instead of the splash flow. The app quits only when the
                // callback receives Yes.
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                    E_MESSAGEBOX_TYPE.OK,
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice"),
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_launcher_alert").ParceNewLine(),
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                    null,
                    CallbackApplicationQuit);
            }
            else
            {
                _version_text.text = Application.version;
                ChangeSequence(_e_sequence.none);
            }
        }

        public void CallbackApplicationQuit(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (E_BUTTON_TYPE.Yes == returnCode)
            {
                App.ApplicationQuit();
            }
        }

        /// <summary>
        /// Stores the new stage before acting on it, so a nested call such as none moving to start
        /// leaves the latest stage in place.
        /// </summary>
        public void ChangeSequence(_e_sequence seq_)
        {
            _sequece = seq_;

            switch (seq_)
            {
                // Resets the flag, the timer and the bar, and clears in-app purchase state, before
                // moving straight to start.
                case _e_sequence.none:
                    _api_success_yn = false;
                    _timer = 0;
                    SetDispLoading(0);
                    LazySingleton<inapp.IapManager>.Instance.Clear();
                    FSMonoSingleton<PopupManager>.Instance.ShowLoading(false);

                    ChangeSequence(_e_sequence.start);
                    break;

                case _e_sequence.choose_site:
                    _goDev.SetActive(true);
                    _dropdownServerPanel.Init(0);
                    _setServerNameViewer.text = App.SiteNames[SiteType.DEV];

                    // Restores the last chosen dev site from PlayerPrefs, defaulting to index 0.
                    OnClickServerSelectButton((SiteType)PlayerPrefs.GetInt("Dev_ServerSelectedIdx", 0));
                    break;

                case _e_sequence.start:
                    LazySingleton<SocketManager>.Instance.Domains.Init();
                    InitConfAsync().Forget();

                    FSMonoSingleton<GPSManager>.Instance.GPSLocationApiAsync(false).Forget();

                    break;

                case _e_sequence.wait:
                    // If the API result arrived while the bar was still filling, finish now.
                    // Otherwise show a loading indicator, unless a maintenance popup is already
                    // open.
                    if (_api_success_yn)
                    {
                        ChangeSequence(_e_sequence.done);
                    }
                    else
                    {
                        Maintanence_Message_Popup maintenance;
                        if (!FSMonoSingleton<PopupManager>.Instance.TryGetPopupByGCKey<Maintanence_Message_Popup>(PopupController.PopupType.Maintenance, out maintenance))
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, $"{nameof(SplashScreen)}.{nameof(ChangeSequence)}_e_sequence.wait", false);
                        }
                    }
                    break;

                case _e_sequence.check_update:
                    // An update popup has taken over, so the bar is shown full and the loading
                    // indicator is hidden.
                    SetDispLoading(100);
                    FSMonoSingleton<PopupManager>.Instance.ShowLoading(false);
                    break;

                case _e_sequence.done:
                    SetDispLoading(100);
                    // On success, loads the CSV colour theme before opening the asset-bundle
                    // download popup. On failure, shows the error for the client-config fail code.
                    if (_api_success_yn)
                    {
                        Theme.CsvColor.LoadCsvInitialize();
                        FSMonoSingleton<PopupManager>.Instance.ShowLoading(false);

                        FSMonoSingleton<PopupManager>.Instance.ShowAssetBundleDownloadPopup();
                    }
                    else
                    {
                        HSDebug.Log("login_step", "splash_scene_failed");
                        FSMonoSingleton<PopupManager>.Instance.ShowLoading(false);
                        FSMonoSingleton<PopupManager>.Instance.ShowApiErrorMessageBox(LazySingleton<ApiManager>.Instance.ClientConfigFailCode);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Performs the client-info request. A failed or non-zero result returns without changing
        /// the sequence.
        /// </summary>
        private async UniTaskVoid InitConfAsync()
        {
            Domains.Init();
            // 디버그 때 DNS 서버를 점검하기 위해 임시로 구글로 조회합니다.
            new ApiDomain("https://www.google.com").LookUpAsync().Forget();
            Domains.LookUpAllAsync().Forget();

            var response = await LazySingleton<ApiManager>.Instance.ClientInfoAsync();
            if (!response.IsDone || response.Resp.result != 0)
            {
                return;
            }

            // Domain state is saved only after a successful response.
            Domains.SaveState();

            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.check_app_version));

            // A forced version comparing at or above zero wins over the recommended one. Both
            // cases show a popup and move to check_update, and the recommended popup receives
            // OnCompleteClientInfo to continue with. With neither, OnCompleteClientInfo runs
            // directly.
            if (ModuleVersion.TryCompareToAppVersion(
                    response.Resp.v_force, out var resultForcedUpdate) && resultForcedUpdate >= 0)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowUpdateMessagePopup_Forced();
                ChangeSequence(_e_sequence.check_update);
            }
            else if (ModuleVersion.TryCompareToAppVersion(
                         response.Resp.v_recommand, out var resultRecommendUpdate) && resultRecommendUpdate >= 0)
            {
                FSMonoSingleton<PopupManager>.Instance
                    .ShowUpdateMessagePopup_Recommend(LazySingleton<ApiManager>.Instance.OnCompleteClientInfo);
                ChangeSequence(_e_sequence.check_update);
            }
            else
            {
                LazySingleton<ApiManager>.Instance.OnCompleteClientInfo();
            }
        }

        // Update is called once per frame
        void Update()
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                LazySingleton<SceneSystem>.Instance.ProcessBackSpace();
            }

            // The bar animates only during start; in other stages it stays where ChangeSequence
            // left it.
            if (_sequece != _e_sequence.start)
                return;

            _timer += Time.deltaTime;
            UpdateFadeIn();
        }

        private void UpdateFadeIn()
        {
            if (_timer < _fadeInDuration)
            {
                // Percent of the fade-in elapsed: 0.5 s of 1 s gives 50, capped at 100.
                var slidingValue = (int)Math.Min(100, _timer * 100 / _fadeInDuration);
                SetDispLoading(slidingValue);
            }
            else
            {
                SetDispLoading(100);
                // Once the fade-in ends, the bar is forced to 100 and the sequence moves to wait,
                // which reads the stored API result.
                ChangeSequence(_e_sequence.wait);
            }
        }
        public void SetApiComplete(bool api_success_yn_)
        {
            this._api_success_yn = api_success_yn_;
            // During start the result is only stored, because the later move to wait acts on it.
            // In later stages a success goes straight to done. A failure changes nothing here
            // until wait or done reads the flag.
            if (api_success_yn_ == true)        //api 통신을 마침
            {
                if (_sequece != _e_sequence.start)
                {
                    ChangeSequence(_e_sequence.done);
                }
            }
        }

        void SetDispLoading(int percent_)
        {
            _splash_loding_slider.value = percent_;
            _loading_per_text.text = $"{percent_}%";
        }

        

        void LateUpdate()
        {
            var displayInfo = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
            // Runs only while _init is false, then sizes the popup canvas scaler from the display
            // info's match value and adjusted resolution.
            if(null != displayInfo && displayInfo._init == false) 
            {
                displayInfo.Initialize(App.IsMultiProcess());

                var canvasScale = FSMonoSingleton<PopupManager>.Instance.gameObject.GetComponent<CanvasScaler>();
                if(null != canvasScale) 
                {
                    canvasScale.matchWidthOrHeight = displayInfo._matchWidthOrHeight;
                    canvasScale.referenceResolution = new Vector2(displayInfo._adjustedWidth, displayInfo._adjustedHeight);
                }
            }
        }

        public void OnClickServerButton()
        {
            if(_dropdownServerPanel.IsAssigned() == false)
            {
                return;
            }
        }

        public void OnClickServerSelectDim()
        {
            if(_dropdownServerPanel.IsAssigned() == false)
            {
                return;
            }
        }

        public void OnClickServerSelectButton(SiteType siteType)
        {
            if(_dropdownServerPanel.IsAssigned() == false)
            {
                return;
            }
        }

        public void GoLoginClick()
        {
        }
    }
}
