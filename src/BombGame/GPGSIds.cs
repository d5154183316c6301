/*
 * Holds constant identifier strings for the wave and tutorial achievements and the best-score
 * leaderboard.
 */
namespace BombGame
{
    public static class GPGSIds
    {
        /// <summary>
        /// Const values are copied into the code that uses them, so changing one requires
        /// rebuilding that code.
        /// </summary>
        public const string achievement_40_waves = "<ACHIEVEMENT_40_WAVES_ID>";
        public const string achievement_30_waves = "<ACHIEVEMENT_30_WAVES_ID>";
        public const string achievement_10_waves = "<ACHIEVEMENT_10_WAVES_ID>";
        public const string achievement_welcome = "<ACHIEVEMENT_WELCOME_ID>";
        public const string achievement_20_waves = "<ACHIEVEMENT_20_WAVES_ID>";
        public const string leaderboard_best_score = "<LEADERBOARD_BEST_SCORE_ID>";
        public const string achievement_tutoral = "<ACHIEVEMENT_TUTORIAL_ID>";
    }
}
