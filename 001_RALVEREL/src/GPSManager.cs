/*
 * Singleton that tracks the player's position from two sources and stores both in
 * CurrentLocation2. One source is an IP-based web API, read by GPSLocationApiAsync; the other is
 * the device location service, read by the doGPSStartMobile coroutine. GetGPSInfo picks the source
 * by platform, and each path records a status plus coordinates, then calls the caller's callback
 * with its gc key. GetLastInfoLS and GetLastInfoGS read the stored result back through
 * GetLastInfo, which chooses a slot per platform. On mobile builds Awake starts the device
 * location service without a loading indicator, and the two popup methods show a location-off
 * message for a given table key.
 */
using Cysharp.Threading.Tasks;
using RALVEREL;
using Localization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace RALVEREL
{
    public class GPSManager : FSMonoSingleton<GPSManager>
    {
        #region Types

        #region GPSManager.Location

        /// <summary>
        /// Holds the latest API result and the latest device result side by side, each with its own
        /// status, so one source failing does not erase the other's coordinates.
        /// </summary>
        public class Location
        {
            public _e_status ApiStatus { get; private set; }
            public double ApiLatitude { get; private set; }
            public double ApiLongitude { get; private set; }

            public _e_status GpsStatus { get; private set; }
            public double GpsLatitude { get; private set; }
            public double GpsLongitude { get; private set; }

            public Location()
            {
                // 1000 is outside any valid latitude (-90 to 90) or longitude (-180 to 180), so it
                // cannot be mistaken for a real position while a slot has no data.
                ApiLatitude = 1000d;
                ApiLongitude = 1000d;
                ApiStatus = _e_status.none;

                GpsLatitude = 1000d;
                GpsLongitude = 1000d;
                GpsStatus = _e_status.none;
            }

            /// <summary>
            /// Overwrites both slots from a packet, casting its status numbers straight to
            /// _e_status, so the packet must use the same numbering as the enum.
            /// </summary>
            public void SetLocation(local_sys.P_MGC_PRE_DATA_INFO pk_)
            {
                ApiStatus = (_e_status)pk_.ApiStatus;
                ApiLatitude = pk_.ApiLatitude;
                ApiLongitude = pk_.ApiLongitude;

                GpsStatus = (_e_status)pk_.GpsStatus;
                GpsLatitude = pk_.GpsLatitude;
                GpsLongitude = pk_.GpsLongitude;
            }
            public void SetLocation_byApi(bool success, string latitude, string longitude)
            {
                // The status is set before the coordinates are checked. A success with a blank
                // latitude leaves the status at api_success but keeps the previous coordinates,
                // and a failure keeps them too.
                ApiStatus = success ? _e_status.api_success
                                    : _e_status.api_failed;

                if (false == success)
                    return;

                if (string.IsNullOrWhiteSpace(latitude) || string.IsNullOrWhiteSpace(longitude))
                    return;

                ApiLatitude = GUtilConvert.ToDouble(latitude);
                ApiLongitude = GUtilConvert.ToDouble(longitude);
            }
            public void SetLocation_byMobile(_e_status status, LocationInfo locationInfo = default(LocationInfo))
            {
                // The status is always recorded, but the coordinates change only for gps_success;
                // on denial or timeout the old coordinates stay.
                GpsStatus = status;

                if (_e_status.gps_success != status)
                    return;

                GpsLatitude = (double)locationInfo.latitude;
                GpsLongitude = (double)locationInfo.longitude;
            }
            public override string ToString()
            {
                return string.Format("Apistatus:{0} ApiLatitude : {1}, ApiLongitude : {2} " +
                                                                           "Gpsstatus:{3} GpsLatitude : {4}, GpsLongitude : {5}",
                                                                                   ApiStatus, ApiLatitude, ApiLongitude,
                                                                                   GpsStatus, GpsLatitude, GpsLongitude);
            }
        } //end of class GPSManager.Location

        #endregion GPSManager.Location

        #region GPSManager.callbackLoad

        public delegate void callbackLoad(long gc_key_);

        #endregion GPSManager.callbackLoad

        #region GPSManager._e_status

        /// <summary>
        /// Implicit values run none 0, api_failed 1, api_success 2, gps_denied 3, gps_start_timeout
        /// 4, gps_get_failed 5, gps_success 6. GetLastInfoLS and GetLastInfoGS cast them through
        /// byte to _e_gps, so reordering the members changes the values that are sent.
        /// </summary>
        public enum _e_status
        {
            none = 0,

            api_failed,
            api_success,

            gps_denied,         //그룹포지션 denied
            gps_start_timeout,  //local 예외. Input에서 위치정보 시작하고 timeout
            gps_get_failed,     //그룹포지션 failed. start실패, get실패 포함
            gps_success,
        }

        #endregion GPSManager._e_status

        #endregion Types

        public Location CurrentLocation2 = new Location();		//2025.03.10 이벤트 RingMap을 위해, 이벤트용으로는 신규 Lat, Long만 사용


        /// <summary>
        /// Holds the running device-location coroutine, so a new request can stop the previous one
        /// before starting its own.
        /// </summary>
        private Coroutine _callCoroutineMobile = null;



        AsyncOperation _operationApi = null;

        private void Awake()
        {
            SetGPSPermission();
        }


        //2022.01.13 GPS권한 설정.
        private void SetGPSPermission()
        {
            //에디터는 버튼 눌렀을때 처리
            if (App.IsEditor())
                return;

            //pc는 보이지 않음
            if (App.IsPc())
                return;

            //모바일권한 체크
            Call_GPSStartMobile(false);
        }

        /// <param name="gc_key_">GPS위치 가져오기 콜백에서 활용할 데이터</param>
        /// <param name="callback_">위치를 가져온 뒤 실해할 콜백</param>
        /// <param name="use_api_for_mobile_">모바일도 api사용하도록 강제</param>
        public void GetGPSInfo(bool showLoadingYn_, long gc_key_ = 0, callbackLoad callback_ = null, int init_wait_secs_ = 20, bool use_api_for_mobile_ = false)
        {
            // Only mobile without the override reads the device. Editor, PC, and mobile with
            // use_api_for_mobile_ set to true go through the web API, which does not use
            // init_wait_secs_.
            if (App.IsMobile() && (false == use_api_for_mobile_))		//2025.02.26 모바일이라도 기준 Lat, Long의 Api 사용하기로 결정 api사용할 경우 다른 방식
            {
                Call_GPSStartMobile(showLoadingYn_, gc_key_, callback_, init_wait_secs_);
            }
            else
            {
                GPSLocationApiAsync(showLoadingYn_, gc_key_, callback_).Forget();
            }

        }

        #region GPSManager.Location 가져오는 반복스러운 코드

        //반복되는 코드를 내부 함수화 - GPSManager.LastInfoLS
        public lcs_base.P_Gps_info GetLastInfoLS(bool use_api_for_mobile_ = true)
        {
            _e_status status_;
            double latitude_, longitude_;
            // The LS and GS variants make the same slot choice and differ only in the packet type
            // they return.
            GetLastInfo(out status_, out latitude_, out longitude_, use_api_for_mobile_);

            var gpsInfo_ = new lcs_base.P_Gps_info { gpsTy = (_e_gps)(byte)status_, latitude = latitude_, longitude = longitude_ };
            return gpsInfo_;
        }

        //반복되는 코드를 내부 함수화 - GPSManager.LastInfoGS
        public gcs.P_Gps_info GetLastInfoGS(bool use_api_for_mobile_ = true)
        {
            _e_status status_;
            double latitude_, longitude_;
            GetLastInfo(out status_, out latitude_, out longitude_, use_api_for_mobile_);

            var gpsInfo_ = new gcs.P_Gps_info { gpsTy = (_e_gps)(byte)status_, latitude = latitude_, longitude = longitude_ };
            return gpsInfo_;
        }


        /// <summary>
        /// Editor and non-mobile builds return the API slot. Mobile returns the device slot and
        /// falls back to the API slot only when the device status is not gps_success and
        /// use_api_for_mobile_ is true. For example, gps_denied with the default flag returns the
        /// API status and coordinates, while with false it returns gps_denied and the unchanged
        /// device coordinates.
        /// </summary>
        void GetLastInfo(out _e_status status_, out double latitude_, out double longitude_, bool use_api_for_mobile_ = true)
        {
            if (App.IsEditor())
            {
                status_ = CurrentLocation2.ApiStatus;
                latitude_ = CurrentLocation2.ApiLatitude;
                longitude_ = CurrentLocation2.ApiLongitude;
            }
            else if (App.IsMobile())
            {
                status_ = CurrentLocation2.GpsStatus;
                latitude_ = CurrentLocation2.GpsLatitude;
                longitude_ = CurrentLocation2.GpsLongitude;

                if (_e_status.gps_success != status_)
                {
                    if (use_api_for_mobile_)
                    {
                        status_ = CurrentLocation2.ApiStatus;
                        latitude_ = CurrentLocation2.ApiLatitude;
                        longitude_ = CurrentLocation2.ApiLongitude;
                    }
                }

            }
            else
            {
                status_ = CurrentLocation2.ApiStatus;
                latitude_ = CurrentLocation2.ApiLatitude;
                longitude_ = CurrentLocation2.ApiLongitude;
            }
        }



        #endregion GPSManager.Location 가져오는 반복스러운 코드


        private void OnConfirmCloseGPSSettings(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            //설정으로 이동해도 콜백 처리 않습니다.
        }

        //모바일 셋팅으로 이동 / 입장암창
        public void ShowGPSSettingInfoPopup2(long gc_key_)
        {
            _ShowGPSSettingInfoPopup(gc_key_,
                LazySingleton<LocalizationService>.Instance.GetTextByKey("title_loaction_off"),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_loaction_off").ParceNewLine(),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_setting"),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"));
        }

        //모바일 셋팅으로 이동 / 링 입장암창
        public void ShowGPSSettingInfoPopup_Ring2(long gc_key_)
        {
            _ShowGPSSettingInfoPopup(gc_key_,
                LazySingleton<LocalizationService>.Instance.GetTextByKey("title_gps_restriction"),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_gps_restriction").ParceNewLine(),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"));
        }

        private void _ShowGPSSettingInfoPopup(long gcKey, string title, string content, string ok, string cancel)
        {
            // A key of 0 shows nothing. A positive key shows the box on that table, but only if
            // TableInfoManager finds the table. A negative key shows a global box through
            // PopupManager.
            if (gcKey == 0)
                return;


            if (0 < gcKey)
            {
                TableInfo tableInfo_ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gcKey);
                if (null != tableInfo_)
                {
                    tableInfo_.AddMessageBox(
                    E_MESSAGEBOX_TYPE.YESNO, title, content.ParceNewLine(),
                    ok, cancel, OnConfirmCloseGPSSettings,
                    null, E_MESSAGEBOX_Size.Small);
                }
            }
            else
            { // 예외테이블에서는 테이블 정보가 없다면 여기까지 들어옴
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                    title,
                    content.ParceNewLine(),
                    ok, cancel,
                    OnConfirmCloseGPSSettings,
                    null, E_MESSAGEBOX_Size.Small);
            }

        }



        #region [FOCompetition] GPS
        /// <summary>
        /// [ FOCompetition ] GPS - UnityWebRequest Api 방식
        /// </summary>
        public async UniTaskVoid GPSLocationApiAsync(bool showLoading, long gcKey = 0, callbackLoad callback = null)
        {
            var result = await Api.ClientIp.LocationInfo.PostAsync(showLoading);

            // On a failed request or a nonzero result code, only the API status is marked failed.
            // Account country data is left untouched, and the callback still runs, so the caller
            // is notified on both paths.
            if (!result.IsDone || result.Resp.result != 0)
            {
                CurrentLocation2.SetLocation_byApi(false, null, null);
                callback?.Invoke(gcKey);
                return;
            }

            Api.ClientIp.LocationInfo.Response res = result.Resp;

            // 계산된 국가코드 갱신.
            AccountManager.Instance.SetAPICountryCode(res.country);
            AccountManager.Instance.SetAPICountryCode_FullName(res.country_nm);

            // 계산된 주코드 갱신.
            AccountManager.Instance.SetAPICountryStateCode(res.state);
            AccountManager.Instance.SetAPICountrySubdivisionCode(res.subdivision, res.subdivision_cd);

            // 계산된 주코드, 국가코드로 변경.
            AccountManager.Instance.SetSelectCountryStateCode(res.state);
            AccountManager.Instance.SetSelectCountrySubdivisionCode(res.subdivision);
            AccountManager.Instance.SetSelectCountryCode(res.country);

            // Coordinates are stored after the account updates and right before the callback, so
            // the callback sees both.
            CurrentLocation2.SetLocation_byApi(true, result.Resp.latitude, result.Resp.longitude);
            callback?.Invoke(gcKey);
        }

        /// <summary>
        /// [ FOCompetition ] GPS - Unity Input 방식(Mobile GPS)
        /// </summary>

        void Call_GPSStartMobile(bool showLoadingYn_, long gc_key_ = 0, callbackLoad callback_ = null, int init_wait_secs_ = 20)
        {
            //모바일 플랫폼만 대응
            if (false == App.IsMobile())
            {
                return;
            }
            // The loading indicator is shown only when requested, and each exit of
            // doGPSStartMobile hides it under the same condition.
            if (showLoadingYn_)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, MethodBase.GetCurrentMethod().ReflectedType.Name + "." + MethodBase.GetCurrentMethod().Name, true, 11f);
            }

            if (null != _callCoroutineMobile)
            {
                // A stopped coroutine never reaches its callback or its loading-hide call, so only
                // the newest request reports back.
                StopCoroutine(_callCoroutineMobile);
            }
            _callCoroutineMobile = StartCoroutine(doGPSStartMobile(showLoadingYn_, gc_key_, callback_, init_wait_secs_));
        }

        private IEnumerator doGPSStartMobile(bool showLoadingYn_, long gc_key_, callbackLoad callback_, int init_wait_secs_ = 20)
        {
            // When the user has location turned off, the status becomes gps_denied and the
            // coordinates are left unchanged, because only gps_success copies lastData.
            if (!Input.location.isEnabledByUser)
            {
                CurrentLocation2.SetLocation_byMobile(_e_status.gps_denied, Input.location.lastData);
                callback_?.Invoke(gc_key_);

                if (showLoadingYn_)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, MethodBase.GetCurrentMethod().ReflectedType.Name + "." + MethodBase.GetCurrentMethod().Name, true, 11f);
                }

                yield break;
            }

            if (LocationServiceStatus.Running != Input.location.status)
            {
                // Start is skipped while the service is already initializing, and the wait polls
                // once per second. With the default of 20, it gives up after about 20 seconds if
                // initialization never ends.
                if (LocationServiceStatus.Initializing != Input.location.status)
                    Input.location.Start();

                int maxWait = init_wait_secs_;
                while (LocationServiceStatus.Initializing == Input.location.status && maxWait > 0)
                {
                    yield return Yielders.WaitForSeconds(1);
                    maxWait--;
                }
            }

            // Still initializing after the wait means gps_start_timeout, and Running copies
            // lastData as gps_success. Stopped, Failed or any other status maps to gps_get_failed,
            // and every case calls the callback once.
            switch (Input.location.status)
            {
                case LocationServiceStatus.Initializing:
                    CurrentLocation2.SetLocation_byMobile(_e_status.gps_start_timeout, Input.location.lastData);
                    callback_?.Invoke(gc_key_);
                    break;

                case LocationServiceStatus.Running:
                    CurrentLocation2.SetLocation_byMobile(_e_status.gps_success, Input.location.lastData);
                    callback_?.Invoke(gc_key_);
                    break;
                default:
                case LocationServiceStatus.Stopped:
                    CurrentLocation2.SetLocation_byMobile(_e_status.gps_get_failed, Input.location.lastData);
                    callback_?.Invoke(gc_key_);
                    break;
            }

            if (showLoadingYn_)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, MethodBase.GetCurrentMethod().ReflectedType.Name + "." + MethodBase.GetCurrentMethod().Name, true, 11f);
            }
        } //end of doGPSStartMobile()
        #endregion GPS


        void ShowLodingIndicator(bool is_active)
        {
            FSMonoSingleton<PopupManager>.Instance.ShowLoading(is_active, true, MethodBase.GetCurrentMethod().ReflectedType.Name + "." + MethodBase.GetCurrentMethod().Name, true, 11f);
        }

    }
}
