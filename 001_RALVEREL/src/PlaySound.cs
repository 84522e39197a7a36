/*
 * Plays the configured sound effect as a one-shot through SystemManager's sound service. The gc
 * index it passes stays -1 until SetGcIndex sets a value.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class PlaySound : MonoBehaviour
    {
        [SerializeField]
        private SoundService._e_effect _effect = default;

        private long _gcIndex = -1;

        public void SetGcIndex(long gcIndex) => _gcIndex = gcIndex;

        public void Play()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(_effect, _gcIndex);
        }
    }
}
