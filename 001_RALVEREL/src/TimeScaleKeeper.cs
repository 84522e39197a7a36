/*
 * Keeps Time.timeScale at 1 by checking once per second and restoring it whenever it differs.
 */
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
    public class TimeScaleKeeper : MonoBehaviour
    {
        private void Start()
        {
            // The coroutine's first pass runs inside StartCoroutine, so this zero is replaced by 1
            // before Start returns.
            Time.timeScale = 0f;
            StartCoroutine(CheckEnumerate());
        }

        private IEnumerator CheckEnumerate()
        {
            while (true)
            {
                if (Mathf.Abs(Time.timeScale - 1f) > float.Epsilon)
                {
                    Time.timeScale = 1f;
                }
                yield return Yielders.WaitForSeconds(1);
            }
        }
    }
}
