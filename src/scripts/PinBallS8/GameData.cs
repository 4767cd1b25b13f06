using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameData : MonoBehaviour {
	/// <summary>
	/// Shared statics across scenes. Credit starts at 10000 until the saved value is loaded.
	/// </summary>
	public static long MyCredit=10000;
	public static int LanguageMode;
	public static bool NeedCloseTipBox;
	public static int NeedSpin_Cnt;
	// Use this for initialization
	void Start () {	
	}
	// Update is called once per frame
	void Update () {		
	}
}
