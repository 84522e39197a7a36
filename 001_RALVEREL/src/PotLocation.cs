/*
 * Exposes inspector-assigned pot anchor RectTransforms by index or as the whole array.
 */
using UnityEngine;

namespace RALVEREL
{
    public class PotLocation : MonoBehaviour
    {
        [SerializeField] private RectTransform[] _rectTransforms;
        public RectTransform this[int i] => _rectTransforms[i];
        public RectTransform[] All => _rectTransforms;
    }
}
