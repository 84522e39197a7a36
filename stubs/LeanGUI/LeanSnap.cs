// Stand-in for Lean GUI (Carlos Wilkes): LeanSnap, LeanDrag, LeanSwipe (the game's LeanSnap has OnSwipeEnd and OnMoveEnded).
using UnityEngine;
using UnityEngine.Events;

namespace Lean.Gui
{
    // Snaps its RectTransform to a grid of SnapX x SnapY; a finished swipe moves it to the snap position and
    // raises OnMoveEnded with that position in snap cells.
    public class LeanSnap : MonoBehaviour
    {
        public float SnapX;
        public float SnapY;
        public UnityEvent<Vector2Int> OnMoveEnded = new UnityEvent<Vector2Int>();

        public Vector2Int Position { get; private set; }

        public void OnSwipeEnd()
        {
            var rt = (RectTransform)transform;
            Vector2 p = rt.anchoredPosition;
            int cx = SnapX != 0f ? Mathf.RoundToInt(p.x / SnapX) : 0;
            int cy = SnapY != 0f ? Mathf.RoundToInt(p.y / SnapY) : 0;
            rt.anchoredPosition = new Vector2(SnapX != 0f ? cx * SnapX : p.x, SnapY != 0f ? cy * SnapY : p.y);
            Position = new Vector2Int(cx, cy);
            OnMoveEnded.Invoke(Position);
        }
    }

    public class LeanDrag : MonoBehaviour
    {
    }

    public class LeanSwipe : MonoBehaviour
    {
    }
}
