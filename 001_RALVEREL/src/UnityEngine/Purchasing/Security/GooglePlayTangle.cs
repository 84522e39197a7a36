namespace UnityEngine.Purchasing.Security {
    public class GooglePlayTangle
    {
        /// <summary>
        /// Decoded once at type initialization; it must stay valid Base64 or first use throws.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("GooglePlayPublicKeyPlaceholder==");
        private static int[] order = new int[] { 7,11,11,7,12,5,13,13,9,12,12,13,13,13,14 };
        private static int key = 34;

        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
            if (IsPopulated == false)
                return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
