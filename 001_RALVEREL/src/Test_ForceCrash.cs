/*
 * The private chain DummyStack1 → DummyStack2 → _ForceCrash passes a ForcedCrashCategory through
 * two extra stack frames. The last step calls UnityEngine.Diagnostics.Utils.ForceCrash.
 */
using UnityEngine;
using UnityEngine.Diagnostics;
using Util;

public class Test_ForceCrash
{
    public void ForceCrash(ForcedCrashCategory forcedCrashCategory)
    {
    }
    
    private void DummyStack1(ForcedCrashCategory forcedCrashCategory) { DummyStack2(forcedCrashCategory); }
    private void DummyStack2(ForcedCrashCategory forcedCrashCategory) { _ForceCrash(forcedCrashCategory); }
    private void _ForceCrash(ForcedCrashCategory forcedCrashCategory) => UnityEngine.Diagnostics.Utils.ForceCrash(forcedCrashCategory);
}
