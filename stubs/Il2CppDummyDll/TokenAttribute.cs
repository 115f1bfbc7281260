// Stand-in for Il2CppDummyDll.TokenAttribute: a marker the sources carry on their types and
// members; nothing reads it.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TokenAttribute : Attribute
    {
        public string Token;
    }
}
