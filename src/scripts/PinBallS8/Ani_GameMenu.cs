/*
 * Main menu. At start it picks the language and, until the privacy key is stored, shows the
 * privacy prompt. Each frame it polls two ad-reward flags that are set elsewhere, adds 5000
 * credit, shows the tip box and saves. The buttons open the fruit game, offer a reward video, open
 * the store page or quit.
 */
using UnityEngine;

public class Ani_GameMenu : MonoBehaviour {
	public UnityEngine.UI.Text Txt_Note;
	public UnityEngine.UI.Text Txt_MyCredit;

	public GameObject Tip;
	public Ani_MessageTip Js_Tip;

	// Use this for initialization
	void Start () {
		// LanguageMode 0 selects the Chinese-text branches and 1 the English ones. Both
		// Traditional and generic Chinese system languages map to 0.
		GameData.LanguageMode=1;
		if(Application.systemLanguage==SystemLanguage.ChineseTraditional||
				Application.systemLanguage==SystemLanguage.Chinese){
			GameData.LanguageMode=0;
		}
		
		if(!PlayerPrefs.HasKey("Tiger_PinBallS8_PrivacyOK")){
			// The banner command is set to Hide before the privacy prompt is created. This repeats
			// on every start until the key exists.
			AdmobInfo.BannerCmd = "Hide";
			Instantiate(Resources.Load("PrivacyUI/PrivacyUI01"));
		}
	}
	
	// Update is called once per frame
	void Update () {
	//看影片送積分
	if(AdmobInfo.IsVideoShowed=="Show_Ok"){
		GameData.MyCredit= GameData.MyCredit+5000;
		Tip.SetActive(true);
		if(GameData.LanguageMode==0){
			Js_Tip.SetText("+ 5000 分\n\n$："+GameData.MyCredit, "", "","OK","Nothing");
		}else{
			Js_Tip.SetText("Get Free Coins!\n\n+ 5000 Coins\n\n$："+GameData.MyCredit, "", "","OK","Nothing");
		}
		// Clearing the flag after crediting stops the 5000 bonus from being added again on the
		// next frame.
		AdmobInfo.IsVideoShowed=string.Empty;
		MyTools.SetLong("MyS8_Credit",GameData.MyCredit);
		PlayerPrefs.Save();
	}
	//看影片送積分 (UninyAds)
	if(UnityAdsInfo.Ads_Flow=="ShowAds_OK"){
		// Here the flag is cleared before crediting, with the same effect: one 5000 bonus per
		// completed ad.
		UnityAdsInfo.Ads_Flow=string.Empty;
		GameData.MyCredit= GameData.MyCredit+5000;
		Tip.SetActive(true);
		if(GameData.LanguageMode==0){
			Js_Tip.SetText("+ 5000 分\n\n$："+GameData.MyCredit, "", "","OK","Nothing");
		}else{
			Js_Tip.SetText("Get Free Coins!\n\n+ 5000 Coins\n\n$："+GameData.MyCredit, "", "","OK","Nothing");
		}
		MyTools.SetLong("MyS8_Credit",GameData.MyCredit);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------------------------------
	}

	//---------------------------------
	public void BTN_S8Fruit(){
            Instantiate(Resources.Load("S8Fruit/Prefabs/PlayPinFruit"));
            // The menu removes itself once the game prefab has been created.
            Destroy(gameObject);
	}
	//---------------------------------
	//BTN觀看影片
	public void BTN_GetPoint(){
		Tip.SetActive(true);
		// The no-video message appears only when neither ad source is ready. Otherwise the
		// prompt's GO button carries "AdsPoint", which Ani_MessageTip.Fun_BTN_GO handles; the OK
		// label is empty, so the OK button is hidden.
		if(!Ads.MyUnityADS.IsReady()&&AdmobInfo.IsVideoLoaded!="Yes"){
			if(GameData.LanguageMode==0){
				Js_Tip.SetText("目前無影片!!", "", "","OK","Nothing");
			}else{
				Js_Tip.SetText("Sorry！No Ad Video. \n\nPlease try again later!", "", "","OK","Nothing");
			}
		}else{
			if(GameData.LanguageMode==0){
				Js_Tip.SetText("立即觀看影片\n\n+ 5000分？", "No","OK", "","AdsPoint");
			}else{
				Js_Tip.SetText("Tips！Look Ad Video. \n\nGet Free Chips？", "No","Yes", "","AdsPoint");
			}	
		}
	}
	//BTN 其它遊戲
	public void BTN_MoreGame(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	//BTN離開
	public void BTN_Exit(){
		Application.Quit();
	}
	//---------------------------------
}
