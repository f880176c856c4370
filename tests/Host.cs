using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	/// <summary>The example's level, loaded, started and in play (its HUD shown).</summary>
	public static Level Play(string scene = "Level_1")
	{
		Level level = Level.Load(scene);
		Engine.Step();
		level.UC.InGame.SetActive(true);
		return level;
	}

	/// <summary>A scene object: its script set up while inactive, then activated.</summary>
	public static T Add<T>(string name, Action<T> set = null, GameObject parent = null) where T : Component, new()
	{
		GameObject o = Off(name);
		if (parent != null) o.transform.parent = parent.transform;
		T c = o.AddComponent<T>();
		if (set != null) set(c);
		o.SetActive(true);
		return c;
	}

	public static GameObject Off(string name)
	{
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	public static Collider Box(GameObject o)
	{
		return o.GetComponent<Collider>() ?? o.AddComponent<BoxCollider>();
	}

	public static void In(GameObject a, GameObject b) { Engine.Enter(Box(a), Box(b)); }
	public static void Out(GameObject a, GameObject b) { Engine.Exit(Box(a), Box(b)); }

	/// <summary>The fail text once GameManager has taken up a failure.</summary>
	public static string Failed(Level level)
	{
		Engine.Step();
		return GameManager.GameOver ? level.UC.Txt_Level_Failed.text : null;
	}

	public static string Log(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
