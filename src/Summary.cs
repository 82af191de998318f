/*
 * Drives the end-of-race summary screen. Start reads the summary config from the
 * SummaryInformationManager singleton and gathers values from the car, star and level managers. It
 * then runs the achievement, race time, used car, pickups and stars rows one after another. Each
 * row waits UpdateTime and then hands its numbers to a TextUpdate-style component, which animates
 * the row and feeds TotalScoreUpdate. The Escape key and the public button methods route to
 * GameManager and LevelManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace VELVADOR
{
    public class Summary : MonoBehaviour
    {
        private SummaryInformationConfig Config;

        public StarManager StarManager;
        public GameManager GameManager;
        public LevelManager LevelManager;
        public CarManager CarManager;

        public GameObject AchievementSection;
        public GameObject ScoreSection;

        public GameObject[] AchievementObjects;

        public Button PlayButton;

        public Text AchievementsText;
        public Text RaceTimeText;
        public Text UsedCarText;
        public Text PickupsText;

        public TextUpdateRaceTime RaceTimeTextUpdate;
        public TextUpdate AchievementsTextUpdate;
        public TextUpdate PickupsTextUpdate;
        public TextUpdate UsedCarsTextUpdate;
        public TextUpdateStars StarsTextUpdate;
        public TotalScoreUpdate TotalScoreUpdate;

        public float UpdateTime = 0.5f;

        public int AmountStarsPerAchievement;

        public Text TotalScore;

        private int achievementsCounter;
        /// <summary>
        /// Points per unlocked achievement. Example: three unlocked achievements pass 3 × 1000, so
        /// 3000 is added to the total.
        /// </summary>
        private int achievementsScore = 1000;
        private int raceTime;
        private int raceTimeScore;
        private int raceTimeCounter;
        private int pickupsCounter;
        private int pickupsScore;
        private int usedCarBonus;
        private int usedCarBonusScore;
        private int maxStars;

        private bool canUpdate;

        /// <summary>
        /// Unity runs an IEnumerator Start as a coroutine. Each yield return StartCoroutine waits
        /// for that child to finish, so the rows appear strictly in the order below.
        /// </summary>
        private IEnumerator Start()
        {
            Config = SummaryInformationManager.GetInstance().GetConfig();

            if (LevelManager.CheckForLastLevel())
            {
                // On the last level the play button is made visible, but its Button component is
                // disabled, so clicks do nothing.
                PlayButton.enabled = false;
                PlayButton.gameObject.SetActive(true);
            }

            // The cast drops the fraction of a second, e.g. 83.7 becomes 83, which FormatTime
            // shows as 01.23.
            raceTime = (int)Config.PlayerBestTime;

            usedCarBonus = CarManager.CurrentSelectedCar.UsedCarBonus;
            usedCarBonusScore = CarManager.GetUsedCarBonusScore();

            pickupsCounter = Config.ScorePickupsAmount;
            pickupsScore = Config.ScoreForPickups;

            maxStars = StarManager.MaxStars;

            // The star row captures StarManager.Stars before CheckAchievements adds to it. Its
            // starting figure therefore excludes stars earned on this screen.
            StarsTextUpdate.SetParametersStars(maxStars, StarManager.Stars);

            // CheckAchievements must finish first, because it fills achievementsCounter, which
            // StartStars reads.
            yield return StartCoroutine(CheckAchievements());
            yield return StartCoroutine(StartTime());
            yield return StartCoroutine(StartUsedCars());
            yield return StartCoroutine(StartPickups());
            yield return StartCoroutine(StartStars());
            
        }

        private IEnumerator StartTime()
        {
            yield return new WaitForSeconds(UpdateTime);
            // The row shows 2000 + 53 and adds that sum to the total; the race time is only
            // displayed.
            RaceTimeTextUpdate.SetParametersAndStart(53,2000,raceTime, true);
            StopCoroutine(StartTime());
        }
        private IEnumerator StartPickups()
        {
            yield return new WaitForSeconds(UpdateTime);
            PickupsTextUpdate.SetParametersAndStart(pickupsCounter,pickupsScore);
            StopCoroutine(StartPickups());
        }

        private IEnumerator StartUsedCars()
        {
            yield return new WaitForSeconds(UpdateTime);
            UsedCarsTextUpdate.SetParametersAndStart(usedCarBonus,usedCarBonusScore);
            StopCoroutine(StartUsedCars());
        }

        private IEnumerator StartStars()
        {
            yield return new WaitForSeconds(UpdateTime);
            // The row receives the achievement count and stars per achievement. TextUpdateStars
            // multiplies them to get the stars gained.
            StarsTextUpdate.SetParametersScore(achievementsCounter, AmountStarsPerAchievement);
            StarsTextUpdate.StartAnimation();
            StopCoroutine(StartStars());
        }

        /// <summary>
        /// i must be a valid index into AchievementObjects, matching the position in
        /// Config.Achievements. The object's legacy Animation component plays on unlock.
        /// </summary>
        private void UnlockAchievement(int i)
        {
            AchievementObjects[i].SetActive(true);
            AchievementObjects[i].animation.Play();

            achievementsCounter++;
            // Stars are written straight into StarManager, separately from the star row's display.
            StarManager.Stars += AmountStarsPerAchievement;
        }

        /// <summary>
        /// The loop pauses UpdateTime after every achievement, locked or not. Five achievements at
        /// 0.5 s take 2.5 s. With a null or empty list the coroutine ends before
        /// AchievementsTextUpdate starts, so that row never animates or adds score.
        /// </summary>
        private IEnumerator CheckAchievements()
        {
            var achievements = Config.Achievements;

            if (achievements == null || achievements.Length <= 0)
            {
                StopCoroutine(CheckAchievements());
                yield break;
            }

            for (int i = 0; i < achievements.Length; i++)
            {
                Debug.Log(i);
                if (achievements[i].Unlocked)
                {
                    Debug.Log("Unlock Achievement: " + i);
                    UnlockAchievement(i);
                }

                yield return new WaitForSeconds(UpdateTime);
            }

            canUpdate = true;

            AchievementsTextUpdate.SetParametersAndStart(achievementsCounter, achievementsScore);

            StopCoroutine(CheckAchievements());
        }

        /// <summary>
        /// Builds five AchievementConfig objects, calls Instantiation on each and then UnlockStep
        /// once on each.
        /// </summary>
        private AchievementConfig[] CreateAchievements()
        {
            var a = new AchievementConfig[5];
            for (int i = 0; i < a.Length; i++)
            {
                a[i] = new AchievementConfig();
                a[i].Instantiation();
            }

            a[0].UnlockStep();
            a[1].UnlockStep();
            a[2].UnlockStep();
            a[3].UnlockStep();
            a[4].UnlockStep();

            return a;
        }

        private void LateUpdate()
        {
            // Unity also reports the Android back key as Escape, so both return to the garage.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                BackButton();
            }
        }

        private void BackButton()
        {
            ReturnToGarage();
        }

        public void ReturnToGarage()
        {
            GameManager.ReturnToGarage();
        }

        public void ReturnToMainMenu()
        {
            GameManager.ReturnToMainMenu();
        }

        public void PlayNextlevel()
        {
            LevelManager.LoadNextLevel();
        }

    }
}
