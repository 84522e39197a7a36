/*
 * Displays one community-card board. It shows cards at path anchors, animates dealing and two-step
 * flips, highlights winning cards, runs the river squeeze and spawns rabbit-hunt overlays.
 * Initialize must run first, because it caches the prefab set, the table info and the card
 * category. For the squeeze, StartSqueeze stores the packet and always shows the board river
 * squeeze, and it opens the player popup only for the squeezing player. FlipEnd reports the end to
 * the server, closes the popup after a second and opens the board card. FlipEnd_Board clears the
 * async flag that EndSqueeze set. InitSqueezeData resets all squeeze state on Refresh and
 * ClearStageEnd.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using AltaLor;

namespace RALVEREL
{
    public class Board : UIMonoBehaviour
    {
        [SerializeField] private int _index = default;
        [SerializeField] private Transform[] _paths = default;
        [SerializeField] private CommunityCard[] _cards = default;

        [SerializeField] private AltaLor.GGSqueeze _squeeze = default;
        [SerializeField] private AltaLor.GGSqueeze _squeeze_board_river = default;

        private GamePrefab _gamePrefab;
        private CardDefine.Category _cardCategory = CardDefine.Category.Basic;

        private TableInfo _tableInfo = null;
        private bool _isFlipEnd = false;    // 내 squeeze flip 완료 여부.
        private bool _isBoardFlipEnd = false;   // 뒤집힌 squeeze flip 완료 여부.
        /// <summary>
        /// Handle of the running Do_FlipEnd, kept so it can be stopped before a restart or during a
        /// reset.
        /// </summary>
        private Coroutine _squeezeCoroutine = null;
        /// <summary>
        /// Non-null from StartSqueeze until the next InitSqueezeData; EndSqueeze and the coroutines
        /// read its timer.
        /// </summary>
        private gcs_co.P_Card_Squeeze_Start_CMD _squeezePk = null;
        /// <summary>
        /// Overlays instantiated by RabbitHuntSet; ClearStageEnd destroys them and empties the
        /// list.
        /// </summary>
        private List<RabbitHunt> _rabbitHuntObjs = new List<RabbitHunt>();

        public int Index { get { return _index; } }
        public CommunityCard[] Cards { get { return _cards; } }

        public bool ExistSqueezeCmd() { return null != _squeezePk; }

        private void Awake()
        {
            // The board river squeeze stays hidden until StartSqueeze shows it.
            _squeeze_board_river.gameObject.SetActive(false);
        }

        public void Initialize(GameTable gameTable)
        {
            _gamePrefab = gameTable.GetGamePrefab();
            _tableInfo = gameTable.GetTableInfo();

            _cardCategory = CardDefine.ToCategory(_tableInfo.GetGame());
        }

        public bool IsOpenSqueezePopup()
        {
            return _squeeze.gameObject.activeSelf;
        }

        /// <summary>
        /// Positions in cardPoses count the hold cards first, so board card i matches position i +
        /// holdCardCount; for example, with 4 hold cards, position 6 highlights board card 2.
        /// </summary>
        public void DoHighlight(int holdCardCount, List<byte> cardPoses)
        {
            bool isHilight = false;

            int length = _cards.Length;
            for (int i = 0; i < length; ++i)
            {
                isHilight = false;
                foreach (byte pos in cardPoses)
                {
                    if (pos == i + holdCardCount)
                    {
                        isHilight = true;
                    }
                }

                _cards[i].DoHighlight(isHilight);
            }
        }

        public void DeselectAll()
        {
            int length = _cards.Length;
            for (int i = 0; i < length; ++i)
            {
                _cards[i].DoHighlight(false);
            }
        }

        public void Clear()
        {

        }

        public void Refresh(bool forDisplay = false)
        {   /* squeeze refresh. */
            InitSqueezeData();

            _cardCategory = CardDefine.ToCategory(_tableInfo.GetGame());
        }

        public void RefreshByTabChange(bool next_yn_)
        {
            _squeeze.RefreshByTabChange(next_yn_);
        }

        /// <summary>
        /// Tweens are killed without completing, so the rotation is reset by hand to stop a card
        /// from staying mid-flip.
        /// </summary>
        public void ClearAllAni()
        {
            foreach (var card in _cards)
            {
                Component card_comp = card;
                card_comp.transform.DOKill(false);
                card_comp.transform.localEulerAngles = Vector3.zero;
            }
        }

        public void ClearStageEnd()
        {
            InitSqueezeData();

            // Entries whose object is already gone are skipped before the list is cleared.
            for (int i = _rabbitHuntObjs.Count - 1; i >= 0; --i)
            {
                if (null != _rabbitHuntObjs[i])
                    DestroyImmediate(_rabbitHuntObjs[i].gameObject);
            }
            _rabbitHuntObjs.Clear();

            foreach (var card in _cards)
            {
                card.ClearStageEnd();
            }
        }

        /// <summary>
        /// Every slot is hidden first, then only the first cards.Count slots are shown; for
        /// example, 3 cards on 5 slots show the flop only, and a null list leaves all slots hidden.
        /// </summary>
        public void Show(List<Card> cards)
        {
            SetActive(true);

            int length = _cards.Length;
            for (int i = 0; i < length; ++i)
            {
                _cards[i].Hide();

                if (cards != null)
                {
                    if (i < cards.Count)
                    {
                        _cards[i].SetCard(i, cards[i].GetValue(), _cardCategory);
                        _cards[i].Show(false, Vector3.zero, Vector3.one, _paths[i]);
                    }
                }
            }
        }

        public void Hide()
        {
            SetActive(false);

            foreach (var card in _cards)
            {
                card.Hide();
            }
        }

        // UX
        #region Squeeze
        public bool isSqueezeOn { get { return _squeeze.gameObject.activeSelf; } }
        public void StartSqueeze(gcs_co.P_Card_Squeeze_Start_CMD pk)
        {
            _squeezePk = pk;

            // 1. squeeze popup 연다
            _squeeze.gameObject.SetActive(pk.is_squeeze_plr);
            // The board river squeeze is always shown, while the player popup opens only for the
            // squeezing player.
            _squeeze_board_river.gameObject.SetActive(true);

            _squeeze_board_river.InitSqueeze(pk.river_card, _cardCategory, null);
            // The event is created on demand, and its listeners are cleared so repeated squeezes
            // never stack FlipEnd_Board callbacks.
            if (null == _squeeze_board_river.OnFlip)
                _squeeze_board_river.OnFlip = new UnityEvent();
            _squeeze_board_river.OnFlip.RemoveAllListeners();
            _squeeze_board_river.OnFlip.AddListener(FlipEnd_Board);

            // A non-squeezing player only watches: the board card opens on the next frame, and no
            // popup or seat timer is set.
            if (false == pk.is_squeeze_plr)
            {
                StartCoroutine(Do_OpenBoardSqueeze());
                return;
            }

            if (null == _squeeze.OnFlip)
                _squeeze.OnFlip = new UnityEvent();
            _squeeze.OnFlip.RemoveAllListeners();
            _squeeze.OnFlip.AddListener(FlipEnd);
            _squeeze.InitSqueeze(pk.river_card, _cardCategory, pk.timer);

            // 2. squeeze timer를 설정한다
            SeatInfo rSeatInfo = _tableInfo.GetMySeatInfo();
            // Without a local seat the popup still runs but no turn timer is set.
            if (null == rSeatInfo)
            {
                return;
            }
            rSeatInfo.SetTimer(_e_time.turnWaitTime,
                                    pk.timer
                                    );
        }

        // 게임테이블 squeeze 끝날 시
        public void EndSqueeze()
        {
            // Does nothing without an active squeeze or once the board card has finished flipping.
            if (_squeezePk == null) { return; }

            if (_isBoardFlipEnd) { return; }

            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);

            // Zeroing the remaining seconds makes later reads of this timer treat the squeeze as
            // expired.
            _squeezePk.timer.remain_secs = 0;

            if (false == _squeezePk.is_squeeze_plr)
            {
                _squeeze_board_river.OpenCardSpeedUp();

                return;
            }
            
            // A squeezer who has not flipped yet is forced to open at the forward speed; once
            // flipped, the board card is sped up only after the popup has closed.
            if ( false == _isFlipEnd)
            {
                _squeeze.OpenCardStart(_squeeze._speed_forward);
                return;
            }

            if ( false == _squeeze.gameObject.activeSelf)
            {
                _squeeze_board_river.OpenCardSpeedUp();
            }
        }

        public void ReplaceSqueezeToRiverCard(List<Card> cards)
        {
            if (false == _squeeze_board_river.gameObject.activeSelf) { return; }

            _squeeze_board_river.gameObject.SetActive(false);

            // The river is board slot 4, so cards must hold at least five entries.
            int river_card_index = 4;
            _cards[river_card_index].SetCard(river_card_index, cards[river_card_index].GetValue(), _cardCategory);
            _cards[river_card_index].Show(false, Vector3.zero, Vector3.one, _paths[river_card_index]);
        }

        private IEnumerator Do_OpenBoardSqueeze()
        {
            // Waits one frame before opening, timed by the server's remaining seconds.
            yield return Yielders.WaitForEndOfFrame;
            _squeeze_board_river.OpenCardStart(GlobalTimeManager.GetSVRemainSecsByTimer(_squeezePk.timer));
        }

        // squeeze popup 정리
        private void FlipEnd()
        {
            _isFlipEnd = true;

            LazySingleton<SocketManager>.Instance.Sender.game_P_Card_Squeeze_End_CMD(_tableInfo.GetGCKey());

            // Any earlier Do_FlipEnd is stopped so only one close sequence runs.
            if (null != _squeezeCoroutine)
            {
                StopCoroutine(_squeezeCoroutine);
                _squeezeCoroutine = null;
            }

            _squeezeCoroutine = StartCoroutine(Do_FlipEnd());
        }

        private IEnumerator Do_FlipEnd()
        {
            yield return Yielders.WaitForSeconds(1f);
            _squeeze.AniStartClose();

            // The board card opens over at least 0.3 seconds; with 0 seconds left, 0.3 is used.
            _squeeze_board_river.OpenCardStart(Mathf.Max(0.3f, GlobalTimeManager.GetSVRemainSecsByTimer(_squeezePk.timer)));

            // For a single table the focus manager is told the action ended; with multiple tables
            // the seat timer is cleared instead.
            if (!App.IsMultiGame())
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_tableInfo.GetGCKey());
                yield break;
            }

            SeatInfo rSeatInfo = _tableInfo.GetMySeatInfo();
            if (null == rSeatInfo)
            {
                yield break;
            }
            rSeatInfo.SetTimer(_e_time.none, null);
        }

        private void FlipEnd_Board()
        {
            _isBoardFlipEnd = true;

            // Clears the async flag that EndSqueeze set to true.
            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), false);
        }

        // 변수 초기화, coroutine 정리
        private void InitSqueezeData()
        {
            _isFlipEnd = _isBoardFlipEnd = false;
            _squeezePk = null;
            _squeeze.gameObject.SetActive(false);
            _squeeze_board_river.gameObject.SetActive(false);

            if (null != _squeezeCoroutine)
            {
                StopCoroutine(_squeezeCoroutine);
                _squeezeCoroutine = null;
            }
        }
        #endregion

        #region Community Card Link
        /// <summary>
        /// Places the card at the pathTo anchor with no movement.
        /// </summary>
        public void SetCard(int cardIndex, int pathTo, List<Card> cards)
        {
            _cards[cardIndex].SetCard(cardIndex, cards[cardIndex].GetValue(), _cardCategory);
            _cards[cardIndex].Show(false, Vector3.zero, Vector3.one, _paths[pathTo]);
        }

        public void DoCard(int cardIndex, int pathFrom, List<Card> cards)
        {
            _cards[cardIndex].SetCard(cardIndex, cards[cardIndex].GetValue(), _cardCategory);
            _cards[cardIndex].Show(false, Vector3.zero, Vector3.one, _paths[pathFrom]);

            // The card starts from the pathFrom anchor and slides to its local origin over 0.6
            // seconds.
            _cards[cardIndex].transform.DOLocalMove(Vector3.zero, 0.6f).SetEase(Ease.InExpo);
        }

        public void FlipCard_Step1(int cardIndex, int pathTo, List<Card> cards)
        {
            _cards[cardIndex].SetCard(cardIndex, cards[cardIndex].GetValue(), _cardCategory);
            _cards[cardIndex].Show(true, Vector3.zero, Vector3.one, _paths[pathTo]);
            // Turns to -90° on Y over 0.25 seconds, so the card is edge-on when FlipCard_Step2
            // redraws it.
            _cards[cardIndex].transform.DORotate(new Vector3(0f, -90f, 0f), 0.25f);
        }

        public void FlipCard_Step2(int cardIndex)
        {
            // Redrawn from 90° and rotated back to 0 over 0.25 seconds, which finishes the flip;
            // this must follow Step1 on the same index.
            _cards[cardIndex].Show(false, new Vector3(0f, 90f, 0f), Vector3.one, null);
            _cards[cardIndex].transform.DORotate(new Vector3(0f, 0f, 0f), 0.25f);
        }

        #region Rabbit Hunt
        public void RabbitHuntSet(int cardIndex, int pathTo, List<Card> cards, UnityAction onClick = null)
        {
            _cards[cardIndex].SetCard(cardIndex, cards[cardIndex].GetValue(), _cardCategory);

            // The overlay is parented to the card and reset to its origin and unit scale, so it
            // follows the card's moves.
            GameObject obj = Instantiate(_gamePrefab.RabitHunt);

            Transform trans = obj.transform;
            trans.SetParent(_cards[cardIndex].transform);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;

            RabbitHunt rabbitHunt = obj.GetComponent<RabbitHunt>();
            _rabbitHuntObjs.Add(rabbitHunt);

            _cards[cardIndex].Show(false, Vector3.zero, Vector3.one, _paths[pathTo]);

            // Without a click handler the overlay is shown but cannot be pressed.
            if (null == onClick)
            {
                rabbitHunt.Button.interactable = false;
                return;
            }

            rabbitHunt.Button.interactable = true;
            rabbitHunt.Button.onClick.AddListener(onClick);
        }

        /// <summary>
        /// Only the click handlers are removed; the overlays stay until ClearStageEnd.
        /// </summary>
        public void RemoveListeners_RabbitHunt()
        {
            foreach (var ele in _rabbitHuntObjs)
                ele.Button.onClick.RemoveAllListeners();
        }

        public void DoMove_RabbitHunt(int cardIndex)
        {
            _cards[cardIndex].transform.DOLocalMove(Vector3.zero, 0.6f).SetEase(Ease.InExpo);
        }

        public void DoOpenAll_RabbitHunt()
        {
            foreach (RabbitHunt rabbitHunt in _rabbitHuntObjs)
            {
                rabbitHunt.PlayOpen();
            }
        }
        #endregion

        #endregion
    }
}
