/*
 * Message-only exceptions; RumInfoException subclasses RumException, so a RumException handler
 * catches both.
 */
using System;

namespace RALVEREL
{
    public class RumException : Exception
    {
        public RumException(string message) : base(message) { }
    }

    public class RumInfoException : RumException
    {
        public RumInfoException(string message) : base(message) { }
    }
}
