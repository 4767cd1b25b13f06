/*
 * Drifts its object sideways by moive_x each frame and reverses direction when it touches a
 * Wall_LR trigger. GoFire stores the fire flag and resets cnt to a random value from 100 to 119.
 */
using UnityEngine;

public class Ani_FireStation : MonoBehaviour {
	public float moive_x=-0.01f;
	public GameObject ballTmp;
	public int cnt=80;
	public bool IsCanFire;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x+moive_x, transform.position.y, transform.position.z);
	}
	public void GoFire(bool CanFire){
		IsCanFire = CanFire;
		cnt = 100+Random.Range(0,20);
	}
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.tag=="Wall_LR"||collider.tag=="Wall_LR"){
			moive_x = moive_x*(-1);
		}
	}
}
