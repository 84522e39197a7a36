// Stand-in for Crystal's Safe Area Helper: the SafeArea component (a desktop player's safe area is the whole
// screen, so there is nothing to fit).
using UnityEngine;

namespace Crystal
{
    public class SafeArea : MonoBehaviour
    {
    }
}
