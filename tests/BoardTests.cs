/*
 * Drives the pinball board the way the host does. Each test opens the board through Play.Board,
 * fires balls with the spin and stop-spin taps, stands in for collisions with "hit TAG" or
 * Program.Touch, and advances Engine frames. It then reads the board's texts, the static game
 * data, and the credit that MyTools.GetLong reads back from PlayerPrefs. Frame counts matter,
 * because several asserts look at a state a set number of frames after an action, and Destroy only
 * takes effect at frame end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The board, played as the host plays it.
public class BoardTests : Play
{
	[Fact]
	public void BoardStartsWithRandomReelsTextsAStarAndTheSavedMissionCount()
	{
		PlayerPrefs.SetInt("Ads_cnt", 5);
		StarSpinUI board = Board();
		// Each reel's image 2 must be one of the even-indexed sprites of Roll_Tx, whatever Random
		// picked.
		Assert.All(board.Js_Roll, roll => Assert.Contains(roll.Roll_Img[2].sprite, board.Roll_Tx.Where((s, i) => i % 2 == 0)));
		Assert.Equal(new[] { "0", "10000", "80", "0" }, new[] { board.Txt_SpinCnt.text, board.Txt_MyCredit.text, board.Txt_TotalBet.text, board.Txt_WinScore.text });
		Assert.Equal("Spin", Live<Ani_StartSpin>().tag);
		// Ads_cnt saved as 5 reads 4 on the opened board, so opening counts it down by one.
		Assert.Equal(4, board.Ads_cnt);
		Assert.Equal("PA_Play", StarSpinUI.PlayFlow_A);
	}

	[Fact]
	public void FireBallsTakeTheirBetFromTheCredit()
	{
		StarSpinUI board = Board();
		Ani_Ball ball = FireOne();
		Assert.Equal(board.Js_FireStation.ballTmp.transform.position, ball.transform.position);
		Assert.Equal(80, ball.bet);
		// One ball at bet 80 leaves 10000 - 80 = 9920 saved, and the credit text carries a
		// thousands separator.
		Assert.Equal(9920, SavedCredit);
		Assert.Equal("9,920", board.Txt_MyCredit.text);
		Assert.True(board.BTN_Spin.gameObject.activeSelf);
		// After firing was stopped, 250 more frames still leave a single ball alive.
		Frames(250);
		Assert.Single(Object.FindObjectsOfType<Ani_Ball>());

		// A credit of 50 is below the bet of 80, so the spin tap fires nothing and opens a
		// Watch_Ads tip, because a video is flagged loaded.
		S8_Data.MyCredit = 50;
		AdmobInfo.IsVideoLoaded = "Yes";
		Program.Tap("FUN_BTN_SPIN");
		Frames(2);
		Assert.True(board.BTN_Spin.gameObject.activeSelf);
		Assert.Single(Object.FindObjectsOfType<Ani_Ball>());
		Assert.Equal("Watch_Ads", board.Js_Tip.Go_Type);
		Assert.Contains("No Chips", board.Js_Tip.TM_Text.text);
		Program.Tap("Fun_BTN_NO");
		Frames(2);
		Assert.False(board.Tip.activeSelf);
	}

	[Fact]
	public void BetDoublesUpToBetMaxThenStartsAgain()
	{
		StarSpinUI board = Board();
		string bets = "";
		for (int i = 0; i < 6; i++)
		{
			// Each tap doubles the bet: 80, 160, 320, 640, 1280, 2560, and the tap past BetMax
			// 2560 goes back to 80.
			Program.Tap("Fun_BTN_BET");
			bets += board.Txt_TotalBet.text + " ";
		}
		Assert.Equal("160 320 640 1280 2560 80 ", bets);
		// With credit above one million, seven doublings reach 80 × 2^7 = 10240, beyond the BetMax
		// of 2560. The eighth tap wraps to 80.
		S8_Data.MyCredit = 1000001;
		for (int i = 0; i < 7; i++) Program.Tap("Fun_BTN_BET");
		Assert.Equal(10240, S8_Data.TotalBet);
		Program.Tap("Fun_BTN_BET");
		Assert.Equal(80, S8_Data.TotalBet);
	}

	[Fact]
	public void SoundOffPausesAndSwapsTheSprite()
	{
		StarSpinUI board = Board();
		Program.Tap("Fun_Btn_SoundOff");
		Assert.True(AudioListener.pause);
		Assert.Same(board.Sound_Tx[1], board.MyBTN_SoundOff.image.sprite);
		Program.Tap("Fun_Btn_SoundOff");
		Assert.False(AudioListener.pause);
		Assert.Same(board.Sound_Tx[0], board.MyBTN_SoundOff.image.sprite);
	}

	[Fact]
	public void ExitSavesTheCreditAndGoesBackToLoading()
	{
		PlayerPrefs.SetInt("Ads_cnt", 9);
		Board();
		FireOne();
		Program.Tap("hit Spin");
		Frames(100);
		// Two balls at 80 each give 10000 - 160 = 9840. Exit stores it in GameData and PlayerPrefs
		// before any frame runs.
		FireOne();
		Program.Tap("hit Spin");
		Program.Tap("FUN_BTN_Exit");
		Assert.Equal(9840, GameData.MyCredit);
		Assert.Equal(9840, SavedCredit);
		// One frame is needed before the board and its targets are gone, because destroyed objects
		// are taken away at frame end.
		Frames(1);
		Assert.Null(Live<StarSpinUI>());
		Assert.Empty(Object.FindObjectsOfType<Ani_StartSpin>());
		Assert.Equal(9840, GameData.MyCredit);
		Assert.NotNull(Live<Ani_Loading>());

		// Left mid-roll with a spin queued: back on the board, a new star's spin rolls.
		Assert.Equal("0", Board().Txt_SpinCnt.text);
		// NeedSpin_Cnt falling to 0 shows that the queued spins were rolled on the new board.
		FireOne();
		Program.Tap("hit Spin");
		Assert.True(FramesUntil(() => GameData.NeedSpin_Cnt == 0, 100));
	}

	[Fact]
	public void TargetsEnterEvery40FramesAndASideWallTakesThemAway()
	{
		Board();
		// Board() ran 1 frame and 38 more make 39, so still one target; the 40th frame brings the
		// second.
		Frames(38);
		Assert.Single(Object.FindObjectsOfType<Ani_StartSpin>());
		Frames(1);
		Ani_StartSpin[] targets = Object.FindObjectsOfType<Ani_StartSpin>();
		Assert.Equal(2, targets.Length);
		// The wall receives OnCollisionEnter2D with the target, and the target receives
		// OnTriggerEnter2D with the wall's Collider2D if the wall has one.
		Program.Touch(GameObject.FindWithTag("Wall_LR"), targets[0].gameObject);
		Frames(1);
		Assert.Equal(new[] { targets[1] }, Object.FindObjectsOfType<Ani_StartSpin>());
	}

	[Fact]
	public void AStarHitSpinsTheReelsAndTheWinIsCountedIntoTheCredit()
	{
		PlayerPrefs.SetInt("Ads_cnt", 5);
		StarSpinUI board = Board();
		FireOne();
		S8_Data.NoWin_Cnt = 5;
		Program.Tap("hit Spin");
		// Before any frame, the hit queues the ball's bet of 80 in SpinArr and raises NeedSpin_Cnt
		// to 1.
		Assert.Equal(new object[] { 80 }, S8_Data.SpinArr.Cast<object>());
		Assert.Equal(1, GameData.NeedSpin_Cnt);
		Frames(1);
		Assert.Null(Live<Ani_Ball>());
		Assert.True(FramesUntil(() => StarSpinUI.PlayFlow_A == "PA_Roll", 100));
		Assert.Equal("80", board.Txt_NowTotalBet.text);
		Assert.True(FramesUntil(() => StarSpinUI.PlayFlow_A != "PA_Roll", 200));
		for (int i = 0; i < 9; i++)
		{
			// Reel i stops on Roll_Tx[2 × Roll_Fin[i]] in image 1, so Roll_Fin[i] = 3 shows
			// Roll_Tx[6]; its box is shown only where Roll_Win[i] is 1.
			Assert.Same(board.Roll_Tx[2 * S8_Data.Roll_Fin[i]], board.Js_Roll[i].Roll_Img[1].sprite);
			Assert.Equal(S8_Data.Roll_Win[i] == 1, board.Js_Roll[i].Roll_Box.gameObject.activeSelf);
		}
		long win = S8_Data.WinScore;
		Assert.True(win > 0);
		Assert.Equal(win.ToString(), board.Txt_WinScore.text);
		// The win is counted into the credit over frames. Once the flow is back at PA_Play, both
		// the stored and the saved credit are 9920 + win.
		Assert.True(FramesUntil(() => StarSpinUI.PlayFlow_A == "PA_Play", 1000));
		Assert.Equal(9920 + win, S8_Data.MyCredit);
		Assert.Equal(9920 + win, SavedCredit);
	}

	[Fact]
	public void ABigWinPanelCountsUpToTheWin()
	{
		PlayerPrefs.SetInt("Ads_cnt", 5);
		Board();
		FireOne();
		// With NowPlay_Cnt equal to Next_9Type_Cnt, the test expects a BigWin panel whose score
		// counts up until it equals WinScore.
		S8_Data.NowPlay_Cnt = S8_Data.Next_9Type_Cnt;
		Program.Tap("hit Spin");
		Assert.True(FramesUntil(() => Live<Ani_BigWin>() != null, 400));
		Ani_BigWin panel = Live<Ani_BigWin>();
		Assert.True(FramesUntil(() => panel.TM_Score.text == S8_Data.WinScore.ToString(), 200));
	}

	// A target put on the board as AutoAddItem puts it, then hit by a fired ball.
	private static void HitTarget(string prefab, string tag)
	{
		StarSpinUI board = Board();
		// The target is parented to the board and given a frame, so its Start runs before the ball
		// is fired.
		Open("Prefabs/" + prefab).transform.SetParent(board.transform);
		Frames(1);
		FireOne();
		Program.Tap("hit " + tag);
	}

	[Fact]
	public void ACoinBoxHitPaysItsRateTimesTheBallsBet()
	{
		HitTarget("CoinBox_x5", "CoinBox");
		Frames(1);
		// Rate 5 × bet 80 = 400 is added to 9920 after one frame, and CoinBoxWin stays empty.
		Assert.Equal(9920 + 5 * 80, SavedCredit);
		Ani_BoxCoinAdd coins = Live<Ani_BoxCoinAdd>();
		Assert.Equal("+ 400", coins.Txt_CoinBox.text);
		Assert.Equal(0, S8_Data.CoinBoxWin.length);
		// The "+ 400" popup is gone 32 frames later.
		Frames(32);
		Assert.Null(Live<Ani_BoxCoinAdd>());
	}

	[Fact]
	public void AGhostHitLosesTheBallAndWinsNothing()
	{
		// The ball is lost, no spin is queued, and the credit keeps only the bet deducted.
		HitTarget("NoSpin", "NoSpin");
		Frames(100);
		Assert.Null(Live<Ani_Ball>());
		Assert.Equal(0, GameData.NeedSpin_Cnt);
		Assert.Equal(9920, S8_Data.MyCredit);
	}

	[Fact]
	public void AMissionPaysThenWaitsOnAnInterstitialAndPlaysOn()
	{
		// Ads_cnt 1 counts down to 0 on opening. That pays 1000 at once (11000 saved) and opens a
		// ShowAD tip.
		PlayerPrefs.SetInt("Ads_cnt", 1);
		StarSpinUI board = Board();
		Assert.Equal(11000, SavedCredit);
		Assert.Equal(0, PlayerPrefs.GetInt("Ads_cnt"));
		Assert.Equal("ShowAD", board.Js_Tip.Go_Type);
		Assert.True(board.Tip.activeSelf);
		// With an interstitial flagged ready, OK shows the wait panel for under 95 frames, sets
		// the flag to Show and stores Ads_cnt 2.
		AdmobInfo.IsAdInterstitial = "Yes";
		Program.Tap("Fun_BTN_OK");
		Frames(1);
		Assert.True(board.WaitUI.activeSelf);
		Assert.True(FramesUntil(() => !board.WaitUI.activeSelf, 95));
		Assert.Equal("Show", AdmobInfo.IsAdInterstitial);
		Assert.Equal(2, PlayerPrefs.GetInt("Ads_cnt"));
		Assert.Equal("PA_Play", StarSpinUI.PlayFlow_A);
	}

	[Fact]
	public void AWatchedVideoOnTheBoardPaysAndStopsFiring()
	{
		StarSpinUI board = Board();
		// No frame has fired a ball yet, so the video pays 10000 + 5000. It also resets the
		// doubled bet to 80 and stops firing.
		Program.Tap("FUN_BTN_SPIN");
		Program.Tap("Fun_BTN_BET");
		AdmobInfo.IsVideoShowed = "Show_Ok";
		Frames(1);
		Assert.Equal(15000, SavedCredit);
		Assert.Contains("+ 5000", board.Js_Tip.TM_Text.text);
		Assert.Equal(80, S8_Data.TotalBet);
		Assert.False(board.IsSpinBall);
	}

	[Fact]
	public void SceneryNailsStationBackgroundTopMenuAndBottomWall()
	{
		StarSpinUI board = Board();
		SpriteRenderer nail = (SpriteRenderer)GameObject.FindWithTag("Nail").GetComponent("SpriteRenderer");
		FireOne();
		Program.Tap("hit Nail");
		Assert.Equal(Color.red, nail.color);
		// The nail stays red through 14 frames and turns white on the 15th.
		Frames(14);
		Assert.Equal(Color.red, nail.color);
		Frames(1);
		Assert.Equal(Color.white, nail.color);

		// A side wall touching the fire station sets its moive_x to 0.01.
		Program.Touch(GameObject.FindWithTag("Wall_LR"), board.Js_FireStation.gameObject);
		Assert.Equal(0.01f, board.Js_FireStation.moive_x);

		Transform background = Live<Ani_BackGround>().transform;
		// Starting from x = -29.95, after one frame the background moves to a larger x on the next
		// frame.
		background.position = new Vector3(-29.95f, 0, 0);
		Frames(1);
		float turned = background.position.x;
		Frames(1);
		Assert.True(background.position.x > turned);

		// The top menu rises 0.5 in localPosition.y per frame.
		float top = board.TopMenu.rectTransform.localPosition.y;
		Frames(1);
		Assert.Equal(top + 0.5f, board.TopMenu.rectTransform.localPosition.y);

		// The bottom wall takes the ball away by the next frame.
		Program.Tap("hit Wall");
		Frames(1);
		Assert.Null(Live<Ani_Ball>());
	}
}
