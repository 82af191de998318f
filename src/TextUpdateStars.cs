/*
 * Animates the star row in four stages: current stars, then current plus the stars gained, then
 * the new total, each shown out of maxStars. Unlike the other rows it adds nothing to
 * TotalScoreUpdate. Summary calls SetParametersStars at the start, then SetParametersScore after
 * achievements and then StartAnimation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace VELVADOR
{
	public class TextUpdateStars : MonoBehaviour
	{
		public string DescriptionText;
		public Text ScoreText;
		public TotalScoreUpdate TotalScoreUpdate;

		public float UpdateTick = 10;

		private int counter;
		private int scoreToAdd;

		private int index;

		private bool canUpdate;

		private bool multiplyCounter;

	    private int maxStars;
	    private int currentStars;

		private int newStarTotal;

		private void Awake()
		{
			if (ScoreText == null)
				ScoreText = GetComponent<Text>();
		}

	    /// <summary>
	    /// This only advances index, about one stage per second at the default tick. No score
	    /// leaves this row.
	    /// </summary>
	    private IEnumerator Animate()
	    {
            float i = 0;

            while (index < 4)
            {
                i += 10 * Time.deltaTime;

                if (i == 0)
                {
                    canUpdate = true;
                }
                else if (i >= UpdateTick)
                {
                    i = 0;
                    index++;
                }
				
	            yield return null;
            } 

	    }

		private void Update()
		{
			if (canUpdate)
				UpdateText();
		}

		private void UpdateText()
		{
			switch (index)
			{
				case 0:
					ScoreText.text = DescriptionText + " " + currentStars + " / " + maxStars;
					break;
				case 1:
					ScoreText.text = DescriptionText + " " + counter + " / " + maxStars;
					break;
				case 2:
					ScoreText.text = DescriptionText + " " + counter + " + " + scoreToAdd + " / " + maxStars;
					break;
				case 3:
					ScoreText.text = DescriptionText + " " + newStarTotal + " / " + maxStars;
					break;
			}
		}

		public void SetParametersAndStart(int c, int score, int maxStars, int currentStars)
		{
			counter = c;
			scoreToAdd = score;

			canUpdate = true;

		    this.maxStars = maxStars;
		    this.currentStars = currentStars;

			StartCoroutine(Animate());
		}

		public void SetParametersStars(int maxStars, int currentStars)
		{
		    this.maxStars = maxStars;
		    this.currentStars = currentStars;

			// The text is written here directly, because Update redraws only after StartAnimation
			// sets canUpdate.
			ScoreText.text = DescriptionText + " " + currentStars + " / " + maxStars;
		}

	    public void SetParametersScore(int c, int score)
	    {
		    // counter takes currentStars, and c is used only in the product. Example: currentStars
		    // 4, c = 2, score 3 gives scoreToAdd 6 and newStarTotal 10. The stages then show "4",
		    // "4", "4 + 6" and "10".
		    counter = currentStars;
			scoreToAdd = c * score;

		    newStarTotal = scoreToAdd + currentStars;
	    }

		public void StartAnimation()
		{
		    canUpdate = true;
            StartCoroutine(Animate());
		}
	}
}
