/*
 * Loading screen. At start it keeps the screen awake and restores or initialises the saved credit
 * and jackpot score. It then toggles its text every 0.3 s and, after enough toggles, creates the
 * game menu and destroys itself.
 */
using UnityEngine;

public class Ani_Loading : MonoBehaviour {

	public bool Isshow;
	public int showcnt;

	public UnityEngine.UI.Text Txt_Load;

	private float NowTimer;

	// Use this for initialization
	public Ani_Loading(){
		Isshow = true;	
	}
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		DelayTime_Zero();
		showcnt = 0;
		if(PlayerPrefs.HasKey("MyS8_Credit")){		
			// If reading the key as a long gives 0 while reading it as an int gives a positive
			// value, the int value is kept.
			int OldCredit=PlayerPrefs.GetInt("MyS8_Credit");
			GameData.MyCredit=MyTools.GetLong("MyS8_Credit");
			if(OldCredit>0 && (int)GameData.MyCredit==0){
				GameData.MyCredit = OldCredit;	
				Debug.Log("aa:"+OldCredit);
			}
			//-----------
			S8_Data.JP_Score=PlayerPrefs.GetInt("MyS8_JP_Score");
			// The jackpot score has a floor of 1000, and credit under 80 is refilled to 10000.
			// Both are saved at once.
			if(S8_Data.JP_Score<1000){
				S8_Data.JP_Score=1000;
				PlayerPrefs.SetInt("MyS8_JP_Score", S8_Data.JP_Score);
				PlayerPrefs.Save();
			}
			//-----條件達成新增積分----
			if(GameData.MyCredit<80){
				GameData.MyCredit=10000;
				MyTools.SetLong("MyS8_Credit",GameData.MyCredit);
				PlayerPrefs.Save();
			}
		}else{
			MyTools.SetLong("MyS8_Credit",GameData.MyCredit);
			PlayerPrefs.SetInt("MyS8_JP_Score", S8_Data.JP_Score);
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {
	if(DelayTime_Chk(0.3f)){
		Isshow = !Isshow;
		Txt_Load.gameObject.SetActive(Isshow);
		DelayTime_Zero();
		showcnt++;
	}
	// With an interstitial ready, the menu appears after 6 toggles (about 1.8 s); otherwise it
	// appears after 16 (about 4.8 s). Setting the flag to "Show" passes the ad request on.
	if((AdmobInfo.IsAdInterstitial=="Yes" && showcnt>5)||showcnt>15){
		if(AdmobInfo.IsAdInterstitial=="Yes")AdmobInfo.IsAdInterstitial="Show";
		Instantiate(Resources.Load("Prefabs/GameMenu"));
		Destroy(gameObject);
    }
	}//update

	/// <summary>
	/// 時間延遲功能
	/// </summary>
	public bool DelayTime_Chk(float _time){
		// Returns true once more than _time seconds have passed since the last DelayTime_Zero
		// call.
		return Time.time>NowTimer+_time;
	}
	public void DelayTime_Zero(){
		NowTimer = Time.time;
	}

}
