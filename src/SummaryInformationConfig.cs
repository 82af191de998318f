namespace VELVADOR
{
    /// <summary>
    /// Results of the finished race that the summary screen shows.
    /// </summary>
    public class SummaryInformationConfig
    {
        public float PlayerBestTime;
        public int ScorePickupsAmount;
        public int ScoreForPickups;
        public AchievementConfig[] Achievements;
    }
}
