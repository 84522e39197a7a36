/*
 * Displays a pot amount as chips through a GGPot and animates the object between two world
 * positions.
 */
using UnityEngine;
using MPUIKIT;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;

namespace RALVEREL
{
    public class RITChipPot : MonoBehaviour
    {
        [SerializeField] GGPot _ggPot;

        public void Show(long money, int clubNo, long bb)
        {
            gameObject.SetActive(true);
            _ggPot.Hide();
            _ggPot.DispChips(money, true, false, clubNo, bb, null);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public Tweener Play(Vector3 from, Vector3 to)
        {
            // Stops any earlier move so a repeated call restarts cleanly from the new start point.
            transform.DOKill();
            transform.position = from;
            return transform.DOMove(to, 0.3f).SetEase(Ease.OutCubic);
        }
    }
}
