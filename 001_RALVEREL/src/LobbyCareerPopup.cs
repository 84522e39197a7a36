/*
 * Drives the career popup. A tab index chooses the game type filter, and each tab change resets
 * the scroll and requests the summary for the current club and type. History pages are requested
 * by start index and size through SendUpdate. Responses arrive in ResDataInfo, which drops any
 * packet whose game_ty differs from the current filter, so a late answer for an earlier tab does
 * not overwrite the view. ShowPopup reads the club number from the popup parameters before it
 * issues the first request.
 */
using hs_network;
using UnityEngine;

namespace RALVEREL
{
    public class LobbyCareerPopup : FullPopupMonoBehaviour
    {
        [SerializeReference]
        private LobbyCareerScroll _scroll;
        [SerializeReference]
        private LobbyCareerSticker _sticker;

        protected LobbyCareerPopup() : base(PopupController.PopupType.Profile_Career)
        {
        }

        protected override void Start()
        {
            base.Start();
            
            // Subscribed in Start, so the sticker is bound to the scroll each time the scroll
            // raises Initialized.
            _scroll.Initialized += () => { _sticker.Init(_scroll); };
        }

        /// <summary>
        /// Starts at -1 so that the first OnClickSortDateTab(0) call from ShowPopup gets past the
        /// same-tab check and sends a request.
        /// </summary>
        private int   click_play_sort_button = -1;
        
        private int _clubNo;
        
        private _e_gametype _gameType;

        public override bool ShowPopup()
        {
            RectTransform rect = this.transform.GetComponent<RectTransform>();
            if( rect != null )
                UIUtil.SetOffsets( rect, 0,0,0,0);
            
            _clubNo = _vParam.GetInt("club_no_");
            
            OnClickSortDateTab(0);
            return true;
        }
        
        private void SendMain()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Career_Main_REQ(_clubNo, _gameType);
        }

        public void SendUpdate(int s_idx_, int page_size_)
        {
            // A page size of zero sends nothing.
            if (page_size_ == 0)
                return;
            
            // Each history request carries a new sequential key allocated by DataManager.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Career_Game_History_REQ(_clubNo, _gameType, s_idx_, page_size_, FSMonoSingleton<DataManager>.Instance.alloc_sequential_key());
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            var resMain = pk as lcs_sys.P_Career_Main_RES;
            if (resMain != null)
            {
                if( resMain.game_ty != _gameType)
                    return;
                _scroll.SetMainData(resMain);
            }
            else
            {
                var se = pk as lcs_sys.P_Career_Game_History_RES;
                if (se != null)
                {
                    if( se.game_ty != _gameType)
                        return;
        
                    _scroll.SetDisp(se);
                }
            }
        }

        public void OnClickSortDateTab(int sort_index_)
        {
            if (click_play_sort_button == sort_index_)
                return;
        
            click_play_sort_button = sort_index_;
        
            // Tab mapping: 1 is nlh, 2 is plo, 3 is sho, 4 is sng, 5 is mtt; 0 and any other value
            // mean all.
            if (click_play_sort_button == 1)
            {
                _gameType = _e_gametype.nlh;
            }
            else if (click_play_sort_button == 2)
            {
                _gameType = _e_gametype.plo;
            }
            else if (click_play_sort_button == 3)
            {
                _gameType = _e_gametype.sho;
            }
            else if (click_play_sort_button == 4)
            {
                _gameType = _e_gametype.sng;
            }
            else if (click_play_sort_button == 5)
            {
                _gameType = _e_gametype.mtt;
            }
            else
            {
                _gameType = _e_gametype.all;
            }
            // The scroll is cleared before the request, so rows of the previous type are gone
            // before the new summary arrives.
            _scroll.ResetScroll();
            SendMain();
        }
    }
}
