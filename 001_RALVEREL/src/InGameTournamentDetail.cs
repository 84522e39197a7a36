/*
 * Empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameTournamentDetail : MonoBehaviour
    {
    }
}
