/*
 * Asset, created from the ScriptableObjects/GamePrefab menu, that holds prefab references for
 * table pieces: seats, chat emoji, dealer mark, chips and pot, tooltip, straddle bubble and label,
 * and RabitHunt. The [Space] attributes only group these fields in the Inspector.
 */
using UnityEngine;

namespace RALVEREL
{
    [CreateAssetMenu(fileName = "GamePrefab", menuName = "ScriptableObjects/GamePrefab", order = 100)]
    public class GamePrefab : ScriptableObject
    {
        [SerializeField] public GameObject PlayerSeat;
        [SerializeField] public GameObject ChatEmoji;

        [Space]
        [SerializeField] public GameObject DealerMark;

        [Space]
        [SerializeField] public GameObject Chip;
        [SerializeField] public GameObject Pot;

        [Space]
        [SerializeField] public GameObject ToolTip;

        [Space]
        [SerializeField] public GameObject StraddleBubble;
        [SerializeField] public GameObject StraddleLabel;

        [Space]
        [SerializeField] public GameObject RabitHunt;
    }
}
