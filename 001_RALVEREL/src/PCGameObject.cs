/*
 * Turns its GameObject on only when App.IsMultiProcess() matches _show_for_pc_version, and off
 * otherwise.
 */
using RALVEREL;
using UnityEngine;

public class PCGameObject : MonoBehaviour
{
    public bool _show_for_pc_version = true;

    private void Awake()
    {
        if(_show_for_pc_version)
        { this.gameObject.SetActive(App.IsMultiProcess()); }
		else
		{ this.gameObject.SetActive(!App.IsMultiProcess()); }
    }
}
