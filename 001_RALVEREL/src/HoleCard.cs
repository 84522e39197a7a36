/*
 * Animates a single hole card with DOTween: dealing it from an origin to a target, flipping it
 * face-up in two quarter turns, highlighting it and lowering it. The methods that return a
 * Sequence build into one owned _doTweenSequence. InitDOTweenSequence kills the old sequence
 * before replacing it, and ClearStageEnd and Clear kill it too. PlayRolling runs the same flip
 * directly, with no sequence. The card image, the highlight height, SetCard, Show and the front
 * sprite come from CardBase.
 */
namespace RALVEREL
{
    using UnityEngine;
    using UnityEngine.UI;
    using DG.Tweening;

    public class HoleCard : CardBase
    {
        /// <summary>
        /// A 25-unit drop used by DoDown and SetDown, and as the unselected image height in
        /// DoHighlight.
        /// </summary>
        Vector3 _posDownWeight = new Vector3(0, -25, 0);
        Sequence _doTweenSequence;

        public override void ClearStageEnd()
        {
            base.ClearStageEnd();
            ClearDOTweenSequence();
        }

        public void Clear(Transform tf_)
        {
            // Running tweens are killed first so they cannot overwrite the values reset below.
            _imageLargeCard.DOKill();
            _imageLargeCard.transform.DOKill();
            _imageLargeCard.color = Color.white;
            _imageLargeCard.transform.localPosition = Vector3.zero;
            _imageLargeCard.transform.localRotation = Quaternion.Euler(Vector3.zero);

            transform.DOKill();
            // Keeps only the z rotation of the reference transform.
            transform.localEulerAngles = new Vector3(0, 0, tf_.localEulerAngles.z);
            transform.localScale = Vector3.one;
            
            ClearDOTweenSequence();
        }

        public void ClearDOTweenSequence()
        {
            if (null != _doTweenSequence)
            {
                _doTweenSequence.Kill();
                _doTweenSequence = null;
            }
        }

        void InitDOTweenSequence()
        {
            ClearDOTweenSequence();
            _doTweenSequence = DOTween.Sequence();
        }

        public Tweener DoHighlight(bool isSelect)
        {
            // Returns null for an inactive card, so callers must check for it before chaining.
            if (false == activeSelf) return null;

            SetColor(isSelect ? CardDefine.ColorType.Normal : CardDefine.ColorType.Grey);

            _imageLargeCard.DOKill();
            return _imageLargeCard.transform.DOLocalMoveY(isSelect ? _posYHighlighted : _posDownWeight.y, 0.2f);
        }

        public Sequence PlayRolling_Sequence(int idx_, Card card_, CardDefine.Category category, Transform tf_)
        {
            InitDOTweenSequence();
            // A card shown from the back skips the flip and is set up at once inside a callback.
            if (card_.IsBack())
            {
                _doTweenSequence.AppendCallback(() =>
                {
                    SetCard(idx_, card_.GetValue(), category);
                    SetColor(CardDefine.ColorType.Normal);
                    Show(true, Vector3.zero, Vector3.one, tf_);
                });
                return _doTweenSequence;
            }
            // The start callback shows the card turned -180 on y, and the first step rotates it to
            // -90, where it is edge-on. The appended callback then swaps in the front sprite and
            // starts the rotation back to 0. That last tween is started from the callback rather
            // than appended, so the sequence can end before the rotation finishes.
            _doTweenSequence.Append(RollStep1(tf_))
                .OnStart(() =>
                {
                    transform.localEulerAngles = new Vector3(0, 0, tf_.localEulerAngles.z);
                    SetCard(idx_, card_.GetValue(), category);
                    SetColor(CardDefine.ColorType.Normal);
                    Show(true, new Vector3(0, -180, 0), Vector3.one, tf_);
                });
            _doTweenSequence.AppendCallback(() =>
            {
                RollStep2(tf_);
            });
            return _doTweenSequence;
        }

        public void PlayRolling(int idx_, Card card_, CardDefine.Category category, Transform tf_)
        {
            if (card_.IsBack())
            {
                SetCard(idx_, card_.GetValue(), category);
                SetColor(CardDefine.ColorType.Normal);
                Show(true, Vector3.zero, Vector3.one, tf_);
            }
            else
            {
                transform.localEulerAngles = new Vector3(0, 0, tf_.localEulerAngles.z);
                SetCard(idx_, card_.GetValue(), category);
                SetColor(CardDefine.ColorType.Normal);
                Show(true, new Vector3(0, -180, 0), Vector3.one, tf_);
                RollStep1(tf_).OnComplete(() =>
                {
                    RollStep2(tf_);
                });
            }
        }

        Tweener RollStep1(Transform target)
        {
            return _imageLargeCard.transform.DOLocalRotate(new Vector3(0, -90, 0), 0.25f);
        }

        Tweener RollStep2(Transform target)
        {
            // The sprite is swapped at -90, where the card is edge-on, so the change is not seen.
            UpdateSprite_Front();
            return _imageLargeCard.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.25f);
        }

        public Tweener DoDown(float duration = 0.2f)
        {
            // The move is relative to the current position, so each call lowers the card by
            // another 25.
            return transform.DOLocalMove(transform.localPosition + _posDownWeight, duration).SetEase(Ease.OutQuad);
        }

        public void SetDown()
        {
            transform.localPosition += _posDownWeight;
        }

        /// <summary>
        /// Shows a card back at 85% scale, faded, at the origin after an optional delay, plays the
        /// dealing sound and then tweens it to the target.
        /// </summary>
        public Sequence PlayDealing_Sequence(int gc_index_, int idx_, CardDefine.Category category, Transform originTransform_, Transform targetTransform_, float delay_ = 0)
		{
            InitDOTweenSequence();
			if (0 < delay_)
            {
                _doTweenSequence.AppendInterval(delay_);
            }
            _doTweenSequence.AppendCallback(() =>
            {
                SetCard(idx_, CardDefine.GetCardValue(CardDefine.Suit.Back, CardDefine.Number.Back), category);
                Show(true, Vector3.zero, new Vector3(0.85f, 0.85f, 0.85f), originTransform_);
                _imageLargeCard.color = new Color(_imageLargeCard.color.r, _imageLargeCard.color.g, _imageLargeCard.color.b, 0.4f); // 50/50 * 0.8 = 0.4
                LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Dealing, gc_index_);

                // Setting the world position and reading it back converts the target's position
                // into this card's local space; the original position is then restored as the
                // start point.
                var originPos = transform.localPosition;
				transform.position = targetTransform_.position;
                var targetPos = transform.localPosition;
				transform.localPosition = originPos;
				// The move, scale, rotation and fade run for 0.8 s in parallel; they are started
				// inside the callback and are not part of the sequence.
				transform.DOLocalMove(targetPos, 0.8f).SetEase(Ease.OutQuart);
				transform.DOScale(Vector3.one, 0.8f).SetEase(Ease.OutCubic);
				transform.DORotate(new Vector3(0, 0, targetTransform_.localEulerAngles.z), 0.8f).SetEase(Ease.OutCubic);
				_imageLargeCard.DOFade(1f, 0.8f);
			});
			return _doTweenSequence;
		}
    }
}
