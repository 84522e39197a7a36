/*
 * Keeps this object and otherObj mutually exclusive: enabling this object hides otherObj, and
 * disabling it shows otherObj again. An unassigned otherObj is ignored.
 */
using UnityEngine;
using DG.Tweening;

namespace ELMERIA
{
    public class ObjectPairOnOff : MonoBehaviour
    {
        [SerializeField]
        GameObject otherObj;


        private void OnEnable()
        {
            if (otherObj != null)
            {
                otherObj.SetActive(false);
            }
        }

        private void OnDisable()
        {
            if (otherObj != null)
            {
                otherObj.SetActive(true);
            }
        }
    }
}
