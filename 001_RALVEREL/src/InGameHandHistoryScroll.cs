/*
 * Builds the in-game hand history list. SetDisp walks every street of a parsed hand, and for each
 * logged act SetDispAct turns the log code into a label, an amount and a row kind. It then takes a
 * row from an object pool and fills it with the acting player's avatar, position and data. Awake
 * must run first, because it creates one pool per row kind for each of five street panels; the row
 * kind's integer value indexes both the prefab array and each pool array. Rows handed out are
 * tracked in a shared list so the next SetDisp can release them before rebuilding, and one frame
 * after each rebuild the content size fitter is marked for layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Localization;
using UnityEngine;
using UnityEngine.Pool;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    /// <summary>
    /// Keeps per-hand state that SetDisp stores and SetDispAct reads: the club number and
    /// tournament flag passed to every chip formatting call, and the game type that changes blind
    /// and button labels.
    /// </summary>
    public class InGameHandHistoryScroll : MonoBehaviour
    {
        /// <summary>
        /// Plain holder for one player's display data in a row: whether it is the local user, the
        /// avatar name, membership, position label and icon, and nickname.
        /// </summary>
        public class InGameHandHistoryData
        {
            public bool IsMine;
            public string Avatar;
            public _e_user_membership Membership;
            public string PositionString;
            public ePosType PositionImage;
            public string NickName;
        }

        /// <summary>
        /// Row kinds. Each value except none is used as an index into _prefabs_obj and into every
        /// panel's pool array, so the prefab array must follow this order exactly. A new kind must
        /// be placed at the index its prefab occupies. none (-1) means the act produces no row and
        /// is never used as an index.
        /// </summary>
        public enum _e_type
        {
            none = -1,
            // empty line action column
            action,
            // empty line allin column
            allin,
            // empty line sb bb column
            blind,
            // 카드 공개 올인 
            card_allin,
            /// <summary>
            /// The PLO, PLO5 and PLO6 variants are chosen from Omaha4/Omaha4HL, Omaha5/Omaha5HL and
            /// Omaha6/Omaha6HL respectively, while Holdem and SixPlusHo use the plain variant.
            /// </summary>
            card_allin_PLO,
            card_allin_PLO5,
            card_show,
            card_show_PLO,
            card_show_PLO5,
            // 보험 선택 
            insurance,
            // 돈 액션
            money_action,
            // 요약 정보 
            summary,
            // 연결 정보 
            connect_info,
            // 타임 뱅크 사용 표시
            timebank,
            /// <summary>
            /// These sit after timebank in the enum, so their prefabs must sit at those later
            /// indexes in _prefabs_obj rather than beside the other PLO prefabs.
            /// </summary>
            card_show_PLO6,
            card_allin_PLO6,
            // 스플래쉬 정보
            splash,
            // 스콥 정보 
            summary_scoop,
            //straddle allin
            straddle_allin,
            //ante
            ante,
        }
        /**
        * @brief 포지션 타입
        */
        public enum ePosType
        {
            /// <summary>
            /// Icon kind for a seat. GetPositionName maps the button and button-and-small-blind
            /// seats to Btn and the blinds to Sb and Bb. Every other named seat, UTG through CO,
            /// maps to Co.
            /// </summary>
            Btn,
            Bb,
            Sb,
            Co,
        }

        /// <summary>
        /// One parent per street panel, indexed by the street's position in DataManager.Streets;
        /// every row created for that street is reparented here.
        /// </summary>
        [SerializeField]
        private GameObject[] _sub_panel_obj;
        /// <summary>
        /// Row prefabs indexed by (int)_e_type. A null slot creates no pool, and acts of that kind
        /// are then skipped in SetDispAct.
        /// </summary>
        [SerializeField]
        private GameObject[] _prefabs_obj;
        /// <summary>
        /// Reset to the top at the start of each SetDisp.
        /// </summary>
        [SerializeField]
        private ScrollRect _scroll;
        /// <summary>
        /// Its RectTransform is marked for layout rebuild one frame after the rows change.
        /// </summary>
        [SerializeField]
        private ContentSizeFitter _fitter;

        /// <summary>
        /// Stays -1 until SetDisp runs; it is passed with _isTour to every chip amount formatting
        /// call.
        /// </summary>
        private int _clubNo = -1;
        /// <summary>
        /// Rows taken from the pools for the current display; SetDisp releases all of them before
        /// building the next one.
        /// </summary>
        private List<IPool> _instant_prefabs = new List<IPool>();
        /// <summary>
        /// Five arrays of pools, one per street panel, each holding one pool per prefab index, with
        /// null where the prefab slot was empty.
        /// </summary>
        private readonly List<ObjectPool<IPool>[]> _itemPools = new List<ObjectPool<IPool>[]>();
        //클럽 토너먼트 여부.
        bool _isTour;
        /// <summary>
        /// Game type of the current hand, copied from the parser; SixPlusHo changes the blind and
        /// button labels.
        /// </summary>
        _e_game _gameType;
        
        /// <summary>
        /// Builds every pool before any SetDisp call. Each pool creates rows lazily on Get. Get
        /// shows a row by restoring scale one and activating it. Release only shrinks the row to
        /// zero scale, so it stays active and parented until SetDisp decides to deactivate it.
        /// </summary>
        void Awake()
        {
            // Five panels are fixed here, so the street index passed to SetDispAct must stay below
            // 5.
            for (int j = 0; j < 5; j++)
            {
                var listPools = new ObjectPool<IPool>[_prefabs_obj.Length];
                _itemPools.Add(listPools);
                for (var i = 0; i < _prefabs_obj.Length; i++)
                {
                    // Copies of the loop variables keep each creation lambda bound to its own
                    // prefab and slot rather than the final loop values.
                    var idx = i;
                    var prefab = _prefabs_obj[i];
                    if (prefab == null) continue;
                    // The created row is told its own pool through listPools[idx]. That slot is
                    // filled just after this constructor returns, which works because creation
                    // only runs later, on the first Get.
                    var pool = new ObjectPool<IPool>(() =>
                        {
                            // The prefab is already a GameObject. GetComponent returns null when
                            // the prefab has no IPool component, and only a found component is
                            // linked to its pool.
                            var item = Instantiate(prefab.gameObject).GetComponent<IPool>();
                            if (item != null)
                            {
                                item.SetPool(listPools[idx]);
                            }

                            return item;
                        }, (item) =>
                        {
                            // Reused rows were shrunk on release, so their scale is restored
                            // before they are shown again.
                            item.transform.localScale = Vector3.one;
                            if (!item.transform.gameObject.activeSelf)
                            {
                                item.transform.gameObject.SetActive(true);
                            }
                        }, (item) =>
                        {
                            // Released rows are hidden by zero scale instead of being deactivated.
                            // SetDisp later deactivates only the ones not handed out again.
                            item.transform.localScale = Vector3.zero;
                        },
                        null, true, 10, 10000);
                    listPools[idx] = pool;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list for one parsed hand. It scrolls to the top and stores the club,
        /// tournament flag and game type that SetDispAct reads. It then releases the previous rows,
        /// creates rows for every act of every street in order, hides leftover rows and schedules a
        /// layout rebuild.
        /// </summary>
        public void SetDisp(bool isTour, int clubNo, HandHistoryCOParser parser)
        {
            // Scrolling to 1 shows the top of the content, so each new hand starts at its first
            // street.
            _scroll.verticalNormalizedPosition = 1f;
            _clubNo = clubNo;
            _isTour = isTour;
            _gameType = parser.GameType;
            // A copy of the previous rows is kept because the tracking list is cleared before the
            // rebuild, but those rows are checked again afterwards.
            IPool[] arrayPool = new IPool[_instant_prefabs.Count];
            for (int i = 0, n = _instant_prefabs.Count; i < n; ++i)
            {
                // Release is called on every row from the last display before any new row is taken
                // from a pool.
                _instant_prefabs[i].Release();
                arrayPool[i] = _instant_prefabs[i];
            }
            _instant_prefabs.Clear();
            // Street index i doubles as the panel index, so panel order follows
            // DataManager.Streets. The boolean that SetDispAct returns is not used here.
            for (int i = 0, n = DataManager.Streets.Length; i < n; ++i)
            {
                HandHistoryActGroup act = parser.ActsDict[DataManager.Streets[i]];
                for (int j = 0, n2 = act.Count; j < n2; ++j)
                {
                    SetDispAct(act, i, j, parser);
                }
            }

            // A previous row that Get handed out again had its scale reset to one, while a row
            // still at zero scale was not reused and is deactivated. For example, if Release
            // returned 4 action rows to a panel's pool and the new hand takes 3 of them, the
            // fourth stays at zero scale and is switched off.
            for (int i = 0, n = arrayPool.Length; i < n; i++)
            {
                if (arrayPool[i].transform.localScale == Vector3.zero)
                {
                    arrayPool[i].transform.gameObject.SetActive(false);
                }
            }

            // The coroutine defers the layout mark by one frame.
            StartCoroutine(OnFitter());
        }

        /// <summary>
        /// Waits one frame so the new rows are in the hierarchy before the fitter's RectTransform
        /// is marked for layout rebuild.
        /// </summary>
        IEnumerator OnFitter()
        {
            yield return null;
            LayoutRebuilder.MarkLayoutForRebuild(_fitter.transform as RectTransform);
        }

        /// <summary>
        /// Fills the icon kind and label for the seat's position and returns true. When the seat
        /// has no user or an unlisted position it returns false without touching either ref value,
        /// so callers keep their defaults of Btn and an empty label.
        /// </summary>
        bool GetPositionName(HandHistoryCOParser parser_, int seat_idx_,ref ePosType ePosType, ref string position_name_)
        {
            var user = parser_.GetUser(seat_idx_);
            if (user == null) return false;
            switch (user.position)
            {
                // 버튼/sb
                case _e_game_log_subcode.seat_pos_btn:
                    // SixPlusHo labels the button seat BTB instead of BTN. The
                    // button-and-small-blind seat below stays BTN in every game.
                    if(_gameType == _e_game.SixPlusHo)
                    {
                        ePosType = ePosType.Btn;
                        position_name_ = "BTB";
                    }
                    else
                    {
                        ePosType = ePosType.Btn;
                        position_name_ = "BTN";
                    }
                    break;
                case _e_game_log_subcode.seat_pos_btn_and_sb:
                    ePosType = ePosType.Btn;
                    position_name_ = "BTN";
                    break;
                case _e_game_log_subcode.seat_pos_sb:
                    ePosType = ePosType.Sb;
                    position_name_ = "SB";
                    break;
                case _e_game_log_subcode.seat_pos_bb:
                    ePosType = ePosType.Bb;
                    position_name_ = "BB";
                    break;
                // All seats after the blinds share the Co icon and differ only by their label
                // text.
                case _e_game_log_subcode.seat_pos_utg:
                    ePosType = ePosType.Co;
                    position_name_ = "UTG";
                    break;
                case _e_game_log_subcode.seat_pos_utg_1:
                    ePosType = ePosType.Co;
                    position_name_ = "UTG+1";
                    break;
                case _e_game_log_subcode.seat_pos_utg_2:
                    ePosType = ePosType.Co;
                    position_name_ = "UTG+2";
                    break;
                case _e_game_log_subcode.seat_pos_mp:
                    ePosType = ePosType.Co;
                    position_name_ = "MP";
                    break;
                case _e_game_log_subcode.seat_pos_mp_2:
                    ePosType = ePosType.Co;
                    position_name_ = "MP+2";
                    break;
                case _e_game_log_subcode.seat_pos_mp_1:
                    ePosType = ePosType.Co;
                    position_name_ = "MP+1";
                    break;
                case _e_game_log_subcode.seat_pos_co:
                    ePosType = ePosType.Co;
                    position_name_ = "CO";
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Creates and fills one row for act itemIdx of the group on panel panelIdx. The first
        /// switch turns the log code into an action label, a money text and a row kind, plus type2
        /// and winPosition for results; an act left at none gets no row. It returns false only for
        /// win entries that must not produce their own row. Every other path, including skipped
        /// acts, returns true.
        /// </summary>
        bool SetDispAct(HandHistoryActGroup actGroup,int panelIdx, int itemIdx, HandHistoryCOParser parser )
        {
            var action_ = actGroup[itemIdx];
            // The local account number decides which rows are marked as the user's own.
            long myUserNo = AccountManager.Instance.GetUserNo();
            var action = string.Empty;
            var money = string.Empty;
            // Defaults kept when GetPositionName cannot resolve the seat.
            var positionImage = ePosType.Btn;
            var positionString = string.Empty;
            // Handed to the summary row: 0 for a win in a non hi-lo game, 1 for a hi-lo win with
            // no matching lo entry, and 2 for a lo entry shown on its own. The scoop case sets 3.
            int type2 = 0;
            // Set only for win entries, from str_4, and -1 when str_4 is blank.
            int winPosition = -1;
            var dispType = _e_type.none;
            // Read once for the insurance branches, which order their two texts by language.
            var language = LocalizationService.Instance.GetLanguageId();

            switch (action_.Pk.logCode)
            {
                case _e_game_log_code.small_blind_info: //sb
                    // In SixPlusHo the small blind entry uses the BTB text, matching the button
                    // name from GetPositionName.
                    if(_gameType == _e_game.SixPlusHo)
                    {
                        action = LocalizationService.Instance.GetTextByKey("label_btb");
                    }
                    else
                    {
                        action = LocalizationService.Instance.GetTextByKey("label_blinds_sb");
                    }
                    
                    // Amounts arrive as text in str_1, are parsed to long and formatted with the
                    // club and tournament context.
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    // A str_3 equal to "1" flags a blind posted all-in, which uses the all-in row
                    // instead of the blind row.
                    if ("1" == action_.Pk.str_3)
                    {
                        dispType = _e_type.allin;
                    }
                    else
                    {
                        dispType = _e_type.blind;
                    }
                    break;
                case _e_game_log_code.big_blind_info: //bb
                    // SixPlusHo gets no big blind row: the kind stays none, so the row is skipped
                    // after the actor lookup.
                    if(_gameType == _e_game.SixPlusHo)
                    {
                        dispType = _e_type.none;
                        break;
                    }
                    action = LocalizationService.Instance.GetTextByKey("label_blinds_bb");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    if ("1" == action_.Pk.str_3)
                    {
                        dispType = _e_type.allin;
                    }
                    else
                    {
                        dispType = _e_type.blind;
                    }
                    break;
                // Button blinds reuse the small blind labels, so outside SixPlusHo they read the
                // same as a small blind.
                case _e_game_log_code.button_blind_info: //button
                    if(_gameType == _e_game.SixPlusHo)
                    {
                        action = LocalizationService.Instance.GetTextByKey("label_btb");
                    }
                    else
                    {
                        action = LocalizationService.Instance.GetTextByKey("label_blinds_sb");
                    }
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    if ("1" == action_.Pk.str_3)
                    {
                        dispType = _e_type.allin;
                    }
                    else
                    {
                        dispType = _e_type.blind;
                    }
                    break;
                case _e_game_log_code.ante_all_info: //ante
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_ante");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.ante;
                    break;
                // Bomb pot antes share the ante row kind and differ only in their label.
                case _e_game_log_code.ante_all_info_bomb_pot: //bomb pot
                    dispType = _e_type.ante;
                    action = LocalizationService.Instance.GetTextByKey("label_hh_all_bp");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    break;

                // Ante all-ins use the all-in row rather than the ante row.
                case _e_game_log_code.ante_allin_info: //ante allin
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_ante_allin");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.allin;
                    break;
                case _e_game_log_code.ante_allin_info_bomb_pot: //bomb pot allin
                    action = LocalizationService.Instance.GetTextByKey("label_hh_bp");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.allin;
                    break;

                case _e_game_log_code.post_blind_info: //post
                    action = LocalizationService.Instance.GetTextByKey("label_hh_post");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    if ("1" == action_.Pk.str_3)
                    {
                        dispType = _e_type.allin;
                    }
                    else
                    {
                        dispType = _e_type.blind;
                    }
                    break;
                case _e_game_log_code.dead_blind_info: //dead
                    action = LocalizationService.Instance.GetTextByKey("label_hh_dead");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    if ("1" == action_.Pk.str_3)
                    {
                        dispType = _e_type.allin;
                    }
                    else
                    {
                        dispType = _e_type.blind;
                    }
                    break;
                case _e_game_log_code.bet_bet_info: //bet
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_bet");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.money_action;
                    break;
                // Calls and returns use the blind kind, whose row is filled the same way as an
                // action row; bets and raises use money_action.
                case _e_game_log_code.bet_call_info: //call
                    action = LocalizationService.Instance.GetTextByKey("btn_action_call");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.blind;
                    break;
                case _e_game_log_code.bet_raise_info: //raise 
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_raise");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.money_action;
                    break;
                case _e_game_log_code.bet_allin_raise_info: //raise allin
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_raise_allin");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.allin;
                    break;
                case _e_game_log_code.bet_allin_info: //bet allin
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_bet_allin");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.allin;
                    break;
                case _e_game_log_code.bet_check_info: //check
                    // Check and fold carry no amount, so money stays empty.
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_chreck");
                    dispType = _e_type.action;
                    break;
                case _e_game_log_code.bet_fold_info: //fold
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_fold");
                    dispType = _e_type.action;
                    break;
                case _e_game_log_code.buy_insurance: //insurance allin
                    // For Spanish the two insurance texts swap columns: the accepted or declined
                    // text becomes the action and the insurance title becomes the amount.
                    if (language == _e_language.spanish)
                    {
                        action = LocalizationService.Instance.GetTextByKey("lable_hh_action_insurance_accepted");
                        money = LocalizationService.Instance.GetTextByKey("label_admin_insurance");
                    }
                    else
                    {
                        action = LocalizationService.Instance.GetTextByKey("label_admin_insurance");
                        money = LocalizationService.Instance.GetTextByKey("lable_hh_action_insurance_accepted");
                    }
                    dispType = _e_type.insurance;
                    break;
                case _e_game_log_code.buy_insurance_cancel: //insurance fold
                    if (language == _e_language.spanish)
                    {
                        action = LocalizationService.Instance.GetTextByKey("lable_hh_action_insurance_declined");
                        money = LocalizationService.Instance.GetTextByKey("label_admin_insurance");
                    }
                    else
                    {
                        action = LocalizationService.Instance.GetTextByKey("label_admin_insurance");
                        money = LocalizationService.Instance.GetTextByKey("lable_hh_action_insurance_declined");
                    }
                    dispType = _e_type.insurance;
                    break;
                // A nonzero str_2 marks mucked cards, and the call returns with no row. For game
                // types outside the listed ones the kind stays none, so no row is shown either.
                case _e_game_log_code.show_card_info: // 카드 쇼
                    // use muck 
                    if (GlobalFunction.ToInt(action_.Pk.str_2) != 0)
                    {
                        return true;
                    }
                    else if (parser.GameType == _e_game.Holdem || parser.GameType == _e_game.SixPlusHo)
                        dispType = _e_type.card_show;
                    else if (parser.GameType == _e_game.Omaha4 || parser.GameType == _e_game.Omaha4HL)
                        dispType = _e_type.card_show_PLO;
                    else if (parser.GameType == _e_game.Omaha5||parser.GameType == _e_game.Omaha5HL)
                        dispType = _e_type.card_show_PLO5;
                    else if (parser.GameType == _e_game.Omaha6||parser.GameType == _e_game.Omaha6HL)
                        dispType = _e_type.card_show_PLO6;
                    break;
                case _e_game_log_code.allin_prob_info: // 올인 확률 
                    type2 = 1;
                    // Holdem and SixPlusHo use card_allin, and the Omaha types pick the PLO, PLO5
                    // or PLO6 variant. Any other game type leaves none.
                    if (parser.GameType == _e_game.Holdem || parser.GameType == _e_game.SixPlusHo)
                        dispType = _e_type.card_allin;
                    else if (parser.GameType == _e_game.Omaha4|| parser.GameType == _e_game.Omaha4HL)
                        dispType = _e_type.card_allin_PLO;
                    else if (parser.GameType == _e_game.Omaha5 || parser.GameType == _e_game.Omaha5HL)
                        dispType = _e_type.card_allin_PLO5;
                    else if (parser.GameType == _e_game.Omaha6 || parser.GameType == _e_game.Omaha6HL)
                        dispType = _e_type.card_allin_PLO6;
                    break;
                case _e_game_log_code.aii_payout_info: // aii 보험 
                    action = LocalizationService.Instance.GetTextByKey("label_admin_insurance");
                    // This payout reads its amount from str_3, unlike the other amounts, which use
                    // str_1.
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_3));
                    dispType = _e_type.insurance;
                    break;
                case _e_game_log_code.win_info: //win 
                    // A win without card text returns false and makes no row.
                    if (string.IsNullOrEmpty(action_.Pk.str_1))
                    {
                        return false;
                    }

                    // Non hi-lo games show a plain summary. In hi-lo games, a win that has a
                    // matching lo entry becomes one scoop row that also reads that lo entry;
                    // otherwise it is a summary with type2 1.
                    if (!ModuleGameType.IsHiLo(parser.GameType))
                    {
                        type2 = 0;
                        dispType = _e_type.summary;
                    }
                    else if (actGroup.ExistWinInfoLo(action_))
                    {
                        type2 = 3;
                        dispType = _e_type.summary_scoop;
                    }
                    else
                    {
                        type2 = 1;
                        dispType = _e_type.summary;
                    }

                    // Example: a str_4 of "2" gives 2, while a blank or whitespace str_4 gives -1.
                    winPosition = string.IsNullOrWhiteSpace(action_.Pk.str_4) ? -1 : GlobalFunction.ToInt(action_.Pk.str_4);
                    break;
                case _e_game_log_code.win_info_lo: //win lo
                    
                    if (string.IsNullOrEmpty(action_.Pk.str_1))
                    {
                        return false;
                    }
                    // A lo win gets its own row only in hi-lo games and only when ExistWinInfo
                    // finds no matching win entry. Otherwise it returns false and leaves the
                    // display to the win entry's branch.
                    if (!ModuleGameType.IsHiLo(parser.GameType))
                    {
                        return false;
                    }

                    if (actGroup.ExistWinInfo(action_))
                    {
                        return false;
                    }

                    type2 = 2;
                    winPosition = string.IsNullOrWhiteSpace(action_.Pk.str_4) ? -1 : GlobalFunction.ToInt(action_.Pk.str_4);
                    dispType = _e_type.summary;
                    
                    break;
                case _e_game_log_code.return_info: //return 
                    action = LocalizationService.Instance.GetTextByKey("label_return");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_1));
                    dispType = _e_type.blind;
                    break;
                case _e_game_log_code.rit_request: //1 T Re-Run request
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_rit");
                    // Subcode twice picks the rit2 text; any other subcode picks rit3.
                    money = _e_game_log_subcode.twice == action_.Pk.subCode_2
                        ? LocalizationService.Instance.GetTextByKey("lable_hh_action_rit2")
                        : LocalizationService.Instance.GetTextByKey("lable_hh_action_rit3");
                    dispType = _e_type.money_action;
                    break;
                case _e_game_log_code.rit_accept://2 T Re-Run accept ?
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_rit_yes");
                    dispType = _e_type.action;
                    break;
                case _e_game_log_code.rit_Decline: // 3 T Re-Run decline ?
                    action = LocalizationService.Instance.GetTextByKey("lable_hh_action_rit_no");
                    dispType = _e_type.action;
                    break;
                case _e_game_log_code.connect_info: //conn
                    // A disconnect inserts str_2 into the label after ParceNewLine, and a
                    // reconnect uses a fixed label. Any other subcode leaves the label empty but
                    // still makes a connect row.
                    if (_e_game_log_subcode.conn_turn_use_disconnect_time == action_.Pk.subCode_2)
                    {
                        action = string.Format(LocalizationService.Instance.GetTextByKey("label_disconnect").ParceNewLine(),
                                                                                        action_.Pk.str_2);
                    }
                    else if (_e_game_log_subcode.conn_turn_reconnect == action_.Pk.subCode_2)
                    {
                        action = LocalizationService.Instance.GetTextByKey("label_recnnect");
                    }
                    dispType = _e_type.connect_info;
                    break;
                case _e_game_log_code.allin_prob_info_double_board:
                    // Double board all-in. The row branch later builds two probability entries for
                    // this log code instead of one.
                    type2 = 2;
                    switch (parser.GameType)
                    {
                        case _e_game.Holdem:
                        case _e_game.SixPlusHo:
                            dispType = _e_type.card_allin;
                            break;
                        case _e_game.Omaha4:
                        case _e_game.Omaha4HL:
                            dispType = _e_type.card_allin_PLO;
                            break;
                        case _e_game.Omaha5:
                        case _e_game.Omaha5HL:
                            dispType = _e_type.card_allin_PLO5;
                            break;
                        case _e_game.Omaha6:
                        case _e_game.Omaha6HL:
                            dispType = _e_type.card_allin_PLO6;
                            break;
                    }
                    break;
                case _e_game_log_code.time_bank_info:
                case _e_game_log_code.straddle_time_bank_info:
                    // str_1 is placed into the seconds label as it stands, with no number parsing.
                    action = string.Format(LocalizationService.Instance.GetTextByKey("label_action_sec1"), action_.Pk.str_1);
                    dispType = _e_type.timebank;
                    break;
                case _e_game_log_code.splash_item_use_info:
                    // subCode_2 holds the thrown item. str_2 is a comma-separated list of target
                    // seat codes, which the splash row branch reads again.
                    type2 = (int)action_.Pk.subCode_2;
                    action = action_.Pk.str_2;
                    dispType = _e_type.splash;
                    break;
                // These log codes are recognised but make no row, because the kind stays none.
                case _e_game_log_code.rit_hand_count_info:
                case _e_game_log_code.rit_confirm_res_decline_info:
                case _e_game_log_code.rit_skip:
                case _e_game_log_code.sitout_info_v1:
                case _e_game_log_code.showdown_win_info:
                    break;
                case _e_game_log_code.straddle_blind_info:
                    // straddle_post gives a normal straddle row using the blind kind; any other
                    // subcode is a no-look all-in with the straddle_allin kind. The amount is read
                    // from str_2 here, not str_1.
                    action = action_.Pk.subCode_2 == _e_game_log_subcode.straddle_post ? LocalizationService.Instance.GetTextByKey("label_straddle") : LocalizationService.Instance.GetTextByKey("label_no_look_allin");
                    money = GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_2));
                    dispType = action_.Pk.subCode_2 == _e_game_log_subcode.straddle_post ? _e_type.blind : _e_type.straddle_allin;
                    break;
                default:
                    break;
            }

            bool my = false;
            // Converts the actor seat code, where -1 means the act has no seat. A seat code that
            // resolves to no user ends the call with no row.
            var actionUserNo = parser.Convert_To_Seat_Sub_Code(action_.Pk.subCode_1);
            HandHistoryCOParser._s_user user = null;
            if (-1 != actionUserNo)
            {
                user = parser.GetUser(actionUserNo);
                if (user == null)
                {
                    return true;
                }
                // The row is marked as the local user's when the seat's user number equals the
                // account's.
                my = user.seat_info.GetUserInfo().GetUserNo() == myUserNo;
                GetPositionName(parser, actionUserNo, ref positionImage, ref positionString);
            }

            // Kind none and a missing pool both end the call with true and no row. The actor
            // lookup above still runs first.
            if (dispType == _e_type.none)
            {
                return true;
            }

            // A null pool means the prefab slot for this kind was empty in Awake.
            if (_itemPools[panelIdx][(int) dispType] == null)
            {
                return true;
            }

            // Get restores scale and activation; the row is then moved under this street's panel.
            IPool item = _itemPools[panelIdx][(int)dispType].Get();
            if (item != null)
            {
                Transform tr = item.transform;
                // SetParent keeps the world position, so local scale and position are reset right
                // after to put the row at the panel origin at unit scale.
                tr.SetParent(_sub_panel_obj[panelIdx].transform);
                tr.localScale = Vector3.one;
                tr.localPosition = Vector3.zero;
                // Appending as the last child keeps rows in the order acts are processed: streets
                // first, then acts within each street.
                tr.SetAsLastSibling();
                // Tracked so the next SetDisp releases it, even if the filling below finds no
                // matching component.
                _instant_prefabs.Add(item);

                // Each branch looks up the component its prefab carries; if it is absent, the row
                // stays tracked but unfilled. Every branch except ante first shows the actor's
                // avatar, membership, nickname and position.
                switch (dispType)
                {
                    case _e_type.action:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemAction>())
                        {
                            InGameHandHistoryItemAction hhItem = tr.GetComponent<InGameHandHistoryItemAction>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(),user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            hhItem.SetItem(my, action, money);
                        }
                    }
                        break;
                    case _e_type.allin:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemAllin>())
                        {
                            InGameHandHistoryItemAllin hhItem = tr.GetComponent<InGameHandHistoryItemAllin>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            hhItem.SetItem(my, action, money);
                        }
                    }
                        break;
                    case _e_type.blind:
                    // Straddle all-in rows are filled exactly like blind rows, through the action
                    // component.
                    case _e_type.straddle_allin:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemAction>())
                        {
                            InGameHandHistoryItemAction hhItem = tr.GetComponent<InGameHandHistoryItemAction>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            hhItem.SetItem(my, action, money);
                        }
                    }
                        break;
                    case _e_type.card_allin:
                    case _e_type.card_allin_PLO:
                    case _e_type.card_allin_PLO5:
                    case _e_type.card_allin_PLO6:
                        {
                            InGameHandHistoryItemCardAllin hhItem =
                                tr.GetComponent<InGameHandHistoryItemCardAllin>();
                            // When IsAssigned reports false, the row stays as it came from the
                            // pool, without player data.
                            if (!hhItem.IsAssigned()) break; 
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(),
                                user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);

                            var acts = new List<Pair<string, int>>();
                            // Double board: the first entry's flag comes from subCode_2 and the
                            // second's from str_3, each 0 for tie, 1 for favourite and -1
                            // otherwise. The two probabilities come from str_1 and str_2.
                            if (action_.Pk.logCode == _e_game_log_code.allin_prob_info_double_board)
                            {
                                var first = action_.Pk.subCode_2 == _e_game_log_subcode.win_prob_Tie ? 0 : action_.Pk.subCode_2 == _e_game_log_subcode.win_prob_Favorite ? 1 : -1;
                                // The second flag compares text: it is 0 when str_3 occurs inside
                                // the name of win_prob_Tie and 1 when it occurs inside the name of
                                // win_prob_Favorite.
                                var second = _e_game_log_subcode.win_prob_Tie.ToString().Contains(action_.Pk.str_3)
                                    ? 0
                                    : _e_game_log_subcode.win_prob_Favorite.ToString().Contains(action_.Pk.str_3)
                                        ? 1
                                        : -1;

                                // Each probability string is parsed to int and narrowed to ushort
                                // before DisplayPercent formats it.
                                acts.Add(new Pair<string, int>(GlobalFunction.DisplayPercent((ushort)GlobalFunction.ToInt(action_.Pk.str_1)), first));
                                acts.Add(new Pair<string, int>(GlobalFunction.DisplayPercent((ushort)GlobalFunction.ToInt(action_.Pk.str_2)), second));
                                hhItem.SetItem(my, user.holeCards, acts, true);
                            }
                            else
                            {
                                // Single board: one entry whose flag is str_2 parsed as an int.
                                acts.Add(new Pair<string, int>(GlobalFunction.DisplayPercent((ushort)GlobalFunction.ToInt(action_.Pk.str_1)), GlobalFunction.ToInt(action_.Pk.str_2)));
                                hhItem.SetItem(my, user.holeCards, acts, false);
                            }
                        }
                        break;
                    case _e_type.card_show:
                    case _e_type.card_show_PLO:
                    case _e_type.card_show_PLO5:
                    case _e_type.card_show_PLO6:
                        {
                            // Shows the actor's hole cards as stored in the parser's user record.
                            InGameHandHistoryItemCardShow hhItem = tr.GetComponent<InGameHandHistoryItemCardShow>();
                            if (null != hhItem)
                            {
                                hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                                hhItem.SetItem(my, user.holeCards);
                            }
                        }
                        break;
                    case _e_type.insurance:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemAction>())
                        {
                            InGameHandHistoryItemAction hhItem = tr.GetComponent<InGameHandHistoryItemAction>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            hhItem.SetItem(my, action, money);
                        }
                    }
                        break;
                    case _e_type.money_action:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemAction>())
                        {
                            InGameHandHistoryItemAction hhItem = tr.GetComponent<InGameHandHistoryItemAction>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            hhItem.SetItem(my, action, money);
                        }
                    }
                        break;
                    case _e_type.summary:
                    {
                        List<ushort> cards = new List<ushort>();
                        List<bool> handCardIndexes = new List<bool>();
                        bool useHoleCard = false;
                        // A summary needs exactly five cards from str_1 and five hand indexes from
                        // str_2; any other count leaves the row unfilled.
                        cards = ModuleCard.ParseHHCards(action_.Pk.str_1);
                        List<int> handIndexes = ModuleCard.ParseHHHandIndex(action_.Pk.str_2);
                        if (5 != cards.Count || 5 != handIndexes.Count)
                        {
                            break;
                        }

                        // An index below 2 marks a card as coming from the hole cards. Example:
                        // indexes 0, 3, 4, 5, 6 give true, false, false, false, false and set
                        // useHoleCard, while indexes 2 to 6 give all false and useHoleCard stays
                        // false.
                        int cardLineCount = 2;
                        foreach (int cardIndex in handIndexes)
                        {
                            handCardIndexes.Add(cardIndex < cardLineCount);
                            if (cardIndex < cardLineCount)
                            {
                                useHoleCard = true;
                            }
                        }

                        if (null != tr.GetComponent<InGameHandHistoryItemSummary>())
                        {
                            InGameHandHistoryItemSummary hhItem = tr.GetComponent<InGameHandHistoryItemSummary>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            // The win amount comes from str_3. type2, winPosition and the parser's
                            // DoubleBoard flag are passed through for the row to use.
                            hhItem.SetItem(my, GlobalFunction.DisplayGameChip(_isTour, _clubNo, GlobalFunction.ToLong(action_.Pk.str_3)),
                                type2, winPosition, cards, handCardIndexes,useHoleCard, parser.DoubleBoard);
                        }
                    }
                        break;
                    case _e_type.summary_scoop:
                    {
                        // Builds the first side from this entry and the second from the matching
                        // entry returned by GetWinInfoLo, each parsed the same way as a summary.
                        InGameHandHistoryItemSummaryScoop.SummaryInfo summaryInfo =
                            new InGameHandHistoryItemSummaryScoop.SummaryInfo();
                        summaryInfo.HandCardIndexes = new List<bool>();
                        summaryInfo.Cards = ModuleCard.ParseHHCards(action_.Pk.str_1);
                        summaryInfo.Money = GlobalFunction.DisplayGameChip(_isTour, _clubNo,
                            GlobalFunction.ToLong(action_.Pk.str_3));
                        summaryInfo.UseHoleCard = false;
                        List<int> handIndexes = ModuleCard.ParseHHHandIndex(action_.Pk.str_2);
                        // Unlike the summary branch, a bad count does not skip the row: the cards
                        // and money are still sent, with no hand flags and UseHoleCard false.
                        if (5 == summaryInfo.Cards.Count && 5 == handIndexes.Count)
                        {
                            int cardLineCount = 2;
                            foreach (int cardIndex in handIndexes)
                            {
                                summaryInfo.HandCardIndexes.Add(cardIndex < cardLineCount);
                                if (cardIndex < cardLineCount)
                                {
                                    summaryInfo.UseHoleCard = true;
                                }
                            }
                        }

                        HandHistoryAct act = actGroup.GetWinInfoLo(action_);
                        InGameHandHistoryItemSummaryScoop.SummaryInfo summaryInfo2 =
                            new InGameHandHistoryItemSummaryScoop.SummaryInfo();
                        summaryInfo2.HandCardIndexes = new List<bool>();
                        summaryInfo2.Cards = ModuleCard.ParseHHCards(act.Pk.str_1);
                        summaryInfo2.Money = GlobalFunction.DisplayGameChip(_isTour, _clubNo,
                            GlobalFunction.ToLong(act.Pk.str_3));
                        summaryInfo2.UseHoleCard = false;
                        handIndexes = ModuleCard.ParseHHHandIndex(act.Pk.str_2);
                        if (5 == summaryInfo2.Cards.Count && 5 == handIndexes.Count)
                        {
                            int cardLineCount = 2;
                            foreach (int cardIndex in handIndexes)
                            {
                                summaryInfo2.HandCardIndexes.Add(cardIndex < cardLineCount);
                                if (cardIndex < cardLineCount)
                                {
                                    summaryInfo2.UseHoleCard = true;
                                }
                            }
                        }

                        if (null != tr.GetComponent<InGameHandHistoryItemSummaryScoop>())
                        {
                            InGameHandHistoryItemSummaryScoop hhItem =
                                tr.GetComponent<InGameHandHistoryItemSummaryScoop>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            hhItem.SetItem(my, summaryInfo, summaryInfo2);
                        }
                    }
                        break;
                    case _e_type.connect_info:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemDisconnect>())
                        {
                            InGameHandHistoryItemDisconnect hhItem =
                                tr.GetComponent<InGameHandHistoryItemDisconnect>();
                            // The disconnect flag repeats the subcode test used for the label in
                            // the first switch.
                            bool disconnect = _e_game_log_subcode.conn_turn_use_disconnect_time ==
                                              action_.Pk.subCode_2;
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            hhItem.SetItem(my, action, disconnect);
                        }
                    }
                        break;
                    case _e_type.timebank:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemTimeBank>())
                        {
                            InGameHandHistoryItemTimeBank hhItem =
                                tr.GetComponent<InGameHandHistoryItemTimeBank>();
                            hhItem.ShowInfo(user.seat_info.GetUserInfo().GetAvatarImageName(), user.seat_info.GetUserInfo().GetMemberShip(), user.seat_info.GetUserInfo().GetNickName(), positionImage, positionString);
                            // action already holds the formatted seconds text.
                            hhItem.SetItem(my, action);
                        }
                    }
                        break;
                    case _e_type.splash:
                    {
                        if (null != tr.GetComponent<InGameHandHistoryItemSplashGroup>())
                        {
                            InGameHandHistoryItemSplashGroup hhItem = tr.GetComponent<InGameHandHistoryItemSplashGroup>();
                            List<InGameHandHistoryItemSplashGroup.Data> dataList = new List<InGameHandHistoryItemSplashGroup.Data>();
                            // Targets are the seat codes listed in str_2.
                            var msgArr = action_.Pk.str_2.Split(",");
                            if (msgArr.Length > 0)
                            {
                                int itemID = -1;
                                // Only four splash items are mapped; any other subcode leaves
                                // itemID at -1, and no entries are added.
                                switch (action_.Pk.subCode_2)
                                {
                                    case _e_game_log_subcode.splash_item_bucket:
                                        itemID = 0;
                                        break;
                                    case _e_game_log_subcode.splash_item_egg:
                                        itemID = 1;
                                        break;
                                    case _e_game_log_subcode.splash_item_cigar:
                                        itemID = 2;
                                        break;
                                    case _e_game_log_subcode.splash_item_punch:
                                        itemID = 3;
                                        break;
                                }

                                if (itemID != -1)
                                {
                                    // The first entry is the thrower, with IsThrow true. Each
                                    // target that resolves to a user follows with IsThrow false
                                    // and its own position and local-user flag.
                                    dataList.Add(new InGameHandHistoryItemSplashGroup.Data()
                                    {
                                        IsMine = my,
                                        Avatar = user.seat_info.GetUserInfo().GetAvatarImageName(),
                                        PositionImage = positionImage,
                                        PositionString = positionString,
                                        NickName = user.seat_info.GetUserInfo().GetNickName(),
                                        IsThrow = true,
                                        ItemId = itemID
                                    });
                                    foreach (string useSeatId in msgArr)
                                    {
                                        // Each listed seat code is converted the same way as the
                                        // actor's.
                                        int actionUserNo2 = parser.Convert_To_Seat_Sub_Code(useSeatId);
                                        if (-1 != actionUserNo)
                                        {
                                            HandHistoryCOParser._s_user user2 =
                                                parser.GetUser(actionUserNo2);
                                            if (user2 != null)
                                            {
                                                bool toMe = user2.seat_info.GetUserInfo().GetUserNo() ==
                                                            AccountManager.Instance.GetUserNo();

                                                ePosType positionImage2 = ePosType.Btn;
                                                string positionString2 = string.Empty;
                                                // Targets use their own position lookup, keeping Btn
                                                // and an empty label when it fails.
                                                GetPositionName(parser, actionUserNo2, ref positionImage2, ref positionString2);
                                                dataList.Add(new InGameHandHistoryItemSplashGroup.Data()
                                                {
                                                    IsMine = toMe,
                                                    Avatar = user2.seat_info.GetUserInfo().GetAvatarImageName(),
                                                    Membership = user2.seat_info.GetUserInfo().GetMemberShip(),
                                                    PositionImage = positionImage2,
                                                    PositionString = positionString2,
                                                    NickName = user2.seat_info.GetUserInfo().GetNickName(),
                                                    IsThrow = false,
                                                    ItemId = itemID
                                                });
                                            }
                                        }
                                    }
                                }
                            }

                            // With no target entry beside the thrower, the list is emptied, so the
                            // group is shown with no items.
                            if (dataList.Count < 2)
                            {
                                dataList.Clear();
                            }

                            hhItem.ShowItems(dataList);
                        }
                    }
                        break;
                    case _e_type.ante:
                        if (null != tr.GetComponent<InGameHandHistoryItemAnte>())
                        {
                            InGameHandHistoryItemAnte hhItem = tr.GetComponent<InGameHandHistoryItemAnte>();
                            // Ante rows show only the label and amount, without player details.
                            hhItem.SetItem(action, money);
                        }

                        break;
                }
            }

            return true;
        }
    }
}
