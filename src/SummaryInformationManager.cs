namespace VELVADOR
{
    /// <summary>
    /// One shared instance for the whole game, holding the finished race's summary config.
    /// </summary>
    public class SummaryInformationManager
    {
        private static SummaryInformationManager instance;

        private SummaryInformationConfig config = new SummaryInformationConfig();

        public static SummaryInformationManager GetInstance()
        {
            if (instance == null)
                instance = new SummaryInformationManager();

            return instance;
        }

        public SummaryInformationConfig GetConfig()
        {
            return config;
        }
    }
}
