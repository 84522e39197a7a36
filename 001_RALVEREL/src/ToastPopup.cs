/*
 * Shows short toast messages one after another, each marked as either a confirmation or a warning.
 * ShowPopup starts the queue with the message in _vParam, and AddMessage queues further messages
 * while removing duplicates. The PlayEnumerate coroutine shows each message in turn, holds it,
 * then fades and slides it out. Once the queue is empty the popup closes itself, and Skip cuts the
 * current hold short.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ToastPopup : BasePopupMonoBehaviour
    {
        [SerializeField]
        Text _infoText = null;
        [SerializeField]
        RectTransform _moveNode = null;
        [SerializeField]
        CanvasGroup _fadeNode = null;
        [SerializeField]
        GameObject[] _confirmedObjs = null;
        [SerializeField]
        GameObject[] _warningObjs = null;
        [SerializeField]
        Button _buttonSkip = null;

        /// <summary>
        /// Start and end Y positions of the slide that accompanies the fade.
        /// </summary>
        public float _anchoredPosDefault = 0;
        public float _anchoredPosFade = 20f;

        private const float DurationSingle = 2.7f;
        private const float DurationMulti = 1.2f;
        private const float DurationFade = 0.3f;
        /// <summary>
        /// Tick size for the hold timer, so holds and skips take effect in 0.1 s steps.
        /// </summary>
        private const float DetDuration = 0.1f;

        List<Info> _infos = new List<Info>();
        Info _currentInfo;
        /// <summary>
        /// Read on every tick, so a message queued while another is on screen shortens the current
        /// hold from 2.7 s to 1.2 s.
        /// </summary>
        float DurationThreshold => this._infos.Count > 0 ? DurationMulti : DurationSingle;
        long _gcKey = 0L;
        float _timeSinceShow = 0f;

        public ToastPopup() : base(PopupController.PopupType.ToastPopup) { }
        protected override void Awake()
        {
            _buttonSkip.onClick.AddListener(Skip);
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            var rt = transform.GetComponent<RectTransform>();

            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }

            // Clearing the current entry makes AddMessage start playback rather than only queue
            // the message.
            _currentInfo = null;
            AddMessage(_vParam.GetString("message"), _vParam.GetBool("is_warning"));
            return true;
        }

		#region Methods

		public void AddMessage(string message, bool isWarning)
		{
			if (_currentInfo == null)
			{
				_infos.Add(new Info(message, isWarning));
				Play();
			}
			else if (string.Equals(message, _currentInfo.Message) && isWarning == _currentInfo.IsWarning)
			{
				// Same as the message showing: it is put at the front and played again from the
				// start, and later copies are dropped.
				_infos.Insert(0, new Info(message, isWarning));
				// Distinct keeps the first of equal entries in list order, so the front copy
				// survives.
				_infos = _infos.Distinct(Info.Comparer).ToList();
				Play();
			}
			else
			{
				_infos.Add(new Info(message, isWarning));
				// A different message only joins the queue and is shown when the running loop
				// reaches it.
				_infos = _infos.Distinct(Info.Comparer).ToList();
			}
		}

		private void Play()
		{
			// Restarting drops the running loop so the front entry appears with its position and
			// alpha reset.
			StopAllCoroutines();
			StartCoroutine(PlayEnumerate());
		}

		private IEnumerator PlayEnumerate()
		{
			while (_infos.Count > 0)
			{
				// Init
				_moveNode.DOKill();
				UIUtil.SetAnchoredPosY(_moveNode, _anchoredPosDefault);
				_fadeNode.DOKill();
				_fadeNode.alpha = 1f;

				_currentInfo = _infos[0];
				// An entry is removed when shown, so DurationThreshold counts only waiting
				// messages.
				_infos.RemoveAt(0);
				_infoText.text = _currentInfo.Message;
				foreach (var e in _confirmedObjs)
				{
					e.SetActive(!_currentInfo.IsWarning);
				}
				foreach (var e in _warningObjs)
				{
					e.SetActive(_currentInfo.IsWarning);
				}

				_timeSinceShow = 0f;
				// With the 2.7 s threshold and 0.1 s ticks, the hold lasts about 27 ticks.
				while (_timeSinceShow < DurationThreshold)
				{
					yield return Yielders.WaitForSeconds(DetDuration);
					_timeSinceShow += DetDuration;
				}

				_fadeNode.DOFade(0f, DurationFade);
				var tween = _moveNode.DOAnchorPosY(_anchoredPosFade, DurationFade);
				// Waits only for the slide; the fade runs alongside it for the same 0.3 s.
				yield return tween.WaitForCompletion();
			}
			ClosePopup();
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			// Stops the loop so no queued message appears after closing.
			StopAllCoroutines();
			base.ClosePopup(auto_close_);
		}

		public override void OnClickClose()
		{
			ClosePopup();
		}

		public void Skip()
		{
			// Adding the longest threshold pushes the timer past any hold, so the loop leaves the
			// hold on its next tick.
			_timeSinceShow += System.Math.Max(DurationSingle, DurationMulti);
		}

		#endregion

		class Info
		{
			public string Message;
			public bool IsWarning;

			public Info(string message, bool isWarning)
			{
				this.Message = message;
				this.IsWarning = isWarning;
			}

			/// <summary>
			/// Compares by message text and warning flag; Distinct uses it to merge repeated
			/// toasts.
			/// </summary>
			public static EqualityComparer Comparer = new EqualityComparer();

			public class EqualityComparer : IEqualityComparer<Info>
			{
				public bool Equals(Info x, Info y)
				{
					//Check whether the objects are the same object. 
					if (ReferenceEquals(x, y)) return true;

					if (ReferenceEquals(x, null)) return false;
					if (ReferenceEquals(y, null)) return false;
					if (x.GetType() != y.GetType()) return false;

					return string.Equals(x.Message, y.Message) && x.IsWarning == y.IsWarning;
				}

				public int GetHashCode(Info obj)
				{
					return System.HashCode.Combine(obj.Message, obj.IsWarning);
				}
			}
		}
	}
}
