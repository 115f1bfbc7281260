using System.Numerics;

namespace Mirror
{
    /// <summary>
    /// Keeps the rewards of boss and gatekeeper battles until the result is shown.
    /// </summary>
    public class BattleResultDataManager
    {
        private static BattleResultDataManager _instance;

        public static BattleResultDataManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BattleResultDataManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Hands over the final result of the battle and returns the total reward of the boss and
        /// gatekeeper battles.
        /// </summary>
        public BigInteger TransferFinalBattleResultData(bool isFirstBossBattle, BigInteger characterBonus, EnumDict.ResultEvaluationType bossEvaluation, EnumDict.ResultEvaluationType resultEvaluation)
        {
            return BigInteger.Zero;
        }
    }
}
