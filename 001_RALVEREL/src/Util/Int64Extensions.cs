/*
 * Counts the characters in a long's decimal form, minus sign included. It compares against powers
 * of ten and never formats a string.
 */
using System;

namespace Util
{
    public static class Int64Extensions
    { 
        public static int Digits(this System.Int64 n) {
            // Zero passes the first test and returns 1. long.MaxValue, 9223372036854775807, fails
            // every test and falls through to 19.
            if (n >= 0)
            {
                if(n < 10L) return 1;
                if(n < 100L) return 2;
                if(n < 1000L) return 3;
                if(n < 10000L) return 4;
                if(n < 100000L) return 5;
                if(n < 1000000L) return 6;
                if(n < 10000000L) return 7;
                if(n < 100000000L) return 8;
                if(n < 1000000000L) return 9;
                if(n < 10000000000L) return 10;
                if(n < 100000000000L) return 11;
                if(n < 1000000000000L) return 12;
                if(n < 10000000000000L) return 13;
                if(n < 100000000000000L) return 14;
                if(n < 1000000000000000L) return 15;
                if(n < 10000000000000000L) return 16;
                if(n < 100000000000000000L) return 17;
                if(n < 1000000000000000000L) return 18;
                return 19;
            }
            
            // The minus sign counts as one character. So -7 returns 2 and -12345 returns 6.
            // long.MinValue, -9223372036854775808, has 19 digits and falls through to 20. Negating
            // it would overflow, which is why negatives are compared directly.
            if (n > -10L) return 2;
            if (n > -100L) return 3;
            if (n > -1000L) return 4;
            if (n > -10000L) return 5;
            if (n > -100000L) return 6;
            if (n > -1000000L) return 7;
            if (n > -10000000L) return 8;
            if (n > -100000000L) return 9;
            if (n > -1000000000L) return 10;
            if (n > -10000000000L) return 11;
            if (n > -100000000000L) return 12;
            if (n > -1000000000000L) return 13;
            if (n > -10000000000000L) return 14;
            if (n > -100000000000000L) return 15;
            if (n > -1000000000000000L) return 16;
            if (n > -10000000000000000L) return 17;
            if (n > -100000000000000000L) return 18;
            if (n > -1000000000000000000L) return 19;
            return 20;
        }
    }
}
