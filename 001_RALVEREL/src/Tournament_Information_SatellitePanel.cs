/*
 * A tournament information panel that lists related tournaments one block at a time, either
 * upcoming satellites or multi-day day-1 events. A state-change packet picks which listing applies
 * and sets the labels. If a listing was already requested in the other mode, the packet also
 * closes it and starts again. ResetScroll allocates a view id and requests rows from index 0.
 * After that, the scroll reports its furthest drawn index, and OnChangeLastIndex requests the next
 * block once that index reaches what has already arrived. Update packets of either kind go to
 * ResList, which advances the received index and passes the rows to the scroll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using static RALVEREL.lcs_club;
using Util;
using RALVEREL.tour;

namespace RALVEREL
{
    public class Tournament_Information_SatellitePanel : MonoBehaviour, IHierarchyTourInformation
    {
        [SerializeField]
        protected Tournament_Information_SatelliteScroll _scroll;
        [SerializeField]
        private Text _descText;
        [SerializeField]
        private GameObject _multiDayObj;
        [SerializeField]
        private Text _noDataText;

        /// <summary>
        /// _recvDataIdx advances as pages arrive, so a last visible index at or past it triggers
        /// a request from it.
        /// </summary>
        private int _recvDataIdx = 0;
        /// <summary>
        /// Start index of the last request; -1 means none has been sent since the last reset.
        /// SendListUpdate skips a request that repeats this index.
        /// </summary>
        private int _sendDataIdx = -1;
        /// <summary>
        /// View id sent with every start and end message for the current listing. ResetScroll
        /// replaces it with a fresh key.
        /// </summary>
        private int _viewUid;

        private int _clubNo;
        private int _tourNo;
        private int _unionNo;
        private long _gcKey;
        private _e_si_no _siNo;

        /// <summary>
        /// The panel uses the multi-day listing until a state packet selects the satellite mode.
        /// </summary>
        private bool _isSatellite = false;

        public void OnChangedView(bool show_yn_)
        {
            // Showing the panel restarts the listing from index 0. Hiding it sends nothing.
            if(show_yn_)
            {
                ResetScroll();
            }
        }

        public void Init(long gc_key_, int club_no_, int tour_no_, _e_si_no si_no)
        {
            _clubNo = club_no_;
            _tourNo = tour_no_;
            _gcKey  = gc_key_;
            _siNo   = si_no;

            // The union number comes from ClubManager and is included in every list request.
            _unionNo = LazySingleton<ClubManager>.Instance.get_club_union(_clubNo);
        }

        public void start_view(tour._e_state _state)
        {
        }

        public void end_view()
        {
            // Ends the listing for the current mode under the current view id.
            if(_isSatellite)
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Satellite_Upcoming_End_INFO(_viewUid);
            else
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Multiday_Day1_End_INFO(_viewUid);
        }

        public void renewal()
        {
            ResetScroll();
        }

        public int GetPanelIndex()
        {
            return (int)Tournament_InformationPopup.E_PANEL_TYPE.Satellite;
        }

        protected virtual void Start()
        {
            // Subscribes to the scroll's furthest-index event, which drives the requests for
            // further blocks.
            _scroll.onChangeLastIndex += OnChangeLastIndex;
        }

        void OnChangeLastIndex(int lastIndex)
        {
            // For example, after rows 0–19 arrive, _recvDataIdx is 20. When row 20 or beyond is
            // drawn, the next block is requested from 20, and later reports for the same index are
            // dropped by SendListUpdate.
            if(_recvDataIdx <= lastIndex)
                SendListUpdate(_recvDataIdx);
        }

        public void ResDataInfo(hs_network.pk_encoder pk)
        {
            // Any packet other than the two list updates or a state change is ignored.
            var res1 = pk as lcs_club.P_Club_Satellite_Upcoming_Update_INFO;
            if(res1 == null)
            {
                var res2 = pk as lcs_club.P_Club_Multiday_Day1_Update_INFO;
                if(res2 == null)
                {
                    var res3 = pk as lcs_mtt.P_MTT_State_Change_INFO;
                    if(res3 != null)
                    {
                        RespStateChangeInfo(res3);
                    }
                }
                else
                {
                    ResList(res2);
                }
            }
            else
            {
                ResList(res1);
            }
        }

        private void RespStateChangeInfo(lcs_mtt.P_MTT_State_Change_INFO res)
        {
            // The state packet sets the mode; requests sent before it arrive use the multi-day
            // path, so a listing already started is closed and reloaded when the mode changes.
            bool isSatellite = res.satellite_stage != _e_satellite_stage.none;
            bool reload = isSatellite != _isSatellite && _sendDataIdx != -1;
            if(reload)
                end_view();
            _isSatellite = isSatellite;
            _descText.text = _isSatellite ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_upcoming_mtt") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_day_1s_mtt");
            _noDataText.text = _isSatellite ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_no_sat_mtt") : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_no_day_1s_mtt");
            _multiDayObj.SetActive(!_isSatellite);
            if(reload)
                ResetScroll();
        }

        private void ResList(P_Club_Satellite_Upcoming_Update_INFO res)
        {
            // The received index becomes the end of this block. For example, s_idx 20 with 60 rows
            // gives 80.
            _recvDataIdx = res.s_idx + res.datas.Count;
            var modelList = new List<Tournament_Information_SatelliteScroll.ModelData>();
            foreach(var data in res.datas)
            {
                modelList.Add(new Tournament_Information_SatelliteScroll.ModelData
                {
                    clubNo = _clubNo,
                    data = data,
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, modelList);
        }

        private void ResList(P_Club_Multiday_Day1_Update_INFO res)
        {
            // The multi-day update is handled the same way as the satellite one, with only the
            // packet type differing.
            _recvDataIdx = res.s_idx + res.datas.Count;
            var modelList = new List<Tournament_Information_SatelliteScroll.ModelData>();
            foreach(var data in res.datas)
            {
                modelList.Add(new Tournament_Information_SatelliteScroll.ModelData
                {
                    clubNo = _clubNo,
                    data = data,
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, modelList);
        }

        protected virtual void ResetScroll()
        {
            // Nothing is requested until the scroll's Awake has created Data.
            if(_scroll.Data == null)
            {
                return;
            }

            // Resetting to -1 stops the request from 0 below being dropped as a repeat.
            _sendDataIdx = -1;
            _viewUid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            SendListUpdate(0);
        }

        void SendListUpdate(int startIdx)
        {
            if (_sendDataIdx == startIdx)
            {
                return;
            }

            _sendDataIdx = startIdx;

            // The first request asks for one page of rows and later ones for three pages. For
            // example, with 7 rows per page it asks for 7 rows from index 0, then 21 from each
            // later index.
            if(_isSatellite)
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Satellite_Upcoming_Start_REQ(_clubNo, _unionNo, _tourNo, _sendDataIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _viewUid);
            else
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Multiday_Day1_Start_REQ(_clubNo, _unionNo, _tourNo, _sendDataIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _viewUid);
        }
    }
}
