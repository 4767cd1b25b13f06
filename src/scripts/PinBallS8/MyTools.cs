using UnityEngine;

public class MyTools {
	//存長整數: 積分超過 int, 以字串存在同一個 key
	public static void SetLong(string key, long value){
		PlayerPrefs.SetString(key, value.ToString());
	}
	//讀長整數: key 沒有字串時為 0
	public static long GetLong(string key){
		long value;
		return long.TryParse(PlayerPrefs.GetString(key), out value)? value:0;
	}
}
