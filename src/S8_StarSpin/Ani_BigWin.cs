/*
 * Counts a win total up on a label. Each frame it first shows NoScore, then moves one step of
 * NeedShowScore into NoScore, and the step size depends on how large the remainder still is.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Ani_BigWin : MonoBehaviour
{
	public Text TM_Score;

	public long NeedShowScore;

	private long NoScore;

	public virtual void Start()
	{
		TM_Score.text = "0";
		NoScore = 0L;
	}

	public virtual void Update()
	{
		// The label is set before this frame's step, so it trails the count by one frame.
		TM_Score.text = NoScore.ToString();
		if (NeedShowScore <= 0)
		{
			return;
		}
		// Example: 250 moves by 100 twice to 50, then by 10 four times to 10, then by 1 ten times,
		// since 10 is not above 10.
		if (NeedShowScore > 10000000)
		{
			NeedShowScore -= 1000000L;
			NoScore += 1000000L;
		}
		else if (NeedShowScore > 100000)
		{
			NeedShowScore -= 100000L;
			NoScore += 100000L;
		}
		else if (NeedShowScore > 10000)
		{
			NeedShowScore -= 10000L;
			NoScore += 10000L;
		}
		else if (NeedShowScore > 1000)
		{
			NeedShowScore -= 1000L;
			NoScore += 1000L;
		}
		else if (NeedShowScore > 100)
		{
			NeedShowScore -= 100L;
			NoScore += 100L;
		}
		else if (NeedShowScore > 10)
		{
			NeedShowScore -= 10L;
			NoScore += 10L;
		}
		else if (NeedShowScore > 0)
		{
			NeedShowScore--;
			NoScore++;
		}
	}
}
