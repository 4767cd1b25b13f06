/*
 * A peg that turns red and plays a hit sound when a Ball collides with it. Fifteen frames later
 * its colour returns to white.
 */
using UnityEngine;

public class Ani_Nail : MonoBehaviour {
	public SpriteRenderer SprItem;
	public int Pa;
	public int cnt;
	//音效
	private AudioSource Sound_Audio;

	// Use this for initialization
	void Start () {
		Sound_Audio = gameObject.AddComponent<AudioSource>();
		Sound_Audio.rolloffMode = AudioRolloffMode.Linear;
		Sound_Audio.volume = 0.3f;
	}
	// Update is called once per frame
	void Update () {
		if(Pa==1){
			cnt=cnt-1;
			// Only the frame on which cnt reaches exactly 0 restores white. A new hit resets cnt
			// to 15 and restarts the count.
			if(cnt==0){
				SprItem = (SpriteRenderer)gameObject.GetComponent("SpriteRenderer");
				SprItem.color = Color.white;
			}
		}
	}
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag=="Ball"){
			SprItem = (SpriteRenderer)gameObject.GetComponent("SpriteRenderer");
			SprItem.color = Color.red;
			Pa=1;
			cnt=15;
			//音效
			Sound_Audio.clip= (AudioClip)Resources.Load("S8Fruit/Audio/mar3", typeof(AudioClip));
			Sound_Audio.Play();
		}
	}
}
