/*
 * Password step of the forgot-password popup, adding nothing to its base.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ForgotPasswordFillPasswordPanel : AccountFillPasswordPanel
	{
    }
}
