/*
 * On Awake, adds a click listener to the required Button. The listener vibrates through
 * SystemManager and shows a toast with HapticController.hapticsEnabled and the saved vibration
 * setting.
 */
using RALVEREL;
using Lofelt.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class Test_VibrateButton : MonoBehaviour
{
    private void Awake()
    {
        var button = GetComponent<Button>();
        button.onClick.AddListener(() =>
	{
		LazySingleton<SystemManager>.Instance.Vibration.Vibrate(-1, 1, .1f);
		
		FSMonoSingleton<PopupManager>.Instance.ShowToastMessage($"{HapticController.hapticsEnabled} {LazySingleton<SystemManager>.Instance.Setting.Vibration}");
	});
    }
}
