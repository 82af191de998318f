/*
 * Sets up a summary screen after a race with fixed results. The race's numbers go into the shared
 * SummaryInformationConfig, and one Summary is made with its achievement objects and managers. It
 * gets five text rows that all report to one TotalScoreUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VELVADOR
{
    /// <summary>
    /// Builds the summary screen as its scene would, after a finished race.
    /// </summary>
    public static class SummaryScene
    {
        public static Summary Create()
        {
            // The finished race's part: a best time of 1:23, 12 pickups at 50, and 3 achievements
            // of which the first and last are unlocked.
            var config = SummaryInformationManager.GetInstance().GetConfig();
            // The config belongs to a process-wide singleton that EngineLoop.Reset does not clear,
            // so these values outlive the run.
            config.PlayerBestTime = 83.7f;
            config.ScorePickupsAmount = 12;
            config.ScoreForPickups = 50;
            config.Achievements = new AchievementConfig[3];

            var summary = new GameObject("Summary").AddComponent<Summary>();
            summary.AchievementObjects = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                config.Achievements[i] = new AchievementConfig();
                config.Achievements[i].Instantiation();
                summary.AchievementObjects[i] = new GameObject("Achievement" + i);
                summary.AchievementObjects[i].AddComponent<Animation>();
                summary.AchievementObjects[i].SetActive(false);
            }
            // Instantiation zeroed each achievement's steps and StepsToUnlock defaults to 1, so
            // one UnlockStep unlocks achievements 0 and 2 while 1 stays locked.
            config.Achievements[0].UnlockStep();
            config.Achievements[2].UnlockStep();

            // All four managers share this one object; GetComponent on it finds each by its type.
            var managers = new GameObject("Managers");
            summary.StarManager = managers.AddComponent<StarManager>();
            summary.StarManager.MaxStars = 30;
            summary.StarManager.Stars = 5;
            summary.CarManager = managers.AddComponent<CarManager>();
            summary.CarManager.CurrentSelectedCar = new CarConfig { UsedCarBonus = 4 };
            summary.CarManager.UsedCarBonusScore = 250;
            summary.GameManager = managers.AddComponent<GameManager>();
            summary.LevelManager = managers.AddComponent<LevelManager>();
            // CurrentLevel stays 0, so CheckForLastLevel is false (0 is not 3 - 1) and
            // LoadNextLevel would ask for Level2.
            summary.LevelManager.Levels = new[] { "Level1", "Level2", "Level3" };
            summary.AmountStarsPerAchievement = 3;

            summary.PlayButton = new GameObject("PlayButton").AddComponent<Button>();
            summary.PlayButton.gameObject.SetActive(false);

            // The total row is made first so that each of the five rows below can be handed this
            // same instance.
            var total = summary.TotalScoreUpdate = Row<TotalScoreUpdate>();
            total.ScoreDescription = "Total";
            summary.AchievementsTextUpdate = Row<TextUpdate>();
            summary.AchievementsTextUpdate.DescriptionText = "Achievements";
            summary.AchievementsTextUpdate.TotalScoreUpdate = total;
            summary.RaceTimeTextUpdate = Row<TextUpdateRaceTime>();
            summary.RaceTimeTextUpdate.DescriptionText = "Race time";
            summary.RaceTimeTextUpdate.TotalScoreUpdate = total;
            summary.UsedCarsTextUpdate = Row<TextUpdate>();
            summary.UsedCarsTextUpdate.DescriptionText = "Used car";
            summary.UsedCarsTextUpdate.TotalScoreUpdate = total;
            summary.PickupsTextUpdate = Row<TextUpdate>();
            summary.PickupsTextUpdate.DescriptionText = "Pickups";
            summary.PickupsTextUpdate.TotalScoreUpdate = total;
            summary.StarsTextUpdate = Row<TextUpdateStars>();
            summary.StarsTextUpdate.DescriptionText = "Stars";
            summary.StarsTextUpdate.TotalScoreUpdate = total;

            return summary;
        }

        private static T Row<T>() where T : MonoBehaviour
        {
            // The Text comes first, so the row's Awake finds it.
            var row = new GameObject(typeof(T).Name);
            row.AddComponent<Text>();
            // The new object is active, so AddComponent<T> sends the row's Awake and OnEnable at
            // once; a Text added after this line would come too late for Awake.
            return row.AddComponent<T>();
        }
    }
}
