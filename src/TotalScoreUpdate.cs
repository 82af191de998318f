/*
 * Shows a running total that counts up toward its target. Update redraws the text every frame.
 * Each AddScore raises targetScore and starts a coroutine that adds a fixed step per frame until
 * the total reaches the target, then snaps it there.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace VELVADOR
{
	public class TotalScoreUpdate : MonoBehaviour
	{
		public string ScoreDescription;
		public Text ScoreText;

		private int totalScore;
		private int targetScore;

		private void Awake()
		{
			if (ScoreText == null)
				ScoreText = GetComponent<Text>();
		}

		private void Update()
		{
			UpdateText();
		}

		public void AddScore(int score)
		{
			StartCoroutine(Add(score));
		}

		private IEnumerator Add(int score)
		{
			// The step depends on the score: below 1000 it is 1, from 1001 to 9999 it is 10, and
			// above 10000 it is 50. Exactly 1000 or 10000 keep 1. Example: 2053 counts in steps of
			// 10 for about 206 frames.
			int tick = 1;

			if (score < 1000)
			{
				tick = 1;
			}

			if (score > 1000 && score < 10000)
			{
				tick = 10;
			}

			if (score > 10000)
			{
				tick = 50;
			}

			// Overlapping calls share targetScore, so each loop runs toward the combined target.
			targetScore += score;

			while (totalScore < targetScore)
			{
				totalScore += tick;
				yield return null;
			}

			totalScore = targetScore;
		}

		private void UpdateText()
		{
			ScoreText.text = ScoreDescription + " " + totalScore;
		}
	}
}
