// The example host that does Unity's part: it builds the scenes (Scenes.cs), runs the frames, takes
// typed commands and prints the screen. Start: dotnet run --project player
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Player
{
	static void Main ()
	{
		// The PLAYER_PREFS environment variable chooses the prefs file. Without it, the file is
		// .player-prefs in the user's home folder.
		PlayerPrefs.file = Environment.GetEnvironmentVariable("PLAYER_PREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".player-prefs");
		Start();
		Console.Write(ScreenText());
		string line;
		// Stops at end of input or once the game quits. Each command is echoed before its screen
		// so that redirected output reads in order.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Do(line);
			Console.Write(ScreenText());
		}
	}

	/// <summary>Loads TitleScene, as the game starts.</summary>
	public static void Start ()
	{
		Engine.sceneBuilder = Scenes.Build;
		Do("load TitleScene");
	}

	/// <summary>One frame, and one more after a level loaded, so that the new scene has started.</summary>
	static void Step ()
	{
		// A frame that loaded a level returns true. The extra frame lets the new scene start
		// before the screen is printed.
		if (Engine.Frame()) Engine.Frame();
	}

	/// <summary>Runs one command of the player (see the README).</summary>
	public static void Do (string line)
	{
		// Only the first space splits, so object names with spaces such as "Pause - Button" reach
		// Find whole.
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		float[] n = Array.ConvertAll(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries),
			w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN);
		// wait takes exactly one number, touch and tap take exactly two. A word that does not
		// parse becomes NaN. A wrong count or a bad number breaks out to "unknown command".
		bool numbers = n.Length == (words[0] == "wait" ? 1 : 2) && !Array.Exists(n, float.IsNaN);
		switch (words[0]) {
		case "click":
			GameObject go = GameObject.Find(rest);
			if (go == null) Console.WriteLine("no object " + rest);
			else if (go.collider == null || !go.collider.enabled) Console.WriteLine(rest + " takes no tap");
			else {
				go.SendMessage("OnClick");
				Step();
			}
			return;
		case "touch":
		case "tap":
			if (!numbers) break;
			if (words[0] == "touch") Engine.touch = new Vector2(n[0], n[1]);
			else Engine.tap = new Vector2(n[0], n[1]);
			Step();
			return;
		case "wait":
			if (!numbers) break;
			// Counts 30 frames a second, so "wait 1.5" runs 45 frames, fewer if the game quits
			// first.
			for (int i = (int)Math.Round(n[0] * 30); i > 0 && !Engine.quit; --i) Step();
			return;
		case "load":
			Application.LoadLevel(rest);
			Step();
			return;
		}
		Console.WriteLine("unknown command: " + line);
	}

	/// <summary>The screen, one line an item.</summary>
	public static string ScreenText ()
	{
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (GameObject go in Engine.objects) {
			// Inactive objects, or objects under an inactive parent, are left off the screen.
			if (!go.activeInHierarchy) continue;
			string name = go.name;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled) s.Append("label " + name + ": " + label.text + "\n");
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null) s.Append("text " + name + ": " + text.text + "\n");
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled) s.Append("sprite " + name + "\n");
			UIButton button = go.GetComponent<UIButton>();
			if (button != null) s.Append("button " + name + (button.isEnabled ? "" : " (disabled)") + "\n");
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying) s.Append("sound " + name + ": " + audio.clip.name + "\n");
			Animation animation = go.GetComponent<Animation>();
			if (animation != null && animation.playing != null) s.Append("animation " + name + ": " + animation.playing + "\n");
			Renderer renderer = go.GetComponent<Renderer>();
			if (renderer != null && renderer.enabled) s.Append("shown " + name + "\n");
			Camera cam = go.GetComponent<Camera>();
			// The main camera is left out; other cameras show their viewport rect and size.
			if (cam != null && cam != Camera.main) s.Append("camera " + name + ": rect " + cam.rect + ", size " + cam.orthographicSize.ToString("0.##") + "\n");
			ObjSkeet skeet = go.GetComponent<ObjSkeet>();
			if (skeet != null && Camera.main != null) {
				// Screen position through the main camera; the distance is measured from the world
				// origin.
				Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
				s.AppendFormat("target type {0}{1} at ({2:F0}, {3:F0}), distance {4:F0}\n", skeet.type, skeet.isBonus ? " bonus" : "",
					p.x, p.y, Vector3.Distance(Vector3.zero, go.transform.position));
			}
		}
		foreach (string drawn in GUI.drawn) s.Append("gui " + drawn + "\n");
		if (AdBanner.shown) s.Append("ad banner shown\n");
		return s.ToString();
	}
}
