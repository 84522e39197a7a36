/*
 * Switches a tournament view between a players tab and a tables tab and passes each incoming
 * change packet only to the body that is shown. Init stores the game key, club and tour numbers,
 * and the starting tab. start_view, renewal and the click handlers all go through ConvertTab,
 * which records the tab on the matching TableInfo, toggles the two objects, and then sets up the
 * shown body. Init must come before start_view, because ConvertTab passes the stored numbers to
 * InitScroll. end_view stops both bodies.
 */
using static RALVEREL.lcs_mtt;
using UnityEngine;

namespace RALVEREL
{
    public class SatelliteDetail_PlayersPanel : MonoBehaviour
    {
        [SerializeField]
        private GameObject _players_obj = null;

        [SerializeField]
        private SatelliteDetail_PlayersPanel_PlayersInfo _players_body = null;

        [SerializeField]
        private GameObject _table_obj = null;

        [SerializeField]
        private SatelliteDetail_PlayersPanel_TableInfo _tables_body = null;

        public enum _e_type
        {
            players = 0,
            table
        }

        /// <summary>
        /// Stays -1 until Init assigns a key.
        /// </summary>
        private long _gc_key = -1;
        private int _club_no;
        private int _tour_no;

        private _e_type _type = _e_type.players;

        // 雖蝶 唸薑.
        private void Awake()
        {
            // Both tabs start hidden, so packets that arrive before the first ConvertTab fail the
            // tab checks and are dropped.
            _players_obj.SetActive(false);
            _table_obj.SetActive(false);
        }

        // 儅撩濠 -> Start.
        private void Start()
        {
            return;
        }

        // 艙機 ч撩脹 衛薄и棻.
        private void OnEnable()
        {
            return;
        }

        // 醞雖脹唸.
        private void OnDisable()
        {
            return;
        }

        // ------------------------------------------------------------------------

        public void Draw_P_MTT_Players_Change_INFO(P_MTT_Players_Change_INFO pk_)
        {
            // Packets are ignored while the panel itself is inactive.
            if (false == gameObject.activeSelf)
            {   // 派Щ 紫遺晦 檜瞪爾 霜欽..
                return;
            }

            if (false == _players_obj.activeSelf)
            {   // 寰 璋濠 婦溼溺..
                return;
            }

            _players_body.Draw_P_MTT_Players_Change_INFO(pk_);
        }

        public void Draw_P_MTT_Tables_Detail_Change_INFO(P_MTT_Tables_Detail_Change_INFO pk_)
        {
            if (false == gameObject.activeSelf)
            {   // 派Щ 紫遺晦 檜瞪爾 霜欽..
                return;
            }

            // Both bodies take table detail changes, and the packet goes only to the tab that is
            // shown.
            if (true == _players_obj.activeSelf)
            {
                _players_body.Draw_P_MTT_Tables_Detail_Change_INFO(pk_);
            }
            else if (true == _table_obj.activeSelf)
            {
                _tables_body.Draw_P_MTT_Tables_Detail_Change_INFO(pk_);
            }
        }

        public void Draw_P_MTT_Tables_Change_INFO(P_MTT_Tables_Change_INFO pk_)
        {
            if (false == gameObject.activeSelf)
            {   // 派Щ 紫遺晦 檜瞪爾 霜欽..
                return;
            }

            if (false == _table_obj.activeSelf)
            {   // 擒擠 璋濠 婦溼溺..
                return;
            }

            _tables_body.Draw_P_MTT_Tables_Change_INFO(pk_);
        }

        // 蟾晦 撲薑.
        public void Init(long gc_key_
            , int club_no_
            , int tour_no_
            , _e_type type_ = _e_type.players)
        {
            _gc_key = gc_key_;
            _club_no = club_no_;
            _tour_no = tour_no_;
            _type = type_;
        }

        // ---------------- 饜蛤
        public void start_view()
        {
            ConvertTab(_type);
        }
        public void renewal()
        {
            ConvertTab(_type, true);
        }
        public void end_view()
        {
            // 瞪 爺羶 醞雖!!
            _players_body.end_view();
            _tables_body.end_view();
        }

        private void ConvertTab(_e_type type_, bool renewal_ = false)
        {
            // True selects the players tab, false the tables tab.
            bool flag = (type_ == _e_type.players) ? true : false;
            _type = type_;

            // With no TableInfo for the key, the tab index is not recorded.
            TableInfo table = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (null != table)
            {
                // Stores 0 for players or 1 for tables.
                table._mtt_info_sub_panel_idx = (int)type_;
            }

            // 璋濠
            _players_obj.SetActive(flag);
            // 擒擠
            _table_obj.SetActive(!flag);

            // 渠羶睡攪侩...
            if (renewal_)
            { // 望陪
                // The renewal path refreshes the shown body and re-initializes its scroll; the
                // hidden body is left as it is.
                if (flag)
                {
                    _players_body.renewal();
                    _players_body.InitScroll(_club_no, _tour_no, _gc_key);
                }
                else
                {
                    _tables_body.renewal();
                    _tables_body.InitScroll(_club_no, _tour_no, _gc_key);
                }
            }
            else
            { // 檜翕衛
                // The switching path stops the hidden body before setting up the shown one.
                if (flag)
                {
                    _tables_body.end_view();
                    _players_body.InitScroll(_club_no, _tour_no, _gc_key);
                }
                else
                {
                    _players_body.end_view();
                    _tables_body.InitScroll(_club_no, _tour_no, _gc_key);
                }
            }
        }

        // 醴熱 幗ぷ -> 璋濠
        public void OnClickPlayers()
        {
            // Clicks change _type, so renewal and start_view keep the chosen tab.
            ConvertTab(_e_type.players);
        }

        // 醴熱 幗ぷ -> 擒擠
        public void OnClickTable()
        {
            // Sets _type to table as well as showing the tables tab.
            ConvertTab(_e_type.table);
        }
    }
}
