/*
 * Animates one score row that reveals "description count x score" in four stages and then adds
 * count × score to TotalScoreUpdate. The Animate coroutine steps index forward whenever its
 * accumulator reaches UpdateTick. Update redraws the text for the current index while canUpdate is
 * set. The row is started by SetParametersAndStart, or by SetParameters followed by
 * StartAnimation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace VELVADOR
{
	public class TextUpdate : MonoBehaviour
	{
		public string DescriptionText;
		public Text ScoreText;
		public TotalScoreUpdate TotalScoreUpdate;

		/// <summary>
		/// The accumulator grows by 10 per second. The default of 10 gives about one second per
		/// stage and about four seconds for the whole row.
		/// </summary>
		public float UpdateTick = 10;

		private int counter;
		private int scoreToAdd;

		private int index;

		private bool canUpdate;

		private bool multiplyCounter;

		private void Awake()
		{
			if (ScoreText == null)
				ScoreText = GetComponent<Text>();
		}

	    private IEnumerator Animate()
	    {
            float i = 0;

            // index is never reset. A second start after the row has finished skips the loop and
            // adds the score again at once.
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

			// Example: counter 3 and scoreToAdd 1000 add 3000 to the total.
			TotalScoreUpdate.AddScore(counter * scoreToAdd);
	    }

		private void Update()
		{
			if (canUpdate)
				UpdateText();
		}

		private void UpdateText()
		{
			// index 4 matches no case, so the text stays at the stage 3 form.
			switch (index)
			{
				case 0:
					ScoreText.text = DescriptionText + " " + 0;
					break;
				case 1:
					ScoreText.text = DescriptionText + " " + counter;
					break;
				case 2:
					ScoreText.text = DescriptionText + " " + counter + " x ";
					break;
				case 3:
					ScoreText.text = DescriptionText + " " + counter + " x " + scoreToAdd;
					break;
			}
		}

		public void SetParametersAndStart(int c, int score)
		{
			counter = c;
			scoreToAdd = score;

			canUpdate = true;

			StartCoroutine(Animate());
		}

		public void SetParameters(int c, int score)
		{
			counter = c;
			scoreToAdd = score;
		}

		public void StartAnimation()
		{
		    canUpdate = true;
            StartCoroutine(Animate());
		}
	}
}
