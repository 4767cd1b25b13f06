/*
 * Moving target that slides left 2 units per frame while bobbing, flipping its vertical step of ±1
 * every 6 frames. A ball that hits it is destroyed, and the target's tag decides the effect.
 * NoSpin shakes the camera. Spin queues the ball's bet in S8_Data.SpinArr and raises
 * GameData.NeedSpin_Cnt. CoinBox queues a CoinBoxWin with IsHitRate and the bet.
 */
using UnityEngine;
public class Ani_StartSpin : MonoBehaviour {
	public Sprite[] sprite;
	private float move_y=1;
	private int cnt=5;
	public int IsHitRate;
	//音效
	private AudioSource Sound_Audio;

	// Use this for initialization
	void Start () {
		//音效
		Sound_Audio = gameObject.AddComponent<AudioSource>();
		Sound_Audio.rolloffMode = AudioRolloffMode.Linear;
		Sound_Audio.volume = 0.3f;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=new Vector3(transform.position.x-2,transform.position.y+move_y,transform.position.z);
		cnt=cnt-1;
		if(cnt<0){
			move_y=move_y*(-1);
			cnt=5;
		}
	}
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag=="Ball"){
			// Destroy takes effect at the end of the frame, so the ball's Ani_Ball is still
			// readable in the branches below.
			Destroy(coll.gameObject);
			if(gameObject.tag=="NoSpin"){
				//震动机器
                iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("y", 30f, "time", 0.8f, "delay",0.5f));
				//音效
                Sound_Audio.clip= (AudioClip)Resources.Load("S8Fruit/Audio/Ghost", typeof(AudioClip));
                Sound_Audio.Play();
			}
			if(gameObject.tag=="Spin"){
				//自旋转动画
				iTween.RotateFrom(gameObject, iTween.Hash("z",90f,"time",0.25f,"easetype",iTween.EaseType.easeInExpo,"oncomplete","RotateOK"));
				Ani_Ball ball = (Ani_Ball)coll.gameObject.GetComponent("Ani_Ball");
				S8_Data.SpinArr.Add(ball.bet);
				GameData.NeedSpin_Cnt+=1;
				//音效
                Sound_Audio.clip= (AudioClip)Resources.Load("S8Fruit/Audio/d9", typeof(AudioClip));
                Sound_Audio.Play();
			}
			if(gameObject.tag=="CoinBox"){
				Ani_Ball ball = (Ani_Ball)coll.gameObject.GetComponent("Ani_Ball");
				CoinBoxWin win = new CoinBoxWin();
				win.rate = IsHitRate;
				win.bet = ball.bet;
				S8_Data.CoinBoxWin.Add(win);
				//音效
                Sound_Audio.clip= (AudioClip)Resources.Load("S8Fruit/Audio/win77", typeof(AudioClip));
                Sound_Audio.Play();
			}
			//放大球
			iTween.ScaleTo(gameObject, iTween.Hash("time",0.25f,"scale",Vector3.one*1.5f,"EaseType",iTween.EaseType.easeOutBounce,"oncomplete","scaleOK"));
		}
	}
	void scaleOK(){
		iTween.ScaleTo(gameObject, iTween.Hash("time",0.25f,"scale",Vector3.one*1.0f,"EaseType",iTween.EaseType.easeOutBounce));
	}
	void RotateOK(){
		iTween.RotateFrom(gameObject, iTween.Hash("z",0f,"time",0.25f,"easetype",iTween.EaseType.easeInExpo));
	}
	void OnTriggerEnter2D(Collider2D collider){ 
		if(collider.tag=="Wall_LR"){
			Destroy(gameObject);
		}
	}
}
