// Stand-in for Coffee.UISoftMask (mob-sakai): the SoftMask component (masking is not drawn by the stand-in).
using UnityEngine;

namespace Coffee.UISoftMask
{
    public class SoftMask : MonoBehaviour
    {
    }
}
