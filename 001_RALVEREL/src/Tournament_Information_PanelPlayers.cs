/*
 * Switches a tournament information panel between a players list and a tables list, and routes
 * incoming tournament packets to whichever of the two is shown. Init stores the keys. start_view
 * and renewal then call ConvertTab, which toggles the two bodies and their tab images, records the
 * chosen tab on the table info found by the gc key, and starts the chosen body's scroll.
 * ResDataInfo dispatches state changes, players-start responses and players-change updates. The
 * big blind from player updates is cached and passed into later table-change draws.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.EventSystems;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using Com.TheFallenGames.OSA.Util.Animations;

namespace RALVEREL
{
    public class Tournament_Information_PanelPlayers : MonoBehaviour, IHierarchyTourInformation
    {
        /// <summary>
        /// Hidden, along with a top offset of 40 on _rtPlayersInfo, only when Init receives an Sng
        /// game type.
        /// </summary>
        [SerializeField] private GameObject _goFilter;
        [SerializeField] private RectTransform _rtPlayersInfo;
        
        [Header("Player")]
        [SerializeField] GameObject _categoryObj;
        [SerializeField] GameObject _categoryBountyObj;
        [SerializeField] GameObject _players_obj;
        [SerializeField] Tournament_Information_PanelPlayers_BodyPlayers _players_body;
        [Header("Table")]
        [SerializeField] GameObject _table_obj;
        [SerializeField] Tournament_Information_PanelPlayers_BodyTables _tables_body;
        /// <summary>
        /// Each image array has two elements. Index 1 is shown while its own tab is active and
        /// index 0 while the other tab is active.
        /// </summary>
        [SerializeField] GameObject[] _player_imgs;
        [SerializeField] GameObject[] _table_imgs;
        
        int _club_no = 0;
        int _tour_no = 0;
        /// <summary>
        /// Big blind cached from the latest players-change packet. It stays 0 until the first one
        /// arrives, and is forwarded to the tables body on table changes.
        /// </summary>
        int _bb = 0;
        
        _e_si_no _si_no = _e_si_no.none;
        
        _e_type _type = _e_type.players;
        long _gc_key = -1;
        RALVEREL.tour._e_state _state = RALVEREL.tour._e_state.none;
        RALVEREL.tour._e_satellite_stage _satelliteStage = RALVEREL.tour._e_satellite_stage.none;
        RALVEREL.tour._e_multiday_step _multiDayStep = RALVEREL.tour._e_multiday_step.none;
        
        /// <summary>
        /// Both bodies start hidden, so nothing shows until the first ConvertTab picks one.
        /// </summary>
        void Awake()
        {
            _players_obj.SetActive( false );
            _table_obj.SetActive( false );
        }

        /// <summary>
        /// Table changes are drawn only while the panel and the table body are active, using
        /// whatever big blind was last cached.
        /// </summary>
        public void Draw_P_MTT_Tables_Change_INFO(lcs_mtt.P_MTT_Tables_Change_INFO pk_)
        {
            if( !gameObject.activeSelf )
                return;

            if( !_table_obj.activeSelf )
                return;
            
            _tables_body.Draw_P_MTT_Tables_Change_INFO( pk_, _bb );
        }
        
        /// <summary>
        /// A detail change goes to exactly one body. The players body wins if it is active;
        /// otherwise the table body gets it.
        /// </summary>
        public void Draw_P_MTT_Tables_Detail_Change_INFO( lcs_mtt.P_MTT_Tables_Detail_Change_INFO pk_ )
        {
            if( !gameObject.activeSelf )
                return;
            
            if( _players_obj.activeSelf == true )
            {
                _players_body.Draw_P_MTT_Tables_Detail_Change_INFO( pk_ );
                return;
            }
            if( _table_obj.activeSelf == true )
            {
                _tables_body.Draw_P_MTT_Tables_Detail_Change_INFO( pk_ );
                return;
            }
        }
        
        /// <summary>
        /// The tab is reset to players here, so the next start_view always opens the players tab.
        /// For non-Sng types the filter and offset are left as they already are.
        /// </summary>
        public void Init( long gc_key_, int club_no_, int tour_no_, _e_si_no si_no )
        {
            _gc_key = gc_key_;
            _club_no = club_no_;
            _tour_no = tour_no_;
            _type = _e_type.players;
            _si_no = si_no;
            
            if( ModuleGameType.IsSng(si_no) )
            {
                _goFilter.SetActive(false);
                _rtPlayersInfo.SetOffsetTop(40);
            }
        }
        
        public void start_view( RALVEREL.tour._e_state state )
        {
            _state = state;
            
            ConvertTab( _type );
        }
        
        public void end_view()
        {
            _players_body.end_view();
            _tables_body.end_view();
        }
        
        /// <summary>
        /// Rebuilds the currently active tab through ConvertTab's renewal path, which restarts that
        /// body with a fresh request key.
        /// </summary>
        public void renewal()
        {
            ConvertTab( _type, true );
        }
        
        public enum _e_type
        {
            players,
            table
        }

        /// <summary>
        /// Fixed position of this panel among the tournament information panels.
        /// </summary>
        public int GetPanelIndex()
        {
            return 1;
        }

        /// <summary>
        /// The packet is matched by type cast, in order. Packets of any other type are ignored.
        /// </summary>
        public void ResDataInfo(hs_network.pk_encoder pk)
        {
            lcs_mtt.P_MTT_State_Change_INFO pk_chaneState = pk as lcs_mtt.P_MTT_State_Change_INFO;
            if(pk_chaneState != null)
            {
                RespStateChangeInfo(pk_chaneState);
                return;
            }

            lcs_mtt.P_MTT_Players_Start_RES pk_playerStart = pk as lcs_mtt.P_MTT_Players_Start_RES;
            if (pk_playerStart != null)
            {
                RespPlayersStart(pk_playerStart);
                return;
            }

            lcs_mtt.P_MTT_Players_Change_INFO pk_playersChangeInfo = pk as lcs_mtt.P_MTT_Players_Change_INFO;
            if (pk_playersChangeInfo != null)
            {
                RespPlayersChangeInfo(pk_playersChangeInfo );

                return;
            }
        }
        
        void RespPlayersStart(lcs_mtt.P_MTT_Players_Start_RES pk_)
        {
            _categoryObj.SetActive(true);
            // The bounty column header is shown only when bounty_ty is nonzero. Both bodies get
            // the type so their rows can match it.
            _categoryBountyObj.SetActive(pk_.bounty_ty != 0);

            _players_body.SetBountyType(pk_.bounty_ty);
            _tables_body.SetBountyType(pk_.bounty_ty);

        }

        void RespPlayersChangeInfo(lcs_mtt.P_MTT_Players_Change_INFO pk_)
        {
            // The big blind is stored before the visibility checks, and later goes to the
            // tables body.
            _bb = pk_.curr_blind_bb;

            if( !gameObject.activeSelf )
                return;
            
            if( !_players_obj.activeSelf )
                return;

            _players_body.Draw_P_MTT_Players_Change_INFO( pk_ );
        }
        
        /// <summary>
        /// The tables body receives only the state, while the players body also gets the satellite
        /// stage and multi-day step.
        /// </summary>
        private void RespStateChangeInfo(lcs_mtt.P_MTT_State_Change_INFO res)
        {
            _state = res.state;
            _satelliteStage = res.satellite_stage;
            _multiDayStep = res.multiday_step;

            _tables_body.SetState(_state);
            _players_body.SetState(_state,_satelliteStage,_multiDayStep);
        }
        
        void ConvertTab( _e_type type_, bool renewal_ = false )
        {
            // enable is 0 for players and 1 for table. For example, OnClickTable gives 1, which
            // hides _players_obj, shows _table_obj, and shows _player_imgs[0] and _table_imgs[1].
            var enable = (_e_type.players == type_) ? 0 : 1;
            _type = type_;
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableInfo != null)
                tableInfo._mtt_info_sub_panel_idx = (int)type_;
                
            _players_obj.SetActive( enable == 0 );
            _table_obj.SetActive( enable != 0 );
            
            
            _player_imgs[ 0 ].SetActive( enable == 1 ) ;
            _player_imgs[ 1 ].SetActive( enable == 0 );
            _table_imgs[ 0 ].SetActive( enable == 0 );
            _table_imgs[ 1 ].SetActive( enable == 1 );
            
            // renewal() on the players body clears its started flag before InitScroll runs.
            // Without it, InitScroll would return early because the view was already started.
            if( renewal_ == true )
            {
                if( enable == 0 )
                {
                    _players_body.renewal();

                    _players_body.InitScroll( _club_no, _tour_no, _gc_key, _si_no, _state );
                }
                else
                {
                    _tables_body.renewal();

                    _tables_body.InitScroll( _club_no, _tour_no, _gc_key, _state );
                }
                return;
            }
            
            // On a normal switch, the hidden body's view is ended before the shown body starts, so
            // only one body keeps a server subscription open.
            if( enable == 0 )
            {
                _tables_body.end_view(); // 테이블 end_view 호출 시 스크롤 위치 초기화 방지
                
                _players_body.InitScroll( _club_no, _tour_no, _gc_key, _si_no, _state );
            }
            else
            {
                _players_body.end_view(); // 참여자 end_view 호출 시 스크롤 위치 초기화 방지
                
                _tables_body.InitScroll( _club_no, _tour_no, _gc_key, _state );
            }
        }
        
        public void OnClickPlayers()
        {   
            ConvertTab( _e_type.players );
        }

        public void OnClickTable()
        {
            ConvertTab( _e_type.table );
        }

        /// <summary>
        /// Only the players body reacts to show or hide changes; the tables body is not notified.
        /// </summary>
        void IHierarchyTourInformation.OnChangedView( bool show_yn_ )
        {
            _players_body.OnChangedView( show_yn_ );
        }
    }
}
