using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Board that shows a server notice message for a while and then hides. It registers
    /// itself with GameUIManager so notices reach it.
    /// </summary>
    public class NoticeBoard : MonoBehaviour
    {
        [SerializeField] private GameObject _board_obj;
        [SerializeField] private Text _msg_text;
        [SerializeField] private float _show_secs = 5f;

        private Coroutine _coroutine;

        void Awake()
        {
            FSMonoSingleton<GameUIManager>.Instance.SetNoticeBoard(this);
            if (_board_obj != null) _board_obj.SetActive(false);
        }

        public void Set(string msg_)
        {
            if (string.IsNullOrEmpty(msg_)) return;
            if (_msg_text != null) _msg_text.text = msg_;
            if (_board_obj != null) _board_obj.SetActive(true);
            if (_coroutine != null) StopCoroutine(_coroutine);
            if (isActiveAndEnabled) _coroutine = StartCoroutine(HideLater());
        }

        IEnumerator HideLater()
        {
            yield return new WaitForSeconds(_show_secs);
            if (_board_obj != null) _board_obj.SetActive(false);
            _coroutine = null;
        }
    }
}
