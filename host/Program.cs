// The start: a console program doing Unity's part for PinBallS8. It opens the loading screen and plays 60 frames a
// second until Application.Quit; each typed line is a tap, a button's handler sent to every live object, or
// `hit TAG`, the oldest ball in play touching the first live object tagged TAG, in the physics' place.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	static void Main()
	{
		Start();
		ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
		new Thread(() => { string line; while ((line = Console.ReadLine()) != null) lines.Enqueue(line); }) { IsBackground = true }.Start();
		Stopwatch clock = Stopwatch.StartNew();
		for (long frame = 1; !Application.HasQuit; frame++)
		{
			while (lines.TryDequeue(out string line)) Tap(line.Trim());
			Engine.Frame();
			Thread.Sleep((int)Math.Max(0, frame * 1000 / 60 - clock.ElapsedMilliseconds));
		}
	}

	// The scene that opens the game: the prefabs in the asset database, and the loading screen.
	public static void Start()
	{
		GamePrefabs.Register();
		Object.Instantiate(Resources.Load("Prefabs/Loading"));
	}

	public static void Tap(string line)
	{
		if (line.StartsWith("hit "))
		{
			GameObject ball = GameObject.FindWithTag("Ball"), touched = GameObject.FindWithTag(line.Substring(4));
			if (ball != null && touched != null) Touch(touched, ball);
		}
		else
			foreach (GameObject o in Object.FindObjectsOfType<GameObject>()) o.SendMessage(line);
	}

	// As the physics would: the object touched gets OnCollisionEnter2D with the mover, the mover OnTriggerEnter2D with its Collider2D.
	public static void Touch(GameObject touched, GameObject mover)
	{
		touched.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = mover });
		Collider2D collider = (Collider2D)touched.GetComponent("Collider2D");
		if (collider != null) mover.SendMessage("OnTriggerEnter2D", collider);
	}
}
