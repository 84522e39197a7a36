#if UNITY_STANDALONE || UNITY_ANDROID || UNITY_IOS

public class AppGuardSetting
{
    public AppGuardServerAuthSetting ServerAuth;
    public AppGuardRuleSetting Rule;
}

public class AppGuardServerAuthSetting
{
    public long Timeout = 180;
}

public class AppGuardRuleSetting
{
    public IOSSetting IOS;
    public AndroidSetting Android;
    
    public class IOSSetting
    {
        public RuleRepeat Repeat;
        public RuleDensity Density;
        
        public class RuleRepeat : AppGuardRule
        {
            public int Count = 5;
        }

        public class RuleDensity : AppGuardRule
        {
            public int Ratio = 5;
            public int ConditionCount = 10;
            public int ConditionItemCount = 10;
        }
    }
    
    public class AndroidSetting
    {
        public RuleRepeat Repeat;
        public RuleEventTime EventTime;
        public RuleDensity Density;
        
        public class RuleRepeat : AppGuardRule
        {
            public int Count = 32;
        }

        public class RuleEventTime :AppGuardRule
        {
            public int ThresholdRangeMin = 0;
            public int SamplingCount = 12;
            public int ThresholdRangeMax = 8;
        }

        public class RuleDensity : AppGuardRule
        {
            public int Ratio = 5;
        }
    }

    public abstract class AppGuardRule
    {
        public bool UseDefault = true;
        public bool Enable = true;
    }
}
#endif
