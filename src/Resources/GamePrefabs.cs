/*
 * Builds the object trees that the game scripts load by path, then stores each one in the
 * Resources table under that path. Register has to run before any of those paths is loaded, which
 * is why Program.Start calls it before it loads the loading screen. Add and Obj create named child
 * objects, Asset makes bare named assets, and Target makes tagged objects with colliders.
 * MessageTip builds one hidden message window, used by both the menu and the game.
 */
using UnityEngine;
using UnityEngine.UI;

// The prefabs that the scripts load by path, which Unity's asset database holds: each built with just the objects and
// values that its scripts look up, each object named as the field that holds it, and registered under its path.
public static class GamePrefabs {
	public static void Register(){
		Resources.Register("Prefabs/Loading", Loading());
		Resources.Register("Prefabs/GameMenu", GameMenu());
		Resources.Register("S8Fruit/Prefabs/PlayPinFruit", PlayPinFruit());
		// Names and tags can differ. The StartSpin object is tagged "Spin", so the console line
		// `hit Spin` touches it.
		Target<Ani_Ball>("Ball", "Ball");
		Target<Ani_StartSpin>("StartSpin", "Spin");
		Target<Ani_StartSpin>("NoSpin", "NoSpin");
		foreach(int rate in new int[]{1, 3, 5, 10}){
			// Each rate gets its own path and IsHitRate. For rate 3 that is "Prefabs/CoinBox_x3"
			// with IsHitRate 3. All four share the tag "CoinBox", so `hit CoinBox` reaches only
			// the first one found.
			Target<Ani_StartSpin>("CoinBox_x"+rate, "CoinBox").IsHitRate = rate;
		}
		Resources.Register("Prefabs/CoinBox_Add", CoinBoxAdd());
		Resources.Register("S8Fruit/Prefabs/BigWin01", BigWin());
	}
	/// <summary>
	/// Returns the new component rather than the object, so callers reach the child through
	/// .gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent) where T : Component, new() {
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent.transform);
		return obj.AddComponent<T>();
	}
	static GameObject Obj(string name, GameObject parent){
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent.transform);
		return obj;
	}
	/// <summary>
	/// A bare asset that carries only its name.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new() {
		return new T{name = name};
	}
	//球, 星星, 鬼, 金幣箱: Prefabs/ 之下
	static T Target<T>(string name, string tag) where T : MonoBehaviour, new() {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		// The Collider2D is what Program.Touch looks up to send OnTriggerEnter2D back to the ball.
		// Without it, a hit on this target reaches only the target.
		obj.AddComponent<Collider2D>();
		Resources.Register("Prefabs/"+name, obj);
		// Returns the script so the caller can set its fields, as the coin box loop does with
		// IsHitRate.
		return obj.AddComponent<T>();
	}

	static GameObject Loading(){
		GameObject root = new GameObject("Loading");
		Ani_Loading js = root.AddComponent<Ani_Loading>();
		js.Txt_Load = Add<Text>("Txt_Load", root);
		js.Txt_Load.text = "Loading";
		return root;
	}
	static GameObject GameMenu(){
		GameObject root = new GameObject("GameMenu");
		Ani_GameMenu js = root.AddComponent<Ani_GameMenu>();
		js.Txt_Note = Add<Text>("Txt_Note", root);
		js.Txt_MyCredit = Add<Text>("Txt_MyCredit", root);
		js.Js_Tip = MessageTip(root);
		// Tip and Js_Tip refer to the same hidden object.
		js.Tip = js.Js_Tip.gameObject;
		return root;
	}
	//提示窗 (選單與遊戲共用), 未開啟
	static Ani_MessageTip MessageTip(GameObject parent){
		Ani_MessageTip js = Add<Ani_MessageTip>("Tip", parent);
		GameObject root = js.gameObject;
		// Deactivated before its children are added, so the tip starts closed.
		root.SetActive(false);
		js.TM_Text = Add<Text>("TM_Text", root);
		js.TM_Text_Left = Add<Text>("TM_Text_Left", root);
		js.obj_GO = Obj("obj_GO", root);
		js.TM_TextGO = Add<Text>("TM_TextGO", js.obj_GO);
		js.obj_NO = Obj("obj_NO", root);
		js.TM_TextNO = Add<Text>("TM_TextNO", js.obj_NO);
		js.obj_OK = Obj("obj_OK", root);
		js.TM_TextOK = Add<Text>("TM_TextOK", js.obj_OK);
		js.obj_Close = Obj("obj_Close", root);
		js.font = Asset<Font>("font");
		return js;
	}
	static GameObject PlayPinFruit(){
		GameObject root = new GameObject("GameHandle");
		StarSpinUI js = root.AddComponent<StarSpinUI>();
		js.GameHandle = root;
		js.MainCanvas = Obj("MainCanvas", root);
		GameObject canvas = js.MainCanvas;
		js.TopMenu = Add<Image>("TopMenu", canvas);
		//水果: 9 種, 一般然後亮
		js.Roll_Tx = new Sprite[18];
		for(int i=0;i<18;i++)js.Roll_Tx[i] = Asset<Sprite>("Roll_Tx"+i);
		js.Sound_Tx = new Sprite[]{Asset<Sprite>("Sound_Tx0"), Asset<Sprite>("Sound_Tx1")};
		js.Js_Roll = new Ani_Roll[9];
		// Nine reels, each a Roll image holding four Roll_Img children, plus a box and a box
		// background.
		for(int i=0;i<9;i++){
			Ani_Roll roll = Add<Ani_Roll>("Js_Roll"+i, canvas);
			roll.Roll = Add<Image>("Roll", roll.gameObject);
			roll.Roll_Img = new Image[4];
			for(int j=0;j<4;j++)roll.Roll_Img[j] = Add<Image>("Roll_Img"+j, roll.Roll.gameObject);
			roll.Roll_Box = Add<Image>("Roll_Box", roll.gameObject);
			roll.Roll_BoxBG = Add<Image>("Roll_BoxBG", roll.gameObject);
			js.Js_Roll[i] = roll;
		}
		js.Txt_SpinCnt = Add<Text>("Txt_SpinCnt", canvas);
		js.Txt_MyCredit = Add<Text>("Txt_MyCredit", canvas);
		js.Txt_TotalBet = Add<Text>("Txt_TotalBet", canvas);
		js.Txt_WinScore = Add<Text>("Txt_WinScore", canvas);
		js.Txt_NowTotalBet = Add<Text>("Txt_NowTotalBet", canvas);
		js.BTN_Spin = Add<Button>("BTN_Spin", canvas);
		js.BTN_StopSpin = Add<Button>("BTN_StopSpin", canvas);
		// Only the spin button is visible at the start.
		js.BTN_StopSpin.gameObject.SetActive(false);
		js.MyBTN_SoundOff = Add<Button>("MyBTN_SoundOff", canvas);
		// The sound button gets its own Image, and its sprite starts as Sound_Tx[0].
		js.MyBTN_SoundOff.image = js.MyBTN_SoundOff.gameObject.AddComponent<Image>();
		js.MyBTN_SoundOff.image.sprite = js.Sound_Tx[0];
		js.WaitUI = Obj("WaitUI", canvas);
		js.Js_Tip = MessageTip(canvas);
		js.Tip = js.Js_Tip.gameObject;
		js.Js_FireStation = Add<Ani_FireStation>("Js_FireStation", root);
		js.Js_FireStation.ballTmp = Obj("ballTmp", js.Js_FireStation.gameObject);
		js.Js_FireStation.ballTmp.transform.position = new Vector3(320, 900, 0);
		js.Button = Asset<AudioClip>("Button");
		js.RollRuning = Asset<AudioClip>("RollRuning");
		js.RollStop = Asset<AudioClip>("RollStop");
		js.Roll_Win = Asset<AudioClip>("Roll_Win");
		js.AddCoin = Asset<AudioClip>("AddCoin");
		js.Ghost = Asset<AudioClip>("Ghost");
		//場景: 攝影機, 釘子, 背景, 牆
		Add<Camera>("Main Camera", root).gameObject.tag = "MainCamera";
		// Three nails share the tag "Nail", each with a SpriteRenderer held in SprItem.
		for(int i=0;i<3;i++){
			Ani_Nail nail = Add<Ani_Nail>("Nail"+i, root);
			nail.gameObject.tag = "Nail";
			nail.SprItem = nail.gameObject.AddComponent<SpriteRenderer>();
		}
		Add<Ani_BackGround>("BackGround", root);
		// Walls are only tagged colliders. `hit Wall` sends the wall OnCollisionEnter2D with the
		// ball, and sends the ball OnTriggerEnter2D with the wall's collider.
		Add<Collider2D>("Wall", root).gameObject.tag = "Wall";
		Add<Collider2D>("Wall_LR", root).gameObject.tag = "Wall_LR";
		return root;
	}
	static GameObject CoinBoxAdd(){
		GameObject root = new GameObject("CoinBox_Add");
		Ani_BoxCoinAdd js = root.AddComponent<Ani_BoxCoinAdd>();
		js.Txt_CoinBox = Add<Text>("Txt_CoinBox", root);
		js.rc = (RectTransform)root.transform;
		return root;
	}
	static GameObject BigWin(){
		GameObject root = new GameObject("BigWin01");
		// The big-win prefab holds only the score text that Ani_BigWin writes to.
		root.AddComponent<Ani_BigWin>().TM_Score = Add<Text>("TM_Score", root);
		return root;
	}
}
