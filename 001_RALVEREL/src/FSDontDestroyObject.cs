/*
 * Keeps the GameObject carrying this component alive across scene loads by marking it in Awake.
 */
using UnityEngine;

namespace RALVEREL
{
    public class FSDontDestroyObject : MonoBehaviour
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

    }
}
