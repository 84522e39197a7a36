/*
 * Gives one public method per ForcedCrashCategory value, for hooking up to UI events. Each method
 * passes its category to a Test_ForceCrash instance.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.Diagnostics;
using Util;

public class Test_ForceCrashBehaviour : MonoBehaviour
{
    Test_ForceCrash _testForceCrash;
    
    private void Awake()
    {
       // The instance is created here, so the methods below depend on Awake having run. Before
       // that the field is null.
       _testForceCrash = new Test_ForceCrash();
    }
    
    public void ForceCrash_Abort()
    {
        _testForceCrash.ForceCrash(ForcedCrashCategory.Abort);
    }
    
    public void ForceCrash_AccessViolation()
    {
        _testForceCrash.ForceCrash(ForcedCrashCategory.AccessViolation);
    }
    
    public void ForceCrash_FatalError()
    {
        _testForceCrash.ForceCrash(ForcedCrashCategory.FatalError);
    }
    
    public void ForceCrash_MonoAbort()
    {
        _testForceCrash.ForceCrash(ForcedCrashCategory.MonoAbort);
    }
    
    public void ForceCrash_PureVirtualFunction()
    {
        _testForceCrash.ForceCrash(ForcedCrashCategory.PureVirtualFunction);
    }
}
