using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Each test starts the game afresh in the player, as `dotnet run --project player` does.</summary>
public abstract class Game
{
	protected Game ()
	{
		Engine.Reset();
		AdBanner.shown = false;
		Facebook.requests.Clear();
		Player.Start();
	}

	protected static void Do (params string[] commands) { foreach (string c in commands) Player.Do(c); }
	protected static T Get<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Text (string name) { return Get<UILabel>(name).text; }
	protected static bool Enabled (string name) { return GameObject.Find(name).collider.enabled; }
	protected static CameraController Cam { get { return Get<CameraController>("Main Camera"); } }
	protected static bool Playing (string name, string clip) { AudioSource a = Get<AudioSource>(name); return a.isPlaying && a.clip.name == clip; }

	/// <summary>Launches a target through the game's spawner and lets it start.</summary>
	protected static GameObject Launch (int type, int direct = 1, bool bonus = false)
	{
		typeof(SkeetSpawn).GetMethod("genSkeetWithType", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(Get<SkeetSpawn>("SourcePos1"), new object[] { type, direct, bonus });
		GameObject skeet = Engine.objects[Engine.objects.Count - 1];
		Engine.Frame();
		return skeet;
	}

	/// <summary>Turns the crosshair onto the target, as the bonus round does, and shoots.</summary>
	protected static void Shoot (GameObject target)
	{
		Cam.targetRotation(target);
		Do("click Shoot");
	}

	protected static void WaitUntilFarther (GameObject target, float distance)
	{
		while (Vector3.Distance(Vector3.zero, target.transform.position) < distance) Engine.Frame();
	}

	/// <summary>Runs the frames and notes each target launched: when, from where, and it.</summary>
	protected static List<KeyValuePair<float, ObjSkeet>> Watch (float seconds, List<KeyValuePair<float, ObjSkeet>> launched = null)
	{
		launched = launched ?? new List<KeyValuePair<float, ObjSkeet>>();
		for (float end = Time.time + seconds; Time.time < end; ) {
			Engine.Frame();
			foreach (GameObject t in GameObject.FindGameObjectsWithTag("skeet"))
				if (!launched.Exists(l => ReferenceEquals(l.Value.gameObject, t)))
					launched.Add(new KeyValuePair<float, ObjSkeet>(Time.time, t.GetComponent<ObjSkeet>()));
		}
		return launched;
	}

	protected static void AssertGaps (List<KeyValuePair<float, ObjSkeet>> launched, int from, float min, float max)
	{
		for (int i = from + 1; i < launched.Count; ++i) Assert.InRange(launched[i].Key - launched[i - 1].Key, min - 0.04f, max + 0.04f);
	}
}
