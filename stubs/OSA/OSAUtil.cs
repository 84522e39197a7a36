// Stand-in for Optimized ScrollView Adapter (OSA): a helper that stands in for prefab references left unwired.
using UnityEngine;

namespace Com.TheFallenGames.OSA.Core
{
    static class OSAUtil
    {
        // An inactive blank child of parent: its copies answer component lookups as the prefab would.
        internal static GameObject MakeBlankTemplate(string name, Transform parent)
        {
            GameObject go = Runtime.MakeBlankChild(parent, name);
            go.SetActive(false);
            return go;
        }

        // What the editor wires into the project's own parameter fields (prefab references, lists).
        // Prefab references made this way are item templates: kept inactive, as the editor's would be.
        internal static void WireProjectFields(object parameters, Transform owner)
        {
            Runtime.Wire(parameters, parameters.GetType(), owner, 1);
            foreach (var f in parameters.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                GameObject go = f.GetValue(parameters) switch { GameObject g => g, Component c => c.gameObject, _ => null };
                if (go != null && go.m_Blank && go.transform.parent == owner) go.SetActive(false);
            }
        }
    }
}
