namespace RALVEREL
{
    /// <summary>
    /// Issues min, min+1, ... max and then starts again at min. Safe to call from several threads.
    /// </summary>
    public class TokenIncrement : ITokenGeneratorInt
    {
        private readonly int _min;
        private readonly int _max;
        private int _next;
        private readonly object _lock = new object();

        public TokenIncrement(int min, int max)
        {
            _min = min;
            _max = max < min ? min : max;
            _next = _min;
        }

        public int Issue()
        {
            lock (_lock)
            {
                int token = _next;
                _next = token >= _max ? _min : token + 1;
                return token;
            }
        }
    }
}
