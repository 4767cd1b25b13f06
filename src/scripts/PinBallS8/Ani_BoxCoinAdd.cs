/*
 * Shows a floating "+ coin" label. Set writes the text, places it at y 230 and starts the rise.
 * Each frame it then climbs one unit, and after 31 frames it destroys itself.
 */
using UnityEngine;

public class Ani_BoxCoinAdd : MonoBehaviour {

	public UnityEngine.UI.Text Txt_CoinBox;
	public RectTransform rc;
	public bool IsMove;

	public int movie_y;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Nothing moves until this is called, because Update only acts while IsMove is true.
	/// </summary>
	public void Set(int _coin){
		Txt_CoinBox.text = "+ "+_coin;
		IsMove = true;
		movie_y = 30;
		rc.localPosition = new Vector3(0,230,0);
		rc.localScale = new Vector3(1,1,1);
	}
	
	// Update is called once per frame
	void Update () {
		if(IsMove){
			rc.localPosition = new Vector3(rc.localPosition.x,rc.localPosition.y+1,rc.localPosition.z);
			movie_y--;
			if(movie_y<0)Destroy(gameObject);
		}
	}
}
