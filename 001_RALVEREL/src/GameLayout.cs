/*
 * Exposes a serialized content RectTransform read-only to other components.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class GameLayout : MonoBehaviour
    {
        [SerializeField] private RectTransform _content;
        public RectTransform Content => _content;
    }
}
