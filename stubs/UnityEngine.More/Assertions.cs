// Stand-in for UnityEngine.Assertions: does the real work; a failed check throws AssertionException.
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message)
            : base(message)
        {
        }
    }

    public static class Assert
    {
        public static void IsNotNull(object value, string message)
        {
            if (value == null || (value is Object o && o == null))
                throw new AssertionException("Value was null. " + message);
        }
    }
}
