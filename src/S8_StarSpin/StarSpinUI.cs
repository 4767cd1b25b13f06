/*
 * Runs the star-spin screen through a string state machine held in the static PlayFlow_A. The flow
 * goes PA_Init, PA_Play, PA_Roll, PA_ShowWin, PA_AddCoin and back to PA_Init. Spins come from
 * GameData.NeedSpin_Cnt, the nine Ani_Roll reels are polled for Roll_Ok, and a win is moved into
 * credit step by step. Alongside the state machine, each frame it fires paid balls while auto-spin
 * is on and spawns a star, ghost or coin box every 40 frames. It also pays queued coin-box wins
 * and a video-ad reward. Credit lives in S8_Data.MyCredit and is saved with MyTools.SetLong after
 * each change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class StarSpinUI : MonoBehaviour
{
	/// <summary>
	/// Being static, the state is shared by every instance; Start puts it back to PA_Init.
	/// </summary>
	[NonSerialized]
	public static string PlayFlow_A = "PA_Init";

	public Sprite[] Sound_Tx;

	public Button MyBTN_SoundOff;

	public Image TopMenu;

	public GameObject MainCanvas;

	public Sprite[] Roll_Tx;

	public Ani_Roll[] Js_Roll;

	public Ani_FireStation Js_FireStation;

	public Text Txt_SpinCnt;

	public Text Txt_MyCredit;

	public Text Txt_TotalBet;

	public Text Txt_WinScore;

	public Text Txt_NowTotalBet;

	public Button BTN_Spin;

	public Button BTN_StopSpin;

	private GameObject FlyCoin;

	/// <summary>
	/// Part of the current win not yet moved into credit by AddScore.
	/// </summary>
	private long NeedAddScore;

	private AudioSource Roll_Audio;

	private AudioSource Sound_Audio;

	private AudioSource Sound_Audio1;

	public AudioClip Button;

	public AudioClip RollRuning;

	public AudioClip RollStop;

	public AudioClip Roll_Win;

	public AudioClip AddCoin;

	public AudioClip Ghost;

	/// <summary>
	/// Frames left until AutoAddItem spawns the next object.
	/// </summary>
	public int cnt;

	public bool IsSpinBall;

	public GameObject Tip;

	public Ani_MessageTip Js_Tip;

	public GameObject GameHandle;

	public GameObject WaitUI;

	public int Ads_cnt;

	/// <summary>
	/// Number of PA_Init passes between ad-counter rewards.
	/// </summary>
	public int Ads_NeedCnt;

	public int Ads_mode;

	private GameObject bigwin;

	/// <summary>
	/// Frames left before FireBall may launch the next ball.
	/// </summary>
	private int FireBall_Delay;

	private float NowTimer;

	public StarSpinUI()
	{
		cnt = 40;
		Ads_NeedCnt = 2;
	}

	/// <summary>
	/// Creates the audio sources, with Roll_Audio for reel, win and coin sounds and Sound_Audio for
	/// button clicks. It also copies credit from GameData and raises BetMax by credit tier. The
	/// second check runs after the first, so credit above 100,000,000 ends at 40960.
	/// </summary>
	public virtual void Awake()
	{
		Roll_Audio = gameObject.AddComponent<AudioSource>();
		Roll_Audio.rolloffMode = AudioRolloffMode.Linear;
		Roll_Audio.volume = 0.5f;
		Sound_Audio = gameObject.AddComponent<AudioSource>();
		Sound_Audio.rolloffMode = AudioRolloffMode.Linear;
		Sound_Audio1 = gameObject.AddComponent<AudioSource>();
		Sound_Audio1.rolloffMode = AudioRolloffMode.Linear;
		S8_Data.MyCredit = GameData.MyCredit;
		if (S8_Data.MyCredit > 1000000)
		{
			S8_Data.BetMax = 10240;
		}
		if (S8_Data.MyCredit > 100000000)
		{
			S8_Data.BetMax = 40960;
		}
	}

	/// <summary>
	/// Each reel gets its own index, which sets its spin length. Ads_cnt is restored from
	/// PlayerPrefs, or the default is saved. Queued spins are cleared so none carry over; Update
	/// refreshes Txt_SpinCnt every frame afterward.
	/// </summary>
	public virtual void Start()
	{
		for (int i = 0; i < 9; i++)
		{
			Js_Roll[i].SetIni(Roll_Tx, i);
		}
		Txt_SpinCnt.text = GameData.NeedSpin_Cnt.ToString();
		Txt_MyCredit.text = S8_Data.MyCredit.ToString();
		S8_Data.TotalBet = S8_Data.OneBet;
		Txt_TotalBet.text = S8_Data.TotalBet.ToString();
		Txt_NowTotalBet.text = S8_Data.TotalBet.ToString();
		Txt_WinScore.text = "0";
		AddStar();
		Ads_cnt = Ads_NeedCnt;
		if (PlayerPrefs.HasKey("Ads_cnt"))
		{
			Ads_cnt = PlayerPrefs.GetInt("Ads_cnt");
			Debug.Log("Ads_cnt:" + Ads_cnt);
		}
		else
		{
			PlayerPrefs.SetInt("Ads_cnt", Ads_cnt);
			PlayerPrefs.Save();
		}
		WaitUI.SetActive(false);
		S8_Data.SpinArr.clear();
		GameData.NeedSpin_Cnt = 0;
		PlayFlow_A = "PA_Init";
	}

	public virtual void Update()
	{
		switch (PlayFlow_A)
		{
		// Runs once per round and removes any big-win object left from the last round. Ads_cnt
		// starts at 2 from Start, so the first pass leaves 1 and the next reaches 0, which grants
		// 1000 credit and shows the tip. The count is saved each pass so it survives restarts.
		case "PA_Init":
			DelayTime_Zero();
			if (bigwin != null)
			{
				UnityEngine.Object.Destroy(bigwin);
				bigwin = null;
			}
			Ads_cnt--;
			if (Ads_cnt < 0)
			{
				Ads_cnt = 0;
			}
			if (Ads_cnt == 0)
			{
				S8_Data.MyCredit += 1000L;
				MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
				PlayerPrefs.Save();
				Tip.SetActive(true);
				if (GameData.LanguageMode == 0)
				{
					Js_Tip.SetText("恭喜" + Ads_NeedCnt + "轉任務成功!\n\n+ 1000 分", string.Empty, string.Empty, "OK", "ShowAD");
				}
				else
				{
					Js_Tip.SetText("Mission Completed!!" + Ads_NeedCnt + " Run Ok!\n\n+ 1000P", string.Empty, string.Empty, "OK", "ShowAD");
				}
				Txt_MyCredit.text = S8_Data.MyCredit.ToString();
				ChangePlayFlow("PA_Ads_cnt");
			}
			else
			{
				ChangePlayFlow("PA_Play");
			}
			PlayerPrefs.SetInt("Ads_cnt", Ads_cnt);
			PlayerPrefs.Save();
			break;
		case "Pa_Ads_cnt01":
			WaitUI.SetActive(true);
			DelayTime_Zero();
			ChangePlayFlow("PA_Ads_cnt02");
			break;
		// After a 1.5 second wait, asks for an interstitial if one is loaded, then refills
		// Ads_cnt.
		case "PA_Ads_cnt02":
			if (DelayTime_Chk(1.5f))
			{
				WaitUI.SetActive(false);
				if (AdmobInfo.IsAdInterstitial == "Yes")
				{
					AdmobInfo.IsAdInterstitial = "Show";
				}
				Ads_cnt = Ads_NeedCnt;
				PlayerPrefs.SetInt("Ads_cnt", Ads_cnt);
				PlayerPrefs.Save();
				ChangePlayFlow("PA_Play");
				DelayTime_Zero();
			}
			break;
		case "PA_Play":
			// Waits for a queued spin and at least 1.5 seconds since the last DelayTime_Zero.
			if (GameData.NeedSpin_Cnt > 0 && DelayTime_Chk(1.5f))
			{
				GoToSpin();
			}
			break;
		case "PA_Roll":
			// Nothing happens until all nine reels report Roll_Ok.
			if (CheckRoll_OK() == 9)
			{
				Txt_WinScore.text = S8_Data.WinScore.ToString();
				if (S8_Data.WinScore > 0)
				{
					ChangePlayFlow("PA_ShowWin");
					Roll_Audio.clip = Roll_Win;
					ShowWinBox();
					DelayTime_Zero();
					if (S8_Data.IsBigWin)
					{
						// The big-win object counts up to WinScore on its own and is destroyed at
						// the next PA_Init.
						bigwin = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("S8Fruit/Prefabs/BigWin01"));
						Ani_BigWin js_BigWin = (Ani_BigWin)bigwin.GetComponent("Ani_BigWin");
						js_BigWin.NeedShowScore = S8_Data.WinScore;
						bigwin.transform.parent = transform;
					}
				}
				else
				{
					ChangePlayFlow("PA_Init");
					Roll_Audio.clip = RollStop;
				}
				Roll_Audio.loop = false;
				Roll_Audio.Play();
			}
			break;
		case "PA_ShowWin":
			if (DelayTime_Chk(1.5f))
			{
				ChangePlayFlow("PA_AddCoin");
				DelayTime_Zero();
				// Seeding with WinScore lets AddScore tell its first call by equality.
				NeedAddScore = S8_Data.WinScore;
			}
			break;
		case "PA_AddCoin":
			if (AddScore())
			{
				ChangePlayFlow("PA_Init");
				DelayTime_Zero();
			}
			break;
		}
		// These steps run every frame, whatever the state.
		FireBall();
		AutoAddItem();
		// Pays one queued coin-box win per frame. For example, rate 5 and bet 200 add 1000.
		if (S8_Data.CoinBoxWin.length > 0)
		{
			CoinBoxWin coinBoxWin = (CoinBoxWin)S8_Data.CoinBoxWin[0];
			S8_Data.CoinBoxWin.RemoveAt(0);
			GameObject coinAdd = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/CoinBox_Add"));
			coinAdd.transform.SetParent(MainCanvas.transform);
			Ani_BoxCoinAdd js_CoinAdd = (Ani_BoxCoinAdd)coinAdd.GetComponent("Ani_BoxCoinAdd");
			int coin = coinBoxWin.rate * coinBoxWin.bet;
			js_CoinAdd.Set(coin);
			S8_Data.MyCredit += coin;
			MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
			PlayerPrefs.Save();
			Txt_MyCredit.text = S8_Data.MyCredit.ToString("0,0");
		}
		Txt_SpinCnt.text = GameData.NeedSpin_Cnt.ToString();
		// The top menu rises 0.5 per frame and wraps from 206 back to -210.
		if (TopMenu.rectTransform.localPosition.y >= 206f)
		{
			Vector3 localPosition = TopMenu.rectTransform.localPosition;
			localPosition.y = -210f;
			TopMenu.rectTransform.localPosition = localPosition;
		}
		else
		{
			Vector3 localPosition = TopMenu.rectTransform.localPosition;
			localPosition.y += 0.5f;
			TopMenu.rectTransform.localPosition = localPosition;
		}
		// The video reward flag is consumed once. It adds 5000, resets the bet to OneBet and stops
		// auto-spin.
		if (AdmobInfo.IsVideoShowed != "Show_Ok")
		{
			return;
		}
		S8_Data.MyCredit += 5000L;
		MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
		PlayerPrefs.Save();
		Tip.SetActive(true);
		if (GameData.LanguageMode == 0)
		{
			Js_Tip.SetText("+ 5000 分\n\n$：" + S8_Data.MyCredit, string.Empty, string.Empty, "OK", "Nothing");
		}
		else
		{
			Js_Tip.SetText("Get Free Coins!\n\n+ 5000 \n\n$：" + S8_Data.MyCredit, string.Empty, string.Empty, "OK", "Nothing");
		}
		Txt_MyCredit.text = S8_Data.MyCredit.ToString();
		AdmobInfo.IsVideoShowed = string.Empty;
		S8_Data.TotalBet = S8_Data.OneBet;
		Txt_TotalBet.text = S8_Data.TotalBet.ToString();
		FUN_BTN_STOPSPIN();
	}

	/// <summary>
	/// While auto-spin is on, counts down and then launches a ball that costs TotalBet. The next
	/// delay is 170 to 199 frames, since Random.Range with ints excludes 30.
	/// </summary>
	public virtual void FireBall()
	{
		if (!IsSpinBall)
		{
			return;
		}
		FireBall_Delay--;
		if (FireBall_Delay >= 0)
		{
			return;
		}
		// Short of credit, auto-spin stops, and a loaded video ad is offered instead.
		if (S8_Data.TotalBet > S8_Data.MyCredit)
		{
			FUN_BTN_STOPSPIN();
			if (AdmobInfo.IsVideoLoaded == "Yes")
			{
				Tip.SetActive(true);
				if (GameData.LanguageMode == 0)
				{
					Js_Tip.SetText("分數不足！看影片獎勵 5000分", string.Empty, string.Empty, "OK", "Watch_Ads");
				}
				else
				{
					Js_Tip.SetText("No Chips！Watch AD Get Free！", string.Empty, string.Empty, "OK", "Watch_Ads");
				}
			}
			return;
		}
		S8_Data.MyCredit -= S8_Data.TotalBet;
		MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
		PlayerPrefs.Save();
		Txt_MyCredit.text = S8_Data.MyCredit.ToString("0,0");
		GameObject ball = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Ball"));
		ball.transform.position = Js_FireStation.ballTmp.transform.position;
		FireBall_Delay = 170 + UnityEngine.Random.Range(0, 30);
	}

	/// <summary>
	/// Every tier whose threshold the remainder still exceeds applies in the same call. For
	/// example, 1500 loses 100, 10, 10 and 1 to leave 1379. The remainder never goes negative. It
	/// returns true at zero, after saving credit and stopping the looped coin sound that started on
	/// the first call.
	/// </summary>
	public virtual bool AddScore()
	{
		if (NeedAddScore == S8_Data.WinScore)
		{
			Roll_Audio.clip = AddCoin;
			Roll_Audio.loop = true;
			Roll_Audio.Play();
		}
		if (NeedAddScore > 100000000)
		{
			NeedAddScore -= 10000000;
			S8_Data.MyCredit += 10000000L;
		}
		if (NeedAddScore > 10000000)
		{
			NeedAddScore -= 1000000;
			S8_Data.MyCredit += 1000000L;
		}
		if (NeedAddScore > 1000000)
		{
			NeedAddScore -= 100000;
			S8_Data.MyCredit += 100000L;
		}
		if (NeedAddScore > 100000)
		{
			NeedAddScore -= 10000;
			S8_Data.MyCredit += 10000L;
		}
		if (NeedAddScore > 10000)
		{
			NeedAddScore -= 1000;
			S8_Data.MyCredit += 1000L;
		}
		if (NeedAddScore > 1000)
		{
			NeedAddScore -= 100;
			S8_Data.MyCredit += 100L;
		}
		if (NeedAddScore > 100)
		{
			NeedAddScore -= 10;
			S8_Data.MyCredit += 10L;
		}
		if (NeedAddScore > 10)
		{
			NeedAddScore -= 10;
			S8_Data.MyCredit += 10L;
		}
		if (NeedAddScore > 0)
		{
			NeedAddScore--;
			S8_Data.MyCredit++;
		}
		// Shows the part of the win still to be added.
		Txt_WinScore.text = NeedAddScore.ToString();
		Txt_MyCredit.text = S8_Data.MyCredit.ToString("0,0");
		if (NeedAddScore > 0)
		{
			return false;
		}
		MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
		PlayerPrefs.Save();
		Roll_Audio.Stop();
		return true;
	}

	/// <summary>
	/// Reels whose S8_Data.Roll_Win entry is 1 get their frame shown, a magenta background and the
	/// blink.
	/// </summary>
	public virtual void ShowWinBox()
	{
		for (int i = 0; i < 9; i++)
		{
			if (S8_Data.Roll_Win[i] == 1)
			{
				Js_Roll[i].Roll_Box.gameObject.SetActive(true);
				Js_Roll[i].Roll_BoxBG.color = new Color(1f, 0f, 1f);
				Js_Roll[i].ShowWin();
			}
		}
	}

	/// <summary>
	/// Doubles the bet while it is below BetMax, and otherwise wraps to OneBet. With BetMax 10240,
	/// 5120 goes to 10240 and the next press returns to OneBet.
	/// </summary>
	public virtual void Fun_BTN_BET()
	{
		if (S8_Data.MyCredit > 1000000)
		{
			S8_Data.BetMax = 10240;
		}
		if (S8_Data.MyCredit > 100000000)
		{
			S8_Data.BetMax = 40960;
		}
		if (S8_Data.TotalBet < S8_Data.BetMax)
		{
			S8_Data.TotalBet *= 2;
		}
		else
		{
			S8_Data.TotalBet = S8_Data.OneBet;
		}
		Txt_TotalBet.text = S8_Data.TotalBet.ToString();
		Sound_Audio.clip = Button;
		Sound_Audio.Play();
	}

	/// <summary>
	/// Pauses or resumes all audio through AudioListener.pause; Sound_Tx[1] is the muted icon.
	/// </summary>
	public virtual void Fun_Btn_SoundOff()
	{
		Debug.Log("Hit Down BTN_SoundOff");
		S8_Data.IsSoundOff = !S8_Data.IsSoundOff;
		AudioListener.pause = S8_Data.IsSoundOff;
		if (S8_Data.IsSoundOff)
		{
			MyBTN_SoundOff.image.sprite = Sound_Tx[1];
		}
		else
		{
			MyBTN_SoundOff.image.sprite = Sound_Tx[0];
		}
	}

	/// <summary>
	/// Writes credit back to GameData and saves it before loading out and destroying GameHandle.
	/// </summary>
	public virtual void FUN_BTN_Exit()
	{
		GameData.MyCredit = S8_Data.MyCredit;
		MyTools.SetLong("MyS8_Credit", S8_Data.MyCredit);
		PlayerPrefs.Save();
		UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Loading"));
		UnityEngine.Object.Destroy(GameHandle);
	}

	public virtual void FUN_BTN_SPIN()
	{
		IsSpinBall = true;
		// With a delay of 1, the first call of FireBall reaches 0 and returns, so the first ball
		// launches on the second frame.
		FireBall_Delay = 1;
		BTN_StopSpin.gameObject.SetActive(true);
		BTN_Spin.gameObject.SetActive(false);
	}

	public virtual void FUN_BTN_STOPSPIN()
	{
		IsSpinBall = false;
		BTN_StopSpin.gameObject.SetActive(false);
		BTN_Spin.gameObject.SetActive(true);
	}

	public virtual int CheckRoll_OK()
	{
		int count = 0;
		for (int i = 0; i < 9; i++)
		{
			if (Js_Roll[i].Roll_Ok)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Only acts in PA_Play. Get_Roll_Fin fills Roll_Fin with the nine results, each passed to its
	/// reel, and the label shows SpinArr[0].
	/// </summary>
	public virtual void GoToSpin()
	{
		if (PlayFlow_A != "PA_Play")
		{
			return;
		}
		Txt_NowTotalBet.text = S8_Data.SpinArr[0].ToString();
		S8_Data.Get_Roll_Fin();
		for (int i = 0; i < 9; i++)
		{
			Js_Roll[i].Go(S8_Data.Roll_Fin[i]);
		}
		GameData.NeedSpin_Cnt--;
		ChangePlayFlow("PA_Roll");
		Roll_Audio.clip = RollRuning;
		Roll_Audio.loop = true;
		Roll_Audio.Play();
	}

	/// <summary>
	/// Every 40 frames, Range(0,20) &gt; 2 gives 17 chances in 20. Of those, 2 in 10 spawn a ghost,
	/// so a ghost comes 17% of the time, a star 68% and a coin box 15%. Each Add method resets cnt.
	/// </summary>
	public virtual void AutoAddItem()
	{
		cnt--;
		if (cnt == 0)
		{
			if (UnityEngine.Random.Range(0, 20) > 2)
			{
				if (UnityEngine.Random.Range(0, 10) < 2)
				{
					AddGhost();
				}
				else
				{
					AddStar();
				}
			}
			else
			{
				AddCoinBox();
			}
		}
	}

	public virtual void AddStar()
	{
		GameObject star = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/StartSpin"));
		star.transform.position = transform.position;
		star.transform.SetParent(transform);
		star.transform.localScale = new Vector3(1f, 1f, 1f);
		cnt = 40;
	}

	public virtual void AddGhost()
	{
		GameObject ghost = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/NoSpin"));
		ghost.transform.position = transform.position;
		ghost.transform.SetParent(transform);
		ghost.transform.localScale = new Vector3(1f, 1f, 1f);
		cnt = 40;
	}

	/// <summary>
	/// A roll of 0 to 99 picks x10, x5 or x3 for 5% each and x1 for the other 85%.
	/// </summary>
	public virtual void AddCoinBox()
	{
		GameObject coinBox;
		int chance = UnityEngine.Random.Range(0, 100);
		if (chance < 5)
		{
			coinBox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/CoinBox_x10"));
		}
		else if (chance < 10)
		{
			coinBox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/CoinBox_x5"));
		}
		else if (chance < 15)
		{
			coinBox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/CoinBox_x3"));
		}
		else
		{
			coinBox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/CoinBox_x1"));
		}
		coinBox.transform.position = transform.position;
		coinBox.transform.SetParent(transform);
		coinBox.transform.localScale = new Vector3(1f, 1f, 1f);
		cnt = 40;
	}

	/// <summary>
	/// Uses the same timer for every state, so each state depends on whoever last called
	/// DelayTime_Zero.
	/// </summary>
	public virtual bool DelayTime_Chk(float _time)
	{
		if (Time.time <= NowTimer + _time)
		{
			return false;
		}
		return true;
	}

	public virtual void DelayTime_Zero()
	{
		NowTimer = Time.time;
	}

	/// <summary>
	/// Static, so other code can switch the flow; each change is logged.
	/// </summary>
	public static void ChangePlayFlow(string Go)
	{
		Debug.Log(PlayFlow_A + "-->" + Go);
		PlayFlow_A = Go;
	}
}
