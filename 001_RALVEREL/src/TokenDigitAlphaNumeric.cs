using System.Security.Cryptography;

namespace RALVEREL
{
    /// <summary>
    /// Issues a random token of the given length made of digits and upper/lower case letters.
    /// </summary>
    public class TokenDigitAlphaNumeric : ITokenGeneratorString
    {
        private const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        private readonly int _length;

        public TokenDigitAlphaNumeric(int length)
        {
            _length = length < 0 ? 0 : length;
        }

        public string Issue()
        {
            char[] token = new char[_length];
            for (int i = 0; i < _length; ++i)
                token[i] = Chars[RandomNumberGenerator.GetInt32(Chars.Length)];

            return new string(token);
        }
    }
}
