/*
 * One serializable enemy entry: the stage it belongs to and its candy.
 */
namespace Mirror {
    /// <summary>
    /// ステージ別の敵
    /// </summary>
    [System.Serializable]
    public class EnemyData
    {
        public int StageNo;
        public int Candy;
    }
}
