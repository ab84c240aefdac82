namespace AR.Common
{
    /// <summary>
    /// Helpers shared by the AR projects.
    /// </summary>
    internal static class ARHelpers
    {
        /// <summary>
        /// Ids of the marker-driven game objects; they are marker ids, so each must be distinct.
        /// </summary>
        public static class GameObjectID
        {
            public const int Player = 1;
            public const int OpponentEasy = 2;
            public const int OpponentChallenging = 3;
            public const int OpponentExtreme = 4;
        }
    }
}
