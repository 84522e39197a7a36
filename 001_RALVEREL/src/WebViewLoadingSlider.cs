/*
 * Slider used as a load indicator: it stays hidden unless progress is strictly between 0 and 1,
 * and then shows that progress as its value.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuplex.WebView;

namespace RALVEREL
{
    public class WebViewLoadingSlider : Slider
    {
        public void OnProgressChanged(ProgressChangedEventArgs eventArgs)
        {
            // Example: 0.4 shows the slider at 0.4, while 1 hides it.
            if (eventArgs.Progress <= 0 || eventArgs.Progress >= 1)
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(true);
                }

                value = eventArgs.Progress;
            }
        }
    }
}
