/*
 * Exposes a button and fires the animator's "Open" trigger through a hash computed in Awake, so
 * PlayOpen relies on Awake having already run.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class RabbitHunt : UIMonoBehaviour
    {
        [SerializeField] private Button _button = null;
        [SerializeField] private Animator _animator = null;

        public Button Button { get { return _button; } }

        private int _animHashOpen;

        private void Awake()
        {
            _animHashOpen = Animator.StringToHash("Open");
        }

        public void PlayOpen()
        {
            _animator.SetTrigger(_animHashOpen);
        }
    }
}
