using System.Collections.Generic;

namespace Mirror
{
    /// <summary>
    /// ToyDic maps a toy index ("0", "1", ...) to the damage number prefab of its hits.
    /// </summary>
    public static class UserToyController
    {
        public static Dictionary<string, string> ToyDic = new Dictionary<string, string>();
    }
}
