namespace Mirror
{
    /// <summary>
    /// Raised when the player starts looking at another grid cell, so the enemy marker is updated.
    /// </summary>
    public static class InteractionController
    {
        public static bool IsEnemyPositionLookingDifferent;
    }
}
