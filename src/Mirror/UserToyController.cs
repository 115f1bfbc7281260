using System.Collections.Generic;

namespace Mirror
{
    /// <summary>
    /// ToyDic maps a toy index ("0", "1", ...) to the damage number prefab of its hits, one a toy
    /// slot like the homing effects of SendToysAttack.
    /// </summary>
    public static class UserToyController
    {
        public static Dictionary<string, string> ToyDic = new Dictionary<string, string>
        {
            { "0", "NumberYellowFlame1" },
            { "1", "NumberYellowFlame2" },
            { "2", "NumberYellowFlame3" },
            { "3", "NumberYellowFlame4" },
        };
    }
}
