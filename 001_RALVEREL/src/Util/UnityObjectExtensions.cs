namespace Util
{
    /// <summary>
    /// Null checks for Unity objects. IsAssigned uses Unity's own null test, so a destroyed object
    /// counts as not assigned; IsRealNull tests the C# reference only.
    /// </summary>
    public static class UnityObjectExtensions
    {
        public static bool IsAssigned(this UnityEngine.Object obj)
        {
            return obj != null;
        }

        public static bool IsNotAssigned(this UnityEngine.Object obj)
        {
            return obj == null;
        }

        public static bool IsNull(this UnityEngine.Object obj)
        {
            return obj == null;
        }

        public static bool IsRealNull(this UnityEngine.Object obj)
        {
            return ReferenceEquals(obj, null);
        }

        /// <summary>The object when assigned, otherwise a real null (so ?. and ?? work on it).</summary>
        public static T GiveBackIfAssigned<T>(this T obj) where T : UnityEngine.Object
        {
            return obj != null ? obj : null;
        }
    }
}
