/*
 * Cycles through a list of panels each time the Toggle on this object changes, so only one panel
 * stays visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SwitchPanels : MonoBehaviour
{
    public List<GameObject> Panels;
    private int activePanel = 0;

    void Awake()
    {
        GetComponent<Toggle>().onValueChanged.AddListener(OnToggleClick);
    }

    public void OnToggleClick(bool isActive)
    {
        // The toggle's value is ignored and every change moves one step with wraparound; with 3
        // panels, index 2 goes to 0.
        activePanel = (activePanel + 1) % Panels.Count;
        for (int i = 0; i < Panels.Count; i++)
        {
            Panels[i].SetActive(i == activePanel);
        }
    }
}
