/*
 * Each button click kills any running sequence. It then turns the target to 90° and then 180°
 * around local Y, 0.25 seconds per step, so two clicks never tween at once.
 */
using UnityEngine;
using DG.Tweening;
using static DG.Tweening.DOTween;

public class Test_CardRolling : MonoBehaviour
{
	[SerializeField]
	private Transform _rotate_obj;

	private Sequence _doTweenSequence = DOTween.Sequence();
	
	void Start()
	{
		
	}

	public void OnClickButton()
	{
		if (null != _doTweenSequence)
		{
			_doTweenSequence.Kill();
			_doTweenSequence = null;
		}
		
		_doTweenSequence = DOTween.Sequence();
		
		_doTweenSequence.Append(_rotate_obj.DOLocalRotate(new Vector3(0.0f, 90.0f, 0f), 0.25f));
		_doTweenSequence.Append(_rotate_obj.DOLocalRotate(new Vector3(0.0f, 180.0f, 0f), 0.25f));
	}
}
