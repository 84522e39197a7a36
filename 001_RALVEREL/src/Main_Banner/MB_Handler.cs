/*
 * Runs a looping image banner. Start builds a list view with one item per texture, and OnUpdate
 * fills each item from the texture at its index. Update advances to the next image every _interval
 * seconds, restarting the count whenever the user drags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SuperScrollView;

namespace Main_Banner
{
    [DisallowMultipleComponent]
    public sealed class MB_Handler : MonoBehaviour
    {
        [SerializeField] private LoopListView2 _view;

        [SerializeField] private GameObject _original;

        [SerializeField] private Texture[] _img;

        [SerializeField] private float _interval;

        private int _curIdx = 0;

        private float _timer;

        private void Start()
        {
            LoopListViewInitParam inito = new LoopListViewInitParam();
            inito.mSmoothDumpRate = 0.1f;
            inito.mSnapVecThreshold = 99999;
            _view.InitListView(_img == null ? 0 : _img.Length, OnUpdate, inito);
        }

        LoopListViewItem2 OnUpdate(LoopListView2 view, int index)
        {
            // Items are created from the prefab name of _original.
            LoopListViewItem2 item = view.NewListViewItem(_original.name);
            //init for item by index
            item.GetComponent<RawImage>().texture = _img[index];
            return item;
        }

        private void Update()
        {
            // Dragging resets the timer, so the automatic step waits a full interval after the
            // drag ends.
            if (_view.IsDraging == true)
            {
                _timer = 0;
                return;
            }

            _timer += Time.deltaTime;
            if (_timer < _interval)
            {
                return;
            }

            // Continue from the image now shown, which may have changed by dragging.
            if (_view.CurSnapNearestItemIndex >= 0)
            {
                _curIdx = _view.CurSnapNearestItemIndex;
            }

            SetSnapIndex(1);
        }

        private void SetSnapIndex(int offset)
        {
            _timer = 0;

            if (_img == null || _img.Length == 0)
            {
                return;
            }

            // Wraps to 0 after the last image; with 3 images, index 2 moves to 0.
            _curIdx = (_curIdx + 1) % _img.Length;

            _view.MovePanelToItemIndex(_curIdx, 0);
        }
    }
}
