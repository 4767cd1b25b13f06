/*
 * Records one coin-box win, which StarSpinUI credits as rate multiplied by bet.
 */
using System;

[Serializable]
public sealed class CoinBoxWin
{
	public int rate;

	public int bet;

	public int x;

	public int y;
}
