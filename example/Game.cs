// Unity's part: loads a scene, runs the frames, passes the player's presses on and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every input line runs through Do, which keeps the scene in step by running whole frames of a
/// fixed length, and Screen reads the state back from active objects only.
/// </summary>
public static class Game
{
	/// <summary>
	/// One frame is 1/60 s, so "wait 1" runs 60 frames and "wait 0.02" runs round(1.2) = 1 frame.
	/// </summary>
	const float FrameTime = 1 / 60f;
	/// <summary>
	/// Keys are the toggle object names built in Scenes.Ayarlar, and values are the method names
	/// run after a toggle flips. A toggle with any other name has no entry here.
	/// </summary>
	static readonly Dictionary<string, string> toggleHandlers = new Dictionary<string, string> { ["müzikayar"] = "music", ["soundsayar"] = "sounds" };

	static void Main(string[] args)
	{
		// The first argument names the scene, and without one MainScene is used.
		Start(args.Length > 0 ? args[0] : "MainScene");
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Do returns null for every input it handled, so the screen is printed then. An
			// unknown line prints only its message.
			Console.WriteLine(Do(line) ?? Screen());
		}
	}

	/// <summary>Starts afresh with nothing saved: the scene is built and runs its first frame.</summary>
	public static void Start(string scene)
	{
		// Reset comes first so that nothing saved or logged earlier leaks into this run.
		Engine.Reset();
		// This must be set before the first frame, because LoadScene only records the name and
		// Frame calls buildScene to swap the scene in.
		Engine.buildScene = Scenes.Build;
		SceneManager.LoadScene(scene);
		// This frame builds the scene and runs its first Awake, Start and Update.
		Engine.Frame(FrameTime);
	}

	/// <summary>Carries out one input line and its frames; answers a line it doesn't know with one line.</summary>
	public static string Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true);
		// Only a public method declared on the script's own type matches. Inherited members and
		// private messages such as Update are never matched. Inactive objects count, so a hidden
		// panel's handler can still be called.
		var handler = words.Length == 1 ? scripts.FirstOrDefault(s => s.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null) : null;
		var toggle = words.Length == 1 ? UnityEngine.Object.FindObjectsOfType<Toggle>(true).FirstOrDefault(t => t.gameObject.name == words[0]) : null;
		// Unity's Object converts to bool, so this is a null check.
		if (handler)
		{
			Engine.Call(handler, words[0]);
		}
		else if (toggle)
		{
			toggle.isOn = !toggle.isOn;
			// The toggle flips first, and then its handler reads the new isOn; the handler's own
			// frame runs through this recursive call.
			Do(toggleHandlers[words[0]]);
			return null;
		}
		else if (line.Trim() == "bitti" && scripts.OfType<EndMenu>().FirstOrDefault() is EndMenu end)
		{
			// The character is hidden before the end menu is shown. The frame at the end of Do
			// then runs the menu's scripts for the first time, since inactive objects were skipped
			// before.
			end.Karakter.SetActive(false);
			end.gameObject.SetActive(true);
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
		{
			// A negative or tiny wait rounds to zero frames. Unlike the other commands, it adds no
			// extra frame.
			for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++) Engine.Frame(FrameTime);
			return null;
		}
		else if (words.Length == 2 && words[0] == "load" && Scenes.Names.Contains(words[1]))
		{
			// The scene swap waits for the frame below, so the new scene is built and has its
			// first frame in this same call.
			SceneManager.LoadScene(words[1]);
		}
		else if (!(words.Length == 3 && words[0] == "set" && Set(scripts, words[1], words[2])))
		{
			return "unknown input: " + line;
		}
		Engine.Frame(FrameTime);
		return null;
	}

	// Sets a public field of the scene's script of that type, as Unity's inspector does.
	static bool Set(MonoBehaviour[] scripts, string path, string value)
	{
		// For example, "Ates.mermi" finds the first script whose type name is Ates. Paths without
		// exactly two parts fail.
		var names = path.Split('.');
		var script = scripts.FirstOrDefault(s => s.GetType().Name == names[0]);
		var field = names.Length == 2 ? script?.GetType().GetField(names[1]) : null;
		if (field == null) return false;
		try
		{
			// The text is converted to the field's type with invariant culture, so "2.5" becomes a
			// float and "true" becomes a bool. Types that cannot be converted throw one of the
			// caught exceptions and return false.
			field.SetValue(script, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
			return true;
		}
		catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException)
		{
			return false;
		}
	}

	public static string Screen()
	{
		// This lists components on active objects only and drops entries shown as null.
		string Shown<T>(Func<T, string> show) where T : Component => string.Join(", ", UnityEngine.Object.FindObjectsOfType<T>(false).Select(show).Where(s => s != null));
		// The count is "-" when the object is missing or inactive.
		string Children(string name) => GameObject.Find(name)?.transform.childCount.ToString() ?? "-";
		string Alpha(Image i) => i.color.a < 1 ? " alpha " + i.color.a : "";
		// Images whose names contain "(Clone)" are left out, so instantiated bullets and reel
		// items do not flood the line. Alpha is shown only below 1. Unsaved keys read 0.
		return $"scene {SceneManager.GetActiveScene().name}, timeScale {Time.timeScale}, targetFrameRate {Application.targetFrameRate}, vSyncCount {QualitySettings.vSyncCount}\n"
			+ $"texts: {Shown<Text>(t => $"{t.gameObject.name} \"{t.text}\"")}\n"
			+ $"toggles: {Shown<Toggle>(t => $"{t.gameObject.name} {(t.isOn ? "on" : "off")}")}\n"
			+ $"images: {Shown<Image>(i => i.gameObject.name.Contains("(Clone)") ? null : $"{i.gameObject.name} {(i.sprite ? i.sprite.name : "-")}{Alpha(i)}")}\n"
			+ $"animation speed: {Shown<Animator>(a => a.speed.ToString())}; bullets: {Children("MermiChild")}; reel items: {Children("sp")}\n"
			+ $"music: {Shown<AudioSource>(a => a.isPlaying ? "playing" : "stopped")}; sounds played: {Shown<AudioSource>(a => string.Join(" ", a.played.Select(c => c.name)))}\n"
			+ $"ads asked: {string.Join(", ", BannerView.asked)}\n"
			+ "saved: " + string.Join(", ", new[] { "moneyAmount", "elmas", "IsRifleSold", "musicOn", "soundsOn" }.Select(k => $"{k} {PlayerPrefs.GetInt(k)}"));
	}
}
