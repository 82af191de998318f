namespace VELVADOR
{
    /// <summary>
    /// Achievement that unlocks once its steps are done.
    /// </summary>
    public class AchievementConfig
    {
        public bool Unlocked;
        public int StepsToUnlock = 1;

        private int steps;

        public void Instantiation()
        {
            steps = 0;
            Unlocked = false;
        }

        public void UnlockStep()
        {
            steps++;

            if (steps >= StepsToUnlock)
                Unlocked = true;
        }
    }
}
