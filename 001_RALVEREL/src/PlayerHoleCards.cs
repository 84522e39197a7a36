/*
 * Shows one seat's hole cards on the table. Initialize picks an anchor layout from the game's
 * hole-card count and clones those anchors, plus an optional deal-origin transform, beside the
 * cards; every later show, deal or open call positions HoleCard i against clone i. SeatInfo, set
 * through SetSeatInfo, supplies the cards, the last action and whether the seat is the local
 * player's, and these decide whether cards are shown, greyed or hidden. Animated paths add
 * callbacks or sub-sequences to a DOTween Sequence the caller owns, while the skip and display
 * paths change card state at once.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace RALVEREL
{
    public class PlayerHoleCards : MonoBehaviour
    {
        /// <summary>
        /// Card views, indexed in parallel with _cardTransformList and _cardOriginTransformList, so
        /// the array needs at least as many entries as the largest layout in use.
        /// </summary>
        [SerializeField] private HoleCard[] _holeCard = null;
        [Header("Position")]
        [SerializeField] private Transform[] _cards2 = null;
        [SerializeField] private Transform[] _cards4 = null;
        [SerializeField] private Transform[] _cards5 = null;
        [SerializeField] private Transform[] _cards6 = null;

        /// <summary>
        /// Clones of the layout anchors, one per card index, used as each card's resting position
        /// and rotation.
        /// </summary>
        private List<Transform> _cardTransformList = new List<Transform>();
        /// <summary>
        /// Clones of the deal-origin transform, one per card, filled only when Initialize received
        /// an origin; PlayDeal reads from this list.
        /// </summary>
        private List<Transform> _cardOriginTransformList = new List<Transform>();
        private SeatInfo _seatInfo = null;
        private int _displayIndex = -1;
        private int _cardCount = 0;

        public int CardCount { get { return _cardCount; } }

        /// <summary>
        /// Every clone SaveCardPosition created, kept so the next Initialize can destroy them
        /// before it builds new ones.
        /// </summary>
        private List<GameObject> _listPrefabs = new List<GameObject>();
        private CardDefine.Category _cardCategory = CardDefine.Category.Basic;

        public SeatInfo GetSeatInfo() { return _seatInfo; }
        public void SetSeatInfo(SeatInfo seatInfo_) { _seatInfo = seatInfo_; }

        /// <summary>
        /// The category and card count come from CardDefine for the game, then the anchors are
        /// rebuilt and each card's rotation is copied from its anchor. For example, a four-card
        /// game uses _cards4 and rotates _holeCard[0..3].
        /// </summary>
        public void Initialize(_e_game game_, DataManager.SeatRingType seat_type_, int seatIndex_, Transform card_move_origin_tf_)
        {
            _displayIndex = seatIndex_;
            _cardCategory = CardDefine.ToCategory(game_);
            _cardCount = CardDefine.GetHoleCardCount(game_);
            SaveCardPosition(_cardCount, card_move_origin_tf_);
            for (int i = 0; i < _cardCount; i++)
            {
                // Only rotation is applied here; position comes from the anchor later, when a card
                // is shown or dealt.
                _holeCard[i].transform.localEulerAngles = _cardTransformList[i].localEulerAngles;
            }
        }

        /// <summary>
        /// Redraws from SeatInfo without animation. It hides every card, then, if the cards should
        /// be visible, shows them face up and applies the fold look immediately.
        /// </summary>
        public void Refresh(bool forDisplay = false)
        {
            Hide();
            if (IsDisplayCards())
            {
                PlayOpenAll(true);
                // With no sequence and forDisplay true, every dealt card is tinted normal or grey
                // according to the fold state. With forDisplay false, a folded seat is greyed and
                // set down if it is the player's own, and hidden otherwise.
                PlayFold(null, forDisplay);
            }
        }

        /// <summary>
        /// The checks run in order. No seat or no cards means hidden, opened cards are always
        /// shown, and another player's folded cards are hidden. Anything else is shown, including
        /// the player's own folded hand.
        /// </summary>
        public bool IsDisplayCards()
        {
            if (_seatInfo == null)
            {
                return false;
            }
            if (0 == _seatInfo.GetHoleCardCount())
            {
                return false;
            }
            if (_seatInfo.IsHoleCardsOpen())
            {
                return true;
            }
            if (_seatInfo.IsMySeat() == false)
            {
                // 상대방이 폴드 했으면 보여주면안됨
                if (_e_select_flag.CO_BTN_FOLD == _seatInfo.GetLastAction())
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Greys every slot in the array, not just the _cardCount slots the current game uses.
        /// </summary>
        public void DoLoseHand()
        {
            for (int i = 0, count = _holeCard.Length; i < count; i++)
                _holeCard[i].SetColor(CardDefine.ColorType.Grey);
        }

        /// <summary>
        /// cardPoses lists the card indices to raise. Each of the first _cardCount cards is set
        /// highlighted or explicitly un-highlighted; for example, {0,2} with four cards gives true,
        /// false, true, false.
        /// </summary>
        public void DoHighlight(List<byte> cardPoses)
        {
            bool uppered = false;
            for (int i = 0, count = _cardCount; i < count; i++)
            {
                // Reset for each card so that a match on an earlier card does not carry over.
                uppered = false;
                foreach (var index in cardPoses)
                {
                    if (index == i)
                    {
                        uppered = true;
                        break;
                    }
                }
                _holeCard[i].DoHighlight(uppered);
            }
        }

        public void ClearStageEnd()
        {
            foreach (var cardObj in _holeCard)
            {
                cardObj.ClearStageEnd();
            }
        }

        /// <summary>
        /// Rebuilds the per-index targets. Each anchor is cloned, snapped to zero local position
        /// and unit scale under that anchor, then reparented to the card's own parent. The clone
        /// keeps the anchor's world placement but sits beside the card.
        /// </summary>
        private void SaveCardPosition(int card_cnt_, Transform card_move_origin_tf_)
        {
            _cardTransformList.Clear();
            _cardOriginTransformList.Clear();
            foreach (GameObject obj in _listPrefabs)
            {
                // DestroyImmediate removes the previous clones right away, before the replacements
                // are made in this same call.
                DestroyImmediate(obj);
            }
            _listPrefabs.Clear();
            Transform[] tf_card_list = null;

            switch (card_cnt_)
            {
                case 2: tf_card_list = _cards2; break;
                case 4: tf_card_list = _cards4; break;
                case 5: tf_card_list = _cards5; break;
                case 6: tf_card_list = _cards6; break;
                default: break;
            }

            // Card counts that have no layout return here, which leaves both target lists empty.
            if (null == tf_card_list)
                return;

            for (int i = 0; i < card_cnt_; i++)
            {
                GameObject newObject = Instantiate(tf_card_list[i].gameObject);
                // Parenting to the anchor first and zeroing the local position puts the clone
                // exactly on the anchor. SetParent keeps world position by default, so the
                // reparent below preserves that spot.
                newObject.transform.SetParent(tf_card_list[i]);
                newObject.transform.localPosition = Vector3.zero;
                newObject.transform.localScale = Vector3.one;
                newObject.transform.SetParent(_holeCard[i].gameObject.transform.parent);
                _listPrefabs.Add(newObject);
                _cardTransformList.Add(newObject.transform);

                if (null != card_move_origin_tf_)
                {
                    // All origin clones share the same start point, but each card gets its own
                    // transform to deal from.
                    GameObject newObject2 = Instantiate(card_move_origin_tf_.gameObject);
                    newObject2.transform.SetParent(card_move_origin_tf_);
                    newObject2.transform.localPosition = Vector3.zero;
                    newObject2.transform.localScale = Vector3.one;
                    newObject2.transform.SetParent(_holeCard[i].gameObject.transform.parent);
                    _listPrefabs.Add(newObject2);
                    _cardOriginTransformList.Add(newObject2.transform);
                }
            }
        }

        /// <summary>
        /// Skips a null array and null entries, so it can run before the cards are wired up.
        /// </summary>
        public void Hide()
        {
            if (null == _holeCard)
                return;

            foreach (var cardObj in _holeCard)
            {
                if (null == cardObj)
                    continue;

                cardObj.Hide();
            }
        }

        /// <summary>
        /// Unless forDisplay is set, this changes nothing when the last action is not a fold. With
        /// a sequence, greying and the DoDown animation are queued, and another player's cards are
        /// hidden 0.35 s later. Without one, the changes happen immediately.
        /// </summary>
        public void PlayFold(Sequence sequence_, bool forDisplay = false)
        {
            if (null == _seatInfo)
                return;
            // The loops are bounded by the cards in SeatInfo, not by _cardCount.
            int card_count = _seatInfo.GetHoleCardCount();
            if (0 >= card_count)
                return;

            bool Fold = false;
            if (_seatInfo != null)
            {
                if (_e_select_flag.CO_BTN_FOLD == _seatInfo.GetLastAction())
                    Fold = true;
            }

            if (forDisplay)
            {
                for (int i = 0; i < card_count; i++)
                {
                    if (Fold)
                    {
                        _holeCard[i].SetColor(CardDefine.ColorType.Grey);
                        _holeCard[i].SetDown();
                    }
                    else
                    {
                        _holeCard[i].SetColor(CardDefine.ColorType.Normal);
                    }
                }
                return;
            }

            if (false == Fold)
                return;

            if (null != sequence_)
            {
                // card_count is fixed when the callback is built, but the loop runs only when the
                // sequence reaches this point.
                sequence_.AppendCallback(() =>
                {
                    for (int i = 0; i < card_count; i++)
                    {
                        _holeCard[i].SetColor(CardDefine.ColorType.Grey);
                        _holeCard[i].DoDown();
                    }
                }
                );
                if (false == _seatInfo.IsMySeat())
                {
                    sequence_.AppendInterval(0.35f);
                    sequence_.AppendCallback(() =>
                    {
                        Hide();
                    }
                    );
                }
            }
            else
            {
                if (_seatInfo.IsMySeat())
                {
                    for (int i = 0; i < card_count; i++)
                    {
                        _holeCard[i].SetColor(CardDefine.ColorType.Grey);
                        _holeCard[i].SetDown();
                    }
                }
                else
                {
                    Hide();
                }
            }
        }

        /// <summary>
        /// Returns each card to its anchor. The loop is bounded by the anchor count, so a game with
        /// no layout touches no cards.
        /// </summary>
        public void ClearAllAni()
        {
            if (_holeCard != null)
            {
                for (int i = 0; i < _cardTransformList.Count; i++)
                {
                    if (null == _holeCard[i])
                        continue;
                    _holeCard[i].Clear(_cardTransformList[i]);
                }
            }
        }

        /// <summary>
        /// Returns true only when a reveal was queued on sequence_. With skipFx_, each card is set
        /// and shown at its anchor and false is returned. Otherwise sequence_ must be non-null: one
        /// callback per card starts its rolling reveal, followed by a 0.5 s interval. Returns false
        /// when there is no seat or no card list.
        /// </summary>
        public bool PlayOpenAll(bool skipFx_, Sequence sequence_ = null, float delay_ = 0.0f)
        {
            if (null == _seatInfo)
                return false;

            List<Card> holeCardsList = _seatInfo.GetHoleCards();
            if (null == holeCardsList)
                return false;


            int holeCardsListCount = holeCardsList.Count;
            if (skipFx_)
            {
                for (int i = 0; i < holeCardsListCount; i++)
                {
                    _holeCard[i].SetCard(i, holeCardsList[i].GetValue(), _cardCategory);
                    _holeCard[i].Show(false, Vector3.zero, Vector3.one, _cardTransformList[i]);
                }
                return false;
            }
            else
            {
                for (int i = 0; i < holeCardsListCount; i++)
                {
                    // Copies the loop variable so each callback reads its own index and not the
                    // loop's final value.
                    int idx = i;
                    sequence_.AppendCallback(() =>
                    {
                        _holeCard[idx].PlayRolling(idx, holeCardsList[idx], _cardCategory, _cardTransformList[idx]);
                    });
                }
                sequence_.AppendInterval(0.5f);
            }
            return true;
        }

        /// <summary>
        /// Nests each card's own reveal sequence inside sequence, then plays the showcard sound for
        /// gcIndex once every card is done.
        /// </summary>
        public bool PlayOpenAll_ShowCard(int gcIndex, Sequence sequence, bool allAtOnce  = false)
        {
            if (null == _seatInfo)
                return false;

            List<Card> holeCardsList = _seatInfo.GetHoleCards();
            if (null == holeCardsList)
                return false;

            int holeCardsListCount = holeCardsList.Count;
            for (int i = 0; i < holeCardsListCount; i++)
            {
                Sequence localSeq = _holeCard[i].PlayRolling_Sequence(i, holeCardsList[i], _cardCategory, _cardTransformList[i]);
                // Join places the tween at the same time as the last item added, while Append
                // places it after everything. With three cards and allAtOnce false, card 0 starts
                // with the last queued item, and cards 1 and 2 follow one after another.
                if (i == 0 || allAtOnce)
                    sequence.Join(localSeq);
                else
                    sequence.Append(localSeq);
            }
                
            sequence.AppendCallback(() => {
                SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Showcard, gcIndex);
            });
            
            return true;
        }

        /// <summary>
        /// Uses a standalone DOTween delayed call, outside any sequence. The list is fetched now,
        /// but the card at idxCard_ is read only when the delay ends.
        /// </summary>
        public bool PlayOpen(int idxCard_, float delay_)
        {
            List<Card> holeCardsList = _seatInfo.GetHoleCards();
            if (null == holeCardsList)
                return false;

            DOVirtual.DelayedCall(delay_, () =>
            {
                _holeCard[idxCard_].PlayRolling(idxCard_, holeCardsList[idxCard_], _cardCategory, _cardTransformList[idxCard_]);
            });
            return true;
        }

        /// <summary>
        /// Places every dealt card face up at its anchor immediately, the same as the skipFx_ path
        /// of PlayOpenAll.
        /// </summary>
        public void SkipDeal()
        {
            if (null == _seatInfo)
                return;

            List<Card> holeCardsList = _seatInfo.GetHoleCards();
            if (null == holeCardsList)
                return;

            int holeCardsListCount = holeCardsList.Count;
            for (int i = 0; i < holeCardsListCount; i++)
            {
                _holeCard[i].SetCard(i, holeCardsList[i].GetValue(), _cardCategory);
                _holeCard[i].Show(false, Vector3.zero, Vector3.one, _cardTransformList[i]);
            }
        }

        /// <summary>
        /// Joins one card's dealing animation to sequence_, moving it from its origin clone to its
        /// anchor clone after delay_. Returns false when there is no seat or card list, or when
        /// idxCard_ is beyond the dealt cards.
        /// </summary>
        public bool PlayDeal(int gc_index_, Sequence sequence_, int idxCard_, float delay_)
        {
            if (null == _seatInfo)
                return false;

            List<Card> holeCardsList = _seatInfo.GetHoleCards();
            if (null == holeCardsList || holeCardsList.Count <= idxCard_)
                return false;

            // Reads _cardOriginTransformList, which is filled only when Initialize received an
            // origin transform.
            sequence_.Join(_holeCard[idxCard_].PlayDealing_Sequence(gc_index_, idxCard_, _cardCategory, _cardOriginTransformList[idxCard_], _cardTransformList[idxCard_], delay_));
            return true;
        }
    }
}
