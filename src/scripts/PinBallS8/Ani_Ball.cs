using UnityEngine;

public class Ani_Ball : MonoBehaviour {

	public int bet;
	
	// Use this for initialization
	void Start () {
		// The total bet is captured at spawn, so later bet changes do not affect a ball already in
		// flight.
		bet=S8_Data.TotalBet;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.tag=="Wall"){
			Destroy(gameObject);
		}
	}
}
