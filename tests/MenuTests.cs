/*
 * Tests the loading screen, the main menu and the message tip by opening their prefabs, tapping
 * button handlers through Program.Tap and running Engine frames. The menu's language follows
 * CultureInfo.CurrentUICulture, which two tests change and restore in finally so that later tests
 * keep the old culture. The console is swapped the same way to catch what OpenURL writes. Ad
 * results are played by setting the AdmobInfo flags before or between taps.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The loading screen, the menu and the message tip.
public class MenuTests : Play
{
	[Theory]
	[InlineData(false, 5000, 5000)]
	[InlineData(true, 30, 10000)]
	public void LoadingRestoresTheCredit(bool savedAsLong, int saved, long expected)
	{
		// A credit of 5000 stored with SetInt loads as 5000, while 30 stored through SetLong loads
		// as 10000.
		if (savedAsLong) MyTools.SetLong("MyS8_Credit", saved);
		else PlayerPrefs.SetInt("MyS8_Credit", saved);
		Program.Start();
		Frames(1);
		Assert.Equal(expected, GameData.MyCredit);
		Assert.Equal(1000, PlayerPrefs.GetInt("MyS8_JP_Score"));
		// SavedCredit is checked only for the long case: MyTools.GetLong reads an int-stored key
		// as 0, since GetString answers only string values.
		if (savedAsLong) Assert.Equal(expected, SavedCredit);
	}

	[Fact]
	public void LoadingBlinksThenGivesWayToTheMenu()
	{
		Program.Start();
		Ani_Loading loading = Live<Ani_Loading>();
		// The load text blinks off within 25 frames, and by then the 10000 credit is saved.
		Assert.True(FramesUntil(() => !loading.Txt_Load.gameObject.activeSelf, 25));
		Assert.Equal(10000, SavedCredit);
		Assert.True(FramesUntil(() => Live<Ani_GameMenu>() != null, 400));
		// showcnt stops at 16, and the loading screen is destroyed one frame after the menu
		// appears.
		Assert.Equal(16, loading.showcnt);
		Frames(1);
		Assert.Null(Live<Ani_Loading>());
	}

	[Fact]
	public void LoadingWithAnInterstitialReadyAsksToShowItAndOpensSooner()
	{
		AdmobInfo.IsAdInterstitial = "Yes";
		Program.Start();
		Ani_Loading loading = Live<Ani_Loading>();
		// With an interstitial ready, the menu comes within 140 frames, showcnt stops at 6, and
		// the flag is set to Show.
		Assert.True(FramesUntil(() => Live<Ani_GameMenu>() != null, 140));
		Assert.Equal(6, loading.showcnt);
		Assert.Equal("Show", AdmobInfo.IsAdInterstitial);
	}

	[Fact]
	public void MenuSpeaksChineseUnderZhTWAndShowsPrivacyOnAFirstStart()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("zh-TW");
		try
		{
			Ani_GameMenu menu = Open("Prefabs/GameMenu").GetComponent("Ani_GameMenu") as Ani_GameMenu;
			Frames(1);
			// zh-TW maps to SystemLanguage.ChineseTraditional, and the menu takes LanguageMode 0.
			// Without a saved PrivacyOK the banner is hidden and a privacy panel is made.
			Assert.Equal(0, GameData.LanguageMode);
			Assert.Equal("Hide", AdmobInfo.BannerCmd);
			// A copy's name is the loaded asset's name with "(Clone)" added.
			Assert.Contains(Object.FindObjectsOfType<GameObject>(), o => o.name == "PrivacyUI/PrivacyUI01(Clone)");
			Program.Tap("BTN_GetPoint");
			// With no video loaded, the get-point tip shows its zh-TW text.
			Assert.Equal("目前無影片!!", menu.Js_Tip.TM_Text.text);
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void MenuInEnglishWithPrivacyAcceptedShowsNoPanel()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		// fr-FR is neither zh-TW nor zh, so it maps to English and LanguageMode 1.
		CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
		try
		{
			PlayerPrefs.SetInt("Tiger_PinBallS8_PrivacyOK", 1);
			Open("Prefabs/GameMenu");
			Frames(1);
			Assert.Equal(1, GameData.LanguageMode);
			Assert.Equal("", AdmobInfo.BannerCmd);
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void FreePointsByVideo()
	{
		Ani_GameMenu menu = Open("Prefabs/GameMenu").GetComponent("Ani_GameMenu") as Ani_GameMenu;
		Frames(1);
		Program.Tap("BTN_GetPoint");
		// With no video, the tip explains it and hides the GO button.
		Assert.Contains("No Ad Video", menu.Js_Tip.TM_Text.text);
		Assert.False(menu.Js_Tip.obj_GO.activeSelf);
		AdmobInfo.IsVideoLoaded = "Yes";
		Program.Tap("BTN_GetPoint");
		Assert.Equal("Yes", menu.Js_Tip.TM_TextGO.text);
		// GO asks for the video by setting the flag to Show and closes the tip. Show_Ok then pays
		// 5000 after a frame and clears the flag.
		Program.Tap("Fun_BTN_GO");
		Assert.Equal("Show", AdmobInfo.IsVideoLoaded);
		Assert.False(menu.Tip.activeSelf);
		AdmobInfo.IsVideoShowed = "Show_Ok";
		Frames(1);
		Assert.Equal(15000, GameData.MyCredit);
		Assert.Equal(15000, SavedCredit);
		Assert.Contains("+ 5000", menu.Js_Tip.TM_Text.text);
		Assert.Equal("", AdmobInfo.IsVideoShowed);
	}

	[Fact]
	public void FreePointsComeAtOnceWhenNoPlugInIsReadyAtYes()
	{
		Ani_GameMenu menu = Open("Prefabs/GameMenu").GetComponent("Ani_GameMenu") as Ani_GameMenu;
		Frames(1);
		AdmobInfo.IsVideoLoaded = "Yes";
		Program.Tap("BTN_GetPoint");
		AdmobInfo.IsVideoLoaded = "";
		// The flag is cleared before GO, and MyUnityADS.IsReady returns false. The points are then
		// paid after one frame without touching Ads_Flow.
		Program.Tap("Fun_BTN_GO");
		Frames(1);
		Assert.Equal(15000, SavedCredit);
		Assert.Equal("", UnityAdsInfo.Ads_Flow);
	}

	[Fact]
	public void MoreGamesOpensTheStoreAndExitQuits()
	{
		Open("Prefabs/GameMenu");
		Frames(1);
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try
		{
			Program.Tap("BTN_MoreGame");
		}
		finally
		{
			Console.SetOut(console);
		}
		// OpenURL writes its URL to the console, so the store link is read from the captured text.
		Assert.Contains("https://play.google.com/store/apps/developer?id=Sample+Studio", written.ToString());
		Assert.False(Application.HasQuit);
		// Exit quits at once, without a tip.
		Program.Tap("BTN_Exit");
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void PlayOpensTheBoardAndClosesTheMenu()
	{
		Open("Prefabs/GameMenu");
		Frames(1);
		Program.Tap("BTN_S8Fruit");
		Frames(1);
		Assert.NotNull(Live<StarSpinUI>());
		Assert.Null(Live<Ani_GameMenu>());
	}

	[Fact]
	public void MessageTipShowsTheNamedButtonsAndActsByItsType()
	{
		GameData.LanguageMode = 0;
		Ani_MessageTip tip = Board().Js_Tip;
		tip.gameObject.SetActive(true);
		// An empty label hides its button, and the suffix "01" is added to the OK object's name.
		tip.SetTextEx("Go?", "No", "", "OK", "Watch_Ads", "01");
		Frames(1);
		Assert.Same(tip.font, tip.TM_Text.font);
		Assert.Equal(new[] { false, true, true }, new[] { tip.obj_GO.activeSelf, tip.obj_NO.activeSelf, tip.obj_OK.activeSelf });
		Assert.Equal("obj_OK01", tip.obj_OK.name);
		// OK on a Watch_Ads tip asks for a video and closes the tip.
		Program.Tap("Fun_BTN_OK");
		Assert.Equal("Show", AdmobInfo.IsVideoLoaded);
		Assert.False(tip.gameObject.activeSelf);

		tip.gameObject.SetActive(true);
		tip.SetText_Left("Left", "", "", "ShowAD", "OK");
		Assert.Equal(new[] { "", "Left" }, new[] { tip.TM_Text.text, tip.TM_Text_Left.text });
		// OK on a ShowAD tip sets the board's flow to Pa_Ads_cnt01.
		Program.Tap("Fun_BTN_OK");
		Assert.Equal("Pa_Ads_cnt01", StarSpinUI.PlayFlow_A);

		tip.gameObject.SetActive(true);
		tip.SetText("Quit?", "No", "", "OK", "CloseApp");
		// On a CloseApp tip, NO only closes it, and OK quits.
		Program.Tap("Fun_BTN_NO");
		Assert.False(tip.gameObject.activeSelf);
		Assert.False(Application.HasQuit);
		tip.gameObject.SetActive(true);
		Program.Tap("Fun_BTN_OK");
		Assert.True(Application.HasQuit);
	}
}
