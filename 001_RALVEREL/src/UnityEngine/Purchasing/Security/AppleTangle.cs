namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        /// <summary>
        /// A malformed Base64 string here would throw while the class is initialized, on its first
        /// use. Otherwise every Data() call passes this same array reference.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("f2NqL11gYHsvTE4/ERgCPzk/Oz1/Y2ovTGp9e2ZpZmxue2ZgYS9OerH7fJTh3WsAxHZAO9etMfZ38GTHY2ovRmFsIT4pPysJDFoLBBwSTn91P40OeT8BCQxaEgAODvALCwwNDl1qY2ZuYWxqL2BhL3tnZnwvbGp9JYlHifgCDg4KCg8/bT4EPwYJDFpKcRBDZF+ZTobLe20EH4xOiDyFjgCSMvwkRicVx/HBurYB1lET2cQyL25hay9san17ZmlmbG57ZmBhL38gP47MCQckCQ4KCggNDT+OuRWOvBCKjIoUljJIOP2mlE+BI9u+nx3XIy9san17ZmlmbG57ai9/YGNmbHYHJAkOCgoIDQ4ZEWd7e398NSAgeIB8jm/JFFQGIJ2990tH/283kRr6fW5se2Zsai98e257amJqYXt8IT9tY2ovfHtuYWtufWsve2p9Ynwvbnh4IW5/f2NqIWxgYiBuf39jamxuEJ7UEUhf5AriUXaLIuQ5rVhDWuMJDFoSAQsZCxsk32ZIm3kG8ftkgj8eCQxaCwUcBU5/f2NqL0ZhbCE+CT8ACQxaEhwODvALCj8MDg7wPxK6NaL7AAEPnQS+Lhkhe9ozAtRtGXtnYH1me3Y+GT8bCQxaCwwcAk5/PDlVP20+BD8GCQxaCwkcDVpcPhwI43I2jIRcL9w3y76wlUAFZPAk8wsJHA1aXD4cPx4JDFoLBRwFTn9/aIAHuy/4xKMjL2B/uTAOP4O4TMCPGyTfZkibeQbx+2SCIU+p+EhCcAIJBiWJR4n4Ag4OCgoPDI0ODg9TmpF1A6tIhFTbGTg8xMsAQsEbZt5rOiwaRBpWEryb+PmTkcBftc5XX7gUspxNKx0lyAASuUKTUWzHRI8YL2BpL3tnai97Z2phL25/f2NmbG5G13mQPBtqrnibxiINDA4PDqyNDsYWffpSAdpwUJT9Kgy1WoBCUgL+YWsvbGBha2Z7ZmBhfC9gaS96fGoyKWgvhTxl+AKNwNHkrCD2XGVUaxk/GwkMWgsMHAJOf39jai9dYGB7B1E/jQ4eCQxaEi8LjQ4HP40OCz85lkMid7jig5TT/HiU/XndeD9AziFPqfhIQnAHUT8QCQxaEiwLFz8ZK+3k3rh/0ABK7ijF/mJ34ui6GBh7ZmlmbG57ai9tdi9uYXYvf259e3BOp5f23sVpkytkHt+stOsUJcwQjQ4PCQYliUeJ+GxrCg4/jv0/JQkKDwyNDgAPP40OBQ2NDg4P656mBnYvbnx8emJqfC9ubGxqf3tuYWxqL0xOP40OLT8CCQYliUeJ+AIODg4/jQu0P40MrK8MDQ4NDQ4NPwIJBs9sPHj4NQgjWeTVAC4B1bV8FkC6pKx+nUhcWs6gIE689/Tsf8LprENWqAoGcxhPWR4Re9y4hCw0SKzaYKfTcS06xSra1gDZZNutKywe+K6jKT8rCQxaCwQcEk5/f2NqL0xqfXtmaWZsbntmYGEvTnp7Z2B9Znt2PoQWhtH2RGP6CKQtPw3nFzH3Xwbc1jlwzoha1qiWtj1N9NfafpFxrl06PT47Pzw5VRgCPDo/PT82PT47P74/V+NVCz2DZ7yAEtFqfPBoUWqzX6WF2tXr898GCDi/enou");
        private static int[] order = new int[] { 6,4,50,3,28,38,28,25,22,45,37,49,44,35,55,46,42,36,46,30,45,29,23,38,38,51,50,29,32,47,46,45,59,41,47,46,43,56,44,41,48,45,53,45,45,47,55,48,55,59,57,55,52,54,56,59,56,58,59,59,60 };
        private static int key = 15;
        
        /// <summary>
        /// Public and readonly, so callers can test it before calling Data().
        /// </summary>
        public static readonly bool IsPopulated = true;
        
        public static byte[] Data() {
        	// Callers of Data() must be ready for a null result when this flag is false.
        	if (IsPopulated == false)
        		return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
