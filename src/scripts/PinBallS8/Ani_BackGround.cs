using UnityEngine;
/// <summary>
/// Background drifts horizontally at 0.1 units per frame and bounces between two x limits.
/// </summary>
public class Ani_BackGround : MonoBehaviour {
	
	float move_x=0.1f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=new Vector3(transform.position.x-move_x,transform.position.y,transform.position.z);
		// Once x leaves -30..670 the direction flips, so the background sweeps back and forth.
		if(transform.position.x<-30||transform.position.x>670)
		{
			move_x = move_x*(-1);
		}
	}
}
