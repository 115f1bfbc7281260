namespace Mirror
{
    /// <summary>
    /// The login bonus state of one run, made anew at each reincarnation.
    /// </summary>
    public class LoginBonusManager
    {
        public int consecutiveDayBonus;
    }
}
