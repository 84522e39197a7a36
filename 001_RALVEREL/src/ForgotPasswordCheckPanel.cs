/*
 * Check-email step of the forgot-password popup, inheriting all behavior.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ForgotPasswordCheckPanel : AccountCheckPanel
	{
    }
}
