/*
 * Button that fades its child graphics. On enable and on every selection state change, it sets the
 * alpha of child Images (skipping its own Image) and child Texts through
 * GlobalFunction.ChangeAlpha: 255 when interactable, 102 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

[AddComponentMenu("UI/TorlaNia")]
public class TorlaNia : Button
{
	private UnityEngine.UI.Image[] _imgs = null;
	private UnityEngine.UI.Text[] _texts = null;
	private bool _init_yn = false;

	protected override void Awake()
	{
		base.Awake();
		_init_yn = true;
		// The true argument includes inactive children. The arrays are filled only here, so
		// graphics added later are not faded.
		_imgs = transform.GetComponentsInChildren<UnityEngine.UI.Image>(true);
		_texts = transform.GetComponentsInChildren<UnityEngine.UI.Text>(true);
	}

	protected override void Start()
	{
		base.Start();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		Disp();
	}

	protected override void DoStateTransition(SelectionState state, bool instant)
	{
		base.DoStateTransition(state, instant);
		AlphaChange();
	}
    
	private void Disp()
	{
		if(_imgs != null)
		{
			for(int i=0;i<_imgs.Length;i++)
			{
				// Destroyed images are logged with their scene path and skipped.
				if(_imgs[i]==null)
				{
					HSDebug.Log("UI Button", "Missing Image : " + UIUtil.GetScenePath(this.transform));
					continue;
				}

				if(_imgs[i].transform == this.transform) continue;
                _imgs [i].color = GlobalFunction.ChangeAlpha (_imgs [i].color, interactable ? 255 : 102);
			}
		}

		if(_texts != null)
		{
			for(int i=0;i<_texts.Length;i++)
			{
				_texts [i].color = GlobalFunction.ChangeAlpha (_texts [i].color, interactable ? 255 : 102);
			}
		}
	}

	void AlphaChange ()
	{
		// This flag stops state transitions from redrawing before Awake has run.
		if (!_init_yn)
			return;

		Disp();
	}

}
