// Stand-in for iTween: no animation here. The target is put at the tween's end at once (a shake or a rotate-from ends
// where it began), then gets the "oncomplete" message, as iTween sends it.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeInExpo, easeOutBounce }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = (Vector3)args["scale"];
		Complete(target, args);
	}

	public static void RotateFrom(GameObject target, Hashtable args) => Complete(target, args);

	public static void ShakePosition(GameObject target, Hashtable args) => Complete(target, args);

	private static void Complete(GameObject target, Hashtable args)
	{
		if (args["oncomplete"] is string method) target.SendMessage(method);
	}
}
