/*
 * Satellite tab of a detail view, made of a header for the target event and a paged list of
 * upcoming satellites. Requests run under _satellite_upcoming_key; while it is 0, SendUpdate and
 * end_view do nothing. Init, start_view and renewal call _body.InitScroll, which calls back
 * SendUpdate with the list's current view index. SendUpdate ends the old key, takes a new one and
 * asks for a page of _body.GetPageCnt() items. The Start response fills the header, and Update
 * packets go to the list's SetDisp.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs_mtt;

namespace RALVEREL
{
    public class SatelliteDetail_SatellitePanel : MonoBehaviour
    {
        [SerializeField] GameObject _target_event_obj;
        [SerializeField] Text _target_event_title_text;
        [SerializeField] SatelliteDetail_SatellitePanel_List _body;
        [SerializeField] GGLayoutGroupChild _detail_obj;

        int _tour_no = 0;

        lcs_base._s_open_tour_base _target_tour_base = null;
        /// <summary>
        /// Set by Init. When true, the first Start response that carries a target resets the list
        /// scroll.
        /// </summary>
        bool _init_list_start_res = false;

        bool _from_passport = false;
        long _gc_key = 0;

        tour._e_satellite_stage _satellite_stage;

        int _satellite_upcoming_key = 0;
        private void OnEnable()
        {
            
        }

        private void OnDisable()
        {
            // Ends the request session whenever the panel is hidden.
            end_view();

        }

        private void ShowTargetArea(bool show_yn_)
        {
            _target_event_obj.SetActive(show_yn_);

            // Resizes the layout after the target area is shown or hidden.
            StartCoroutine(_detail_obj.VResize());
        }

        private void SetDisp(int total_cnt_, int start_idx_, List<lcs._s_open_tour_info> lists_)
        {
            _body.SetDisp(total_cnt_, start_idx_, lists_);
        }

        public void Draw_P_Satellite_Upcoming_List_Start_RES(P_Satellite_Upcoming_List_Start_RES pk_)
        { 
            if (!gameObject.activeSelf)
                return;

            // The target area is visible only when the response includes a target event, and only
            // the first one is used.
            ShowTargetArea(0 < pk_.target_tour_info.Count);

            if(0 < pk_.target_tour_info.Count)
            {
                _target_event_title_text.text = pk_.target_tour_info[0].name;

                // The colour comes from name_color, with the text's current colour passed as the
                // fallback string.
                _target_event_title_text.color = GlobalFunction.GetColor(pk_.target_tour_info[0].name_color, GlobalFunction.ColorToStr(_target_event_title_text.color));
                _target_tour_base = pk_.target_tour_info[0];

                // The reset happens once: the flag is cleared right after, so later responses
                // leave the scroll alone.
                if (_init_list_start_res)
                    _body.ResetScroll();

                _init_list_start_res = false;
            }
        }

        public void Draw_P_Satellite_Upcoming_List_Update_INFO(P_Satellite_Upcoming_List_Update_INFO pk_)
        {
            if (!gameObject.activeSelf)
                return;

            
            // Page data goes to the list, placed at s_idx within total_cnt slots.
            SetDisp(pk_.total_cnt, pk_.s_idx, pk_.datas);
        }

        /// <summary>
        /// Stores the request parameters; the SendUpdate reached through InitScroll sends nothing
        /// while the key is still 0.
        /// </summary>
        public void Init(int tour_no_, bool init_list_start, tour._e_satellite_stage _satellite_stage_, bool from_passport_, long gc_key_)
        {
            _tour_no = tour_no_;
            _init_list_start_res = init_list_start;
            _satellite_stage = _satellite_stage_;
            _from_passport = from_passport_;
            _gc_key = gc_key_;

            _body.InitScroll();
        }

        public void start_view()
        {
            // Keeps an existing key; the SendUpdate reached through InitScroll ends it and opens a
            // fresh one anyway.
            if (_satellite_upcoming_key == 0)
            {
                _satellite_upcoming_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();


            }

            _body.InitScroll();
        }

        public void renewal()
        {
           
            // Takes a new key, then requests again through InitScroll from the list's current view
            // index.
            _satellite_upcoming_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            _body.InitScroll();
        }

        public void end_view()
        {
            if (_satellite_upcoming_key == 0)
                return;

            // Clearing the key afterwards stops further page requests until start_view or renewal
            // runs.
            LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Satellite_Upcoming_List_End_REQ(_satellite_upcoming_key);
            _satellite_upcoming_key = 0;
        }

        public void SendUpdate(int s_idx_)
        {
            if (_satellite_upcoming_key == 0)
                return;

            // Every page request ends the previous session and takes a fresh key.
            LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Satellite_Upcoming_List_End_REQ(_satellite_upcoming_key);
            _satellite_upcoming_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            // Asks for _body.GetPageCnt() items starting at s_idx_, with the gc key sent as int.
            LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Satellite_Upcoming_List_Start_REQ(_tour_no, (int)_gc_key, s_idx_, _body.GetPageCnt(), _from_passport, _satellite_upcoming_key);

            // For stage 1, the list is cleared right after the request: a zero total empties it
            // and resets the list's view index.
            if(_satellite_stage == tour._e_satellite_stage.stage_1)
            {
                SetDisp(0, 0, new List<lcs._s_open_tour_info>());
            }
        }

        public void OnClickTargetEvent()
        {
            // Takes no action until a Start response has supplied a target event.
            if (_target_tour_base == null)
                return;

            FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(-1, _target_tour_base.tour_no, _target_tour_base.name, _target_tour_base.time_start, _target_tour_base.si_no,
                                                                _target_tour_base.name_color, _target_tour_base.buyin_txt,
                                                                _target_tour_base.satellite_group, _target_tour_base.satellite_stage, false);
        }
    }
}
