// Stand-in for UnityEngine.EventSystems.BaseInput: the input module's view of the IME; it holds the composition cursor position.
namespace UnityEngine.EventSystems
{
    public class BaseInput : UIBehaviour
    {
        // Where the IME composition window should appear, in screen points from the top left.
        public Vector2 compositionCursorPos { get; set; }
    }
}
