namespace RALVEREL
{
    /// <summary>
    /// Division and modulo that give a fallback value instead of throwing (or giving infinity)
    /// when the divisor is zero.
    /// </summary>
    public static class MathExtensions
    {
        public static int SafeDivide(this int a, int b, int fallback = 0) => b == 0 ? fallback : a / b;
        public static long SafeDivide(this long a, long b, long fallback = 0) => b == 0 ? fallback : a / b;
        public static float SafeDivide(this float a, float b, float fallback = 0f) => b == 0f ? fallback : a / b;
        public static double SafeDivide(this double a, double b, double fallback = 0d) => b == 0d ? fallback : a / b;

        public static int SafeModular(this int a, int b, int fallback = 0) => b == 0 ? fallback : a % b;
        public static long SafeModular(this long a, long b, long fallback = 0) => b == 0 ? fallback : a % b;
    }
}
