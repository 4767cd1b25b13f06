using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays as the host does, from an empty scene, no saves and the game's statics as at a first start.
public abstract class Play : IDisposable
{
	protected Play()
	{
		Engine.Clear();
		// DeleteAll empties the prefs in memory only; the file is rewritten only at the next Save.
		PlayerPrefs.DeleteAll();
		GamePrefabs.Register();
		// The credit lives in both GameData and S8_Data, so both are reset.
		GameData.MyCredit = S8_Data.MyCredit = 10000;
		GameData.LanguageMode = 1;
		GameData.NeedSpin_Cnt = S8_Data.NoWin_Cnt = S8_Data.NowPlay_Cnt = 0;
		S8_Data.BetMax = 2560;
		S8_Data.SpinArr.clear();
		S8_Data.CoinBoxWin.clear();
		S8_Data.IsSoundOff = AudioListener.pause = Application.HasQuit = false;
		StarSpinUI.PlayFlow_A = "PA_Init";
		AdmobInfo.IsAdInterstitial = AdmobInfo.IsVideoLoaded = AdmobInfo.IsVideoShowed = AdmobInfo.BannerCmd = UnityAdsInfo.Ads_Flow = "";
	}

	public void Dispose() => Engine.Clear();

	/// <summary>
	/// The copy runs Awake at once, while Start waits for the next frame.
	/// </summary>
	protected static GameObject Open(string path) => (GameObject)Object.Instantiate(Resources.Load(path));

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	// Plays frames until done, at most max; tells whether it got there.
	protected static bool FramesUntil(Func<bool> done, int max = 1000)
	{
		for (int i = 0; i < max && !done(); i++) Engine.Frame();
		// done is checked once more at the end, so a max of 0 still reports the state as it
		// stands.
		return done();
	}

	protected static T Live<T>() where T : Object => Object.FindObjectOfType<T>();

	// The board as BTN_S8Fruit opens it, after its first frame.
	protected static StarSpinUI Board()
	{
		Open("S8Fruit/Prefabs/PlayPinFruit");
		Frames(1);
		return Live<StarSpinUI>();
	}

	// One ball fired and started, then firing stopped.
	protected static Ani_Ball FireOne()
	{
		Program.Tap("FUN_BTN_SPIN");
		// Three frames let the station fire and the ball start before firing is stopped.
		Frames(3);
		Program.Tap("FUN_BTN_STOPSPIN");
		return Live<Ani_Ball>();
	}

	protected static long SavedCredit => MyTools.GetLong("MyS8_Credit");
}
