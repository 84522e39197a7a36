/*
 * Keeps a snapping scroll of club panels in step with the club list in ClubManager, with one
 * trailing panel for creating a club. RefreshAllItems adds or removes panels to match the club
 * count, fills each with its club number and resets the navigation bar. When scrolling ends or a
 * page is requested, the current panel is mapped to a club. A changed club is saved to PlayerPrefs
 * and sent as a lobby start request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DanielLochner.Assets.SimpleScrollSnap;
using TMPro;
using Lofelt.NiceVibrations;
using DG.Tweening;

namespace RALVEREL
{
    public class Home_Club_Scroll : MonoBehaviour
    {
        [SerializeField] GameObject _obj;

        [SerializeField] GameObject _create_club_obj;

        [SerializeField] SimpleScrollSnap _scroll;

        [SerializeField] GGNavigationBar _brand_navi;

        void Awake()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Last club number saved and requested; starting at 0, a first selection whose club_no is
        /// 0 counts as unchanged and sends nothing.
        /// </summary>
        int _selected_club_no = 0;
        void UpdateSelectedClubNo()
        {
            var selected_club_info = LazySingleton<ClubManager>.Instance.GetClubInfo(_scroll.CurrentPanel);
            if(selected_club_info != null)
            {
                // Landing on the same club again sends no second request.
                if(_selected_club_no == selected_club_info.club_no)
                    return;
                _selected_club_no = selected_club_info.club_no;
                PlayerPrefs.SetInt("Opt_Lobby_Club_No", _selected_club_no);
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(selected_club_info.club_no, selected_club_info.union_no, false);
            }
        }

        public void UpdateAllItems()
        {
            // j stops before the last panel, the create panel: with 4 panels, children 0 to 2 are
            // filled and child 3 is left alone.
            for(int i = 0, j = _scroll.NumberOfPanels - 1; i < j; i++)
            {
                Transform t = _scroll.Content.GetChild(i);
                if(null != t)
                {
                    var club_info = LazySingleton<ClubManager>.Instance.GetClubInfo(i);
                    if(club_info != null)
                    {
                        t.GetComponent<Home_Club_Scroll_Item>().SetItemData(club_info.club_no);
                    }
                }
            }
            UpdateSelectedClubNo();
        }

        public void RefreshAllItems()
        {
            // Slot of the create panel; -1 when the scroll is empty.
            int create_index = _scroll.NumberOfPanels - 1;
            bool is_alive_create_btn = (0 < _scroll.NumberOfPanels) ? true : false;

            // With 5 panels and 2 clubs this is 2, and index 2 is removed twice because later
            // panels shift down, leaving clubs at 0 and 1 and the create panel at 2.
            int difference_count = create_index - LazySingleton<ClubManager>.Instance.GetClubCount();
            for(int i = 0; i < difference_count; i ++){
                _scroll.Remove(LazySingleton<ClubManager>.Instance.GetClubCount());
            }

            for(int i = 0, j = LazySingleton<ClubManager>.Instance.GetClubCount(); i < j; i ++)
            {
                // Slots from create_index on have no club panel yet, so one is inserted at i,
                // pushing the create panel right; with an empty scroll every club is added.
                if(create_index <= i){
                    _scroll.Add(_obj,i);
                    Transform t = _scroll.Content.GetChild(i);
                    if(null != t)
                    {
                        var club_info = LazySingleton<ClubManager>.Instance.GetClubInfo(i);
                        if(club_info != null)
                        {
                            t.GetComponent<Home_Club_Scroll_Item>().SetItemData(club_info.club_no);
                        }
                    }
                }
                else{
                    Transform t = _scroll.Content.GetChild(i);
                    if(null != t)
                    {
                        var club_info = LazySingleton<ClubManager>.Instance.GetClubInfo(i);
                        if(club_info != null)
                        {
                            t.GetComponent<Home_Club_Scroll_Item>().SetItemData(club_info.club_no);
                        }
                    }
                }
            }

            // The create panel already sits last unless the scroll started empty.
            if(!is_alive_create_btn){
                _scroll.AddToBack(_create_club_obj);
            }

            _brand_navi.InitDataForClubHome(_scroll.NumberOfPanels, _scroll.CurrentPanel);
        }

        public void OnScrollEnd()
        {
            _brand_navi.SetPosition(_scroll.CurrentPanel);
            UpdateSelectedClubNo();
        }

        List<GameObject> navigator_list = new List<GameObject>();

        public void ScrollToPage(int index)
        {
            _scroll.GoToPanel(index, true);
            UpdateSelectedClubNo();
        }
    }

}
