/*
 * Reusable prompt box with up to three buttons: GO, NO and OK. SetText, SetTextEx and SetText_Left
 * fill in the message and button labels, hide any button given an empty label, and store Go_Type.
 * The button handlers later branch on Go_Type to start an ad, change the play flow, close the box
 * or quit. The box deactivates itself when closed, and on every frame while
 * GameData.NeedCloseTipBox is set.
 */
using UnityEngine;

public class Ani_MessageTip : MonoBehaviour {
	public UnityEngine.UI.Text TM_Text;
	public UnityEngine.UI.Text TM_Text_Left;
	public UnityEngine.UI.Text TM_TextGO;
	public UnityEngine.UI.Text TM_TextNO;
	public UnityEngine.UI.Text TM_TextOK;
	public GameObject obj_GO;
	public GameObject obj_NO;
	public GameObject obj_OK;
	public GameObject obj_Close;
	public Font font;

	public string Go_Type="";

	private bool obj_GO_sw=false;
	private bool obj_OK_sw=false;
	private bool obj_NO_sw=false;

	private string _name="";
	private GameObject Tip;
	private Ani_MessageTip Js_Tip;
	/// <summary>
	/// This field is static, so the alternation between the two ad sources in Fun_BTN_GO carries
	/// over across all prompt instances.
	/// </summary>
	public static int Video_AdsMode=0;
	// Use this for initialization
	void Start () {
		//建立語系
		if(GameData.LanguageMode==0){
			// The assigned font is applied only in language mode 0. TM_TextOK and TM_Text_Left
			// keep their own fonts.
			TM_Text.font = font;
			TM_TextGO.font = font;
			TM_TextNO.font = font;
		}
	}
	public void SetTM_TextColor(Color cc){
		TM_Text.color = cc;
	}
	/// <summary>
	/// Blank labels here only hide buttons and never reactivate them, so a button that was hidden
	/// earlier stays hidden. The parameter order puts go_Type before Btn_OK, unlike SetText.
	/// </summary>
	public void SetText_Left(string ShowTxt,string Btn_NO,string Btn_GO,string go_Type,string Btn_OK){
		TM_Text.text = "";
		TM_Text_Left.text = ShowTxt;
		TM_TextGO.text = "";
		TM_TextNO.text = "";
		TM_TextOK.text = "";
		if(Btn_GO!=""){
			TM_TextGO.text = Btn_GO;
		}else{
			obj_GO.SetActive(false);
		}
		if(Btn_NO!=""){
			TM_TextNO.text = Btn_NO;
		}else{
			obj_NO.SetActive(false);
		}
		if(Btn_OK!=""){
			TM_TextOK.text = Btn_OK;
		}else{
			obj_OK.SetActive(false);
		}
		Go_Type = go_Type;
	}
	public void SetTextEx(string ShowTxt,string Btn_NO,string Btn_GO,string Btn_OK,string go_Type,string _nn){
		TM_Text.text = ShowTxt;
		//靠左文字取消
		TM_Text_Left.text = "";
		_name = _nn;
		// The suffix _nn is appended again on each call, so the button names grow longer with
		// repeated calls.
		obj_Close.name = obj_Close.name+_nn;
		if(Btn_GO!=""){
			TM_TextGO.text = Btn_GO;
			obj_GO.name = obj_GO.name+_nn;	//名稱改變
			obj_GO.SetActive(true);
		}else{
			obj_GO.SetActive(false);
		}
		if(Btn_NO!=""){
			TM_TextNO.text = Btn_NO;
			obj_NO.name = obj_NO.name+_nn;	//名稱改變
			obj_NO.SetActive(true);
		}else{
			obj_NO.SetActive(false);
		}
		if(Btn_OK!=""){
			TM_TextOK.text = Btn_OK;
			obj_OK.name = obj_OK.name+_nn;	//名稱改變
			obj_OK.SetActive(true);
		}else{
			obj_OK.SetActive(false);
		}
		Go_Type = go_Type;
	}
	public void SetText(string ShowTxt,string Btn_NO,string Btn_GO,string Btn_OK,string go_Type){
		TM_Text.text = ShowTxt;
		//靠左文字取消
		TM_Text_Left.text = "";
		if(Btn_GO!=""){
			TM_TextGO.text = Btn_GO;
			obj_GO.SetActive(true);
		}else{
			obj_GO.SetActive(false);
		}
		if(Btn_NO!=""){
			TM_TextNO.text = Btn_NO;
			obj_NO.SetActive(true);
		}else{
			obj_NO.SetActive(false);
		}
		if(Btn_OK!=""){
			TM_TextOK.text = Btn_OK;
			obj_OK.SetActive(true);
		}else{
			obj_OK.SetActive(false);
		}
		Go_Type = go_Type;
	}	
	//關閉提示窗
	public void CloseBox(){
		gameObject.SetActive(false);
	}
	//離開APP
	void OnApplicationPause(bool pauseStatus)
	{
	}
	//--------------------------------------------------------------
	public void Fun_BTN_OK(){
		// Any Go_Type not listed here leaves the box open when OK is pressed.
		switch(Go_Type){
			case "Watch_Ads":
				AdmobInfo.IsVideoLoaded="Show";
				CloseBox();
			break;
			case "ShowAD":
				StarSpinUI.ChangePlayFlow("Pa_Ads_cnt01");
				CloseBox();
			break;
			case "Nothing":
				
				CloseBox();
			break;
			case "CloseApp":
				Application.Quit();
			break;
		}
	}
	public void Fun_BTN_NO(){
		switch(Go_Type){
		  case "":
		  break;
	  }
	  // NO closes the box whatever Go_Type holds.
	  CloseBox();
	}
	public void Fun_BTN_GO(){
		switch(Go_Type){
			case "AdsPoint":
			// When both sources are ready, presses alternate: first the AdmobInfo flag, then the
			// Unity rewarded ad. Otherwise whichever source is ready is used. With neither ready,
			// the reward flag is set directly, so Ani_GameMenu adds 5000 anyway.
			if(AdmobInfo.IsVideoLoaded=="Yes" && Ads.MyUnityADS.IsReady()){
				if(Video_AdsMode==0){
					AdmobInfo.IsVideoLoaded="Show";
					Video_AdsMode=1;
				}else{
					
					Ads.MyUnityADS.ShowRewardedAd();
					Video_AdsMode=0;
				}
			}else{
				if(AdmobInfo.IsVideoLoaded=="Yes")AdmobInfo.IsVideoLoaded="Show";
                else if(Ads.MyUnityADS.IsReady())Ads.MyUnityADS.ShowRewardedAd();
                else UnityAdsInfo.Ads_Flow="ShowAds_OK";
			}
			break;
		}
		CloseBox();
	}
	//-------------------------------------------------------------
	// Update is called once per frame
	void Update () {
		// Because this is checked every frame, the box stays closed for as long as the flag is
		// set.
		if(GameData.NeedCloseTipBox){
			CloseBox();
		}
	}
}
