/*
 * Shows a floating chip gain or loss label. PlayAcquiredChips stores the amount in the
 * display-data object, then colours and fills the text. It places the text at a start point and
 * joins a 1.3 second OutBack move toward an end point onto the caller's sequence. While the object
 * is enabled, a DisplayChipBB signal re-renders the text from the stored data without replaying
 * the move.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace RALVEREL
{
	public class AcquiredChipsFX : MonoBehaviour
	{
		[SerializeField] private Text _textAcquiredChips;
		[SerializeField] private Transform[] _acquiredChipsAnimationPath;	// 0: acquiredChip start path, 1: acquiredChip end path
		private InGameChipBBDispData _data = new InGameChipBBDispData();
		Color _colorGain = new Color32(255, 196, 111, 255);
		Color _colorLose = new Color32(97, 156, 196, 255);

		public void PlayAcquiredChips(Sequence sequence_, long chips_, bool isTour_, int club_no_, long bb_, bool isBounty_)
		{
			// The data is stored before the early returns, so it stays current even when the
			// animation is skipped.
			_data.SetData(isTour_, club_no_, bb_, chips_);

			if (_textAcquiredChips == null)
			{
				return;
			}

			// UI 애니메이션 설정
			if (_acquiredChipsAnimationPath.Length < 2)
			{
				return;
			}

			gameObject.SetActive(true);

			DisplayChipBB();

			_textAcquiredChips.gameObject.SetActive(true);
			_textAcquiredChips.transform.position = isBounty_ ? _acquiredChipsAnimationPath[2].position : _acquiredChipsAnimationPath[0].position;

			Vector3 victoryPathPosition = isBounty_ ? _acquiredChipsAnimationPath[3].localPosition : _acquiredChipsAnimationPath[1].localPosition;
			Tweener acquiredChipsAnimation = _textAcquiredChips.transform.DOLocalMove(victoryPathPosition, 1.3f).SetEase(Ease.OutBack);

			// Join runs the move alongside the tweens at the sequence's current position; the
			// caller owns and plays the sequence.
			sequence_.Join(acquiredChipsAnimation);
		}
		void DisplayChipBB()
		{
			// Only a negative amount gets the lose colour, so zero is shown as a gain.
			_textAcquiredChips.color = (0 > _data.Chips) ? _colorLose : _colorGain;
			_textAcquiredChips.text = _data.GetString(_textAcquiredChips);
		}
		public void Clear()
		{
			gameObject.SetActive(false);
		}
		private void OnEnable()
		{
			Set_Signal_Manager(true);
		}
		private void OnDisable()
		{
			Set_Signal_Manager(false);
		}
		private void Set_Signal_Manager(bool init_)
		{
			FSSignalService.Connect(init_, FSSignalKeys.DisplayChipBB, callback_signalDisplayChipBB);
		}
		void callback_signalDisplayChipBB(HSVariant vParam)
		{
			DisplayChipBB();
		}
		public void ClearAllAni()
		{
			if (null != _textAcquiredChips)
			{
				// This only stops the text's tweens; hiding the object is done by Clear.
				_textAcquiredChips.transform.DOKill();
			}
		}
	}
}
