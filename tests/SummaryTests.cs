using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELVADOR
{
    /// <summary>
    /// The end-of-race summary screen, run from Summary.Start through the frame loop.
    /// </summary>
    public class SummaryTests
    {
        public SummaryTests()
        {
            EngineLoop.Reset();
        }

        [Fact]
        public void RowsCountIntoTheTotalAndUnlockedAchievementsRaiseTheStars()
        {
            // The example's race: 2 of 3 achievements unlocked, 83.7 s, car bonus 4 at 250,
            // 12 pickups at 50, 5 of 30 stars and 3 stars an achievement.
            var summary = SummaryScene.Create();
            // Worked total: 2000 from two achievements, 2053 from the race time, 1000 from the car
            // bonus and 600 from pickups give 5653. The stars rise from 5 by 3 for each of the 2
            // unlocked achievements, to 11.
            Program.Run(100);

            Assert.Equal("Achievements 2 x 1000", summary.AchievementsTextUpdate.ScoreText.text);
            Assert.Equal("Race time 01.23: 2000 + 53", summary.RaceTimeTextUpdate.ScoreText.text);
            Assert.Equal("Used car 4 x 250", summary.UsedCarsTextUpdate.ScoreText.text);
            Assert.Equal("Pickups 12 x 50", summary.PickupsTextUpdate.ScoreText.text);
            Assert.Equal("Stars 11 / 30", summary.StarsTextUpdate.ScoreText.text);
            Assert.Equal("Total " + (2 * 1000 + (2000 + 53) + 4 * 250 + 12 * 50), summary.TotalScoreUpdate.ScoreText.text);
            Assert.Equal(5 + 2 * 3, summary.StarManager.Stars);
            Assert.True(summary.PlayButton.enabled);
        }

        [Fact]
        public void WithNoAchievementsTheAchievementsRowIsNotCounted()
        {
            var summary = SummaryScene.Create();
            // The config changes after Create but before the first frame, so Start already sees no
            // achievements. The row's text is then never set and stays null, the total drops to
            // 3653, and the stars stay at 5.
            SummaryInformationManager.GetInstance().GetConfig().Achievements = new AchievementConfig[0];
            Program.Run(100);

            Assert.Null(summary.AchievementsTextUpdate.ScoreText.text);
            Assert.Equal("Total " + ((2000 + 53) + 4 * 250 + 12 * 50), summary.TotalScoreUpdate.ScoreText.text);
            Assert.Equal(5, summary.StarManager.Stars);
        }

        [Fact]
        public void OnTheLastLevelThePlayButtonIsShownButDisabled()
        {
            var summary = SummaryScene.Create();
            // Level 2 counts as the last level here, and it is set before the first step.
            summary.LevelManager.CurrentLevel = 2;
            EngineLoop.Step(Program.FrameTime);

            Assert.True(summary.PlayButton.gameObject.activeSelf);
            Assert.False(summary.PlayButton.enabled);
        }

        [Fact]
        public void EscapeAndTheButtonsAskForTheirLevels()
        {
            var summary = SummaryScene.Create();
            EngineLoop.Step(Program.FrameTime);

            summary.ReturnToMainMenu();
            Assert.Equal("MainMenu", Application.loadedLevelName);
            // A released Escape only acts in the next step, which asks for the garage.
            EngineLoop.ReleaseKey(KeyCode.Escape);
            EngineLoop.Step(Program.FrameTime);
            Assert.Equal("Garage", Application.loadedLevelName);
            summary.PlayNextlevel();
            Assert.Equal("Level2", Application.loadedLevelName);
            summary.ReturnToGarage();
            Assert.Equal("Garage", Application.loadedLevelName);
        }

        [Fact]
        public void FormatTimeShowsMinutesAndSeconds()
        {
            // FormatTime is called on a bare row, outside the frame loop. With fractions, a colon
            // comes before the seconds and two decimals follow them. Zero gives colon-separated
            // zeros even without fractions.
            var row = new GameObject("Row").AddComponent<TextUpdateRaceTime>();

            Assert.Equal("01.05", row.FormatTime(65, false, 2));
            Assert.Equal("01:05.50", row.FormatTime(65.5f, true, 2));
            Assert.Equal("00:00", row.FormatTime(0, false, 2));
            Assert.Equal("00:00:00", row.FormatTime(0, true, 2));
        }
    }
}
