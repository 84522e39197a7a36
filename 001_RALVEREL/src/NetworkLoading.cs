/*
 * Empty MonoBehaviour that only supplies a component type to attach to objects.
 */
using UnityEngine;

namespace RALVEREL
{
    public class NetworkLoading : MonoBehaviour
    {
        
    }
}
