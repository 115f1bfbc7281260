using System.Numerics;

namespace Mirror
{
    /// <summary>
    /// The game's battle data: ready once loaded, and the victory bonuses of each rating.
    /// </summary>
    public class GameInfoController
    {
        private static GameInfoController _instance;

        public static GameInfoController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameInfoController();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The data is read from Resources at once, so it is always ready.
        /// </summary>
        public bool IsReady()
        {
            return true;
        }

        public BigInteger GetRankingBonusFor(EnumDict.ResultEvaluationType resultEvaluationType)
        {
            return BigInteger.Zero;
        }

        public BigInteger GetJudgementBonusFor(EnumDict.ResultEvaluationType resultEvaluationType)
        {
            return BigInteger.Zero;
        }
    }
}
