/*
 * Check-email step for sign-up, inheriting all behavior.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace RALVEREL
{
    public class SignUpCheckPanel : AccountCheckPanel
	{
    }
}
