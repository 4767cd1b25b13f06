using Xunit;

// The slot rules, straight on S8_Data as StarSpinUI calls it.
public class SlotRulesTests : Play
{
	// Check_Line, Check_RollNum and Get_WinScore on the reels given, for a queued bet of 80 (8 units of 10).
	private static long Score(params int[] reels)
	{
		S8_Data.Roll_Fin = reels;
		S8_Data.SpinArr.Add(80);
		S8_Data.Check_Line();
		S8_Data.Check_RollNum();
		S8_Data.Get_WinScore();
		return S8_Data.WinScore;
	}

	[Fact]
	public void ALineOfThreePaysItsRateAndMixedSevensPayAny7()
	{
		// The middle row of 0s makes a line of three that pays Rate_Line[0] times the 10 units of
		// the bet of 80.
		Assert.Equal(S8_Data.Rate_Line[0] * 10, Score(1, 2, 3, 0, 0, 0, 1, 2, 3));
		Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 0, 0, 0 }, S8_Data.Roll_Win);
		Assert.False(S8_Data.IsBigWin);
		// red, blue, red 7: ANY 7 on the line, and three 7s counted together
		Assert.Equal((S8_Data.Rate_Line[9] + 12) * 10, Score(1, 2, 3, 7, 8, 7, 1, 2, 3));
		Assert.Equal(9, S8_Data.LineWinType[0]);
	}

	[Fact]
	public void ThreeBellsPayByCountWhileThreeLycheesDoNot()
	{
		// Three bells (4) anywhere pay 4 * 10 = 40, while the three lychees (0) pay nothing.
		Assert.Equal(4 * 10, Score(4, 0, 1, 2, 3, 4, 0, 4, 0));
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 1, 0, 1, 0 }, S8_Data.Roll_Win);
	}

	[Fact]
	public void NineDifferentPayRateLine9AndSevenOfAKindIsABigWin()
	{
		Assert.Equal(S8_Data.Rate_Line[9] * 10, Score(5, 0, 7, 2, 8, 4, 6, 3, 1));
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, S8_Data.Roll_Win);
		Assert.True(S8_Data.IsBigWin);
		// Six of a kind is not a big win, but seven is.
		Score(2, 2, 2, 2, 2, 2, 0, 1, 3);
		Assert.False(S8_Data.IsBigWin);
		Score(2, 2, 2, 2, 2, 2, 2, 1, 3);
		Assert.True(S8_Data.IsBigWin);
	}

	[Fact]
	public void GetRollFinUsesTheQueuedBetAndForcesALineAfterFiveLosses()
	{
		// After five losses the queued 160 is taken, a win is forced and the loss count goes back
		// to 0.
		S8_Data.SpinArr.Add(160);
		S8_Data.NoWin_Cnt = 5;
		S8_Data.Get_Roll_Fin();
		Assert.Equal(160, S8_Data.NowTotalBet);
		Assert.Equal(0, S8_Data.SpinArr.length);
		Assert.True(S8_Data.WinScore > 0);
		Assert.Equal(0, S8_Data.NoWin_Cnt);
	}
}
