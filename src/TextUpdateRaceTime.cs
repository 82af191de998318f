/*
 * A race-time row. It uses the same four-stage, tick-driven reveal as TextUpdate, but every stage
 * begins with the time formatted by FormatTime. The add flag chooses between plus and minus, both
 * in the text and in the amount sent to TotalScoreUpdate. Summary fills it through
 * SetParametersAndStart after a delay.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace VELVADOR
{
	/// <summary>
	/// Race-time row; reveals "time: score + counter" (or "-") in stages and then adds score plus
	/// (or minus) counter to the total.
	/// </summary>
	public class TextUpdateRaceTime : MonoBehaviour
	{
		public string DescriptionText;
		public Text ScoreText;
		public TotalScoreUpdate TotalScoreUpdate;

		public float UpdateTick = 10;

		private int counter;
		private int scoreToAdd;
		/// <summary>
		/// The time in seconds, formatted on every redraw without a fraction.
		/// </summary>
		private int timer;

		private int index;

		private bool canUpdate;

		private bool add;

		private void Awake()
		{
			if (ScoreText == null)
				ScoreText = GetComponent<Text>();
		}

	    /// <summary>
	    /// With Summary's arguments (53, 2000, time, true), the row ends as "description time: 2000
	    /// + 53" and 2053 is added to the total.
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

			// Adds or subtracts the counter as the row's sign shows.
			TotalScoreUpdate.AddScore(add ? scoreToAdd + counter : scoreToAdd - counter);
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
					// Stage 0 shows the time with a zero score. Stages 1 to 3 then reveal the
					// score, the sign and the counter.
					ScoreText.text = DescriptionText + " " + FormatTime(timer, false, 2) + ": " + 0;
					break;
				case 1:
					ScoreText.text = DescriptionText + " " + FormatTime(timer, false, 2) + ": " + scoreToAdd;
					break;
				case 2:
				    if (add)
				    {
						ScoreText.text = DescriptionText + " " + FormatTime(timer, false, 2) + ": " + scoreToAdd + " + ";
				    }
				    else
				    {
                        ScoreText.text = DescriptionText + " " + FormatTime(timer, false, 2) + ": " + scoreToAdd + " - ";
				    }
					break;
				case 3:
                    if (add)
                    {
						ScoreText.text = DescriptionText + " " + FormatTime(timer, false, 2) + ": " + scoreToAdd + " + " + counter;
                    }
                    else
                    {
                        ScoreText.text = DescriptionText + " " + FormatTime(timer, false, 2) + ": " + scoreToAdd + " - " + counter;
                    }
					break;
			}
		}

		public void SetParametersAndStart(int c, int score, int time, bool a)
		{
			counter = c;
			scoreToAdd = score;
			timer = time;
			canUpdate = true;
			add = a;

			StartCoroutine(Animate());
		}

		public void SetParameters(int c, int score, int time, bool a)
		{
			counter = c;
			timer = time;
			add = a;
			scoreToAdd = score;
		}

		public void StartAnimation()
		{
		    canUpdate = true;
            StartCoroutine(Animate());
		}

		/// <summary>
		/// TimeValue is in seconds. Zero or negative input returns the placeholder, "00:00" without
		/// a fraction or "00:00:00" with one.
		/// </summary>
		public string FormatTime(float TimeValue, bool ShowFraction, float FractionDecimals)
		{

			string sTime = "00:00:00";
			if (!ShowFraction)
			{
				sTime = "00:00";
			}
			if (TimeValue > 0)
			{
				TimeSpan t = TimeSpan.FromSeconds(TimeValue);
				// TimeSpan.Minutes is only the 0–59 minute component, so hours are dropped: 3700 s
				// shows as 01:40.
				float minutes = t.Minutes;
				float seconds = t.Seconds;
				// This gives hundredths of a second. Integer input, as Summary passes, always
				// yields 0.
				float fraction = (TimeValue * 100) % 100;
				// "00" formatting rounds, so 99.6 would print as 100. Values of 99 or more are
				// zeroed.
				if (fraction >= 99)
					fraction = 0f;
				if (ShowFraction)
				{
					if (FractionDecimals == 2)
					{
						sTime = string.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, fraction);
					}
					else
					{
						// This branch only drops the zero padding, so 0.05 s prints as 5 rather
						// than 05.
						sTime = string.Format("{0:00}:{1:00}.{2:0}", minutes, seconds, fraction);
					}
				}
				else
				{
					// Minutes and seconds are joined by a dot: 83 s gives "01.23".
					sTime = string.Format("{0:00}.{1:00}", minutes, seconds);
				}
			}
			return sTime;
		}
	}
}
