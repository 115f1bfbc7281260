// Stand-in for I2 Localization (I2.Loc): the look-ups go to the game's own text tables through
// ScriptLocalization.Resolver, which the game sets; until it does, a term reads as itself.
using System;

namespace I2.Loc
{
    public static class ScriptLocalization
    {
        /// <summary>Turns a term into its text; set by the game to read its own tables.</summary>
        public static Func<string, string> Resolver = term => term;

        public static string Get(string term) => Resolver(term);
    }
}
