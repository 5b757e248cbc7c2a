// The console host: it does the engine's part for the game. It builds the scenes, runs the frames and
// takes the player's taps and drags as typed commands, one a line, until the end of input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			try { Do(line); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 2 ? words[2] : null;
		switch (words.Length == 0 ? "" : words[0])
		{
			case "":
				break;
			case "click":
				Click(words[1], argument);
				Engine.Step();
				break;
			case "press":
			case "release":
				GameObject touched = Touchable(words[1]);
				if (touched != null) touched.SendMessage("OnPress", words[0] == "press");
				Engine.Step();
				break;
			case "drag":
				Drag(words[1], argument, words.Length > 3 ? Number(words[3]) : 0f);
				break;
			case "wait":
				Engine.Run(Number(words[1]));
				break;
			case "show":
				foreach (GameObject go in Engine.Objects)
					if (words.Length > 1 ? go.name == words[1] && go.activeInHierarchy : go.transform.parent == null) Show(go, "");
				break;
			default:
				Console.WriteLine("commands: click Type.Method [argument], press NAME, release NAME, drag NAME TARGET [seconds], wait SECONDS, show [NAME]");
				break;
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		return Array.Find(Engine.Objects, go => go.name == name && go.activeInHierarchy);
	}

	/// <summary>A button: the public method of the active component of that type.</summary>
	static void Click(string button, string argument)
	{
		string[] parts = button.Split('.');
		Type type = typeof(GameManager).Assembly.GetType(parts[0]);
		MethodInfo method = type == null || parts.Length < 2 ? null : type.GetMethod(parts[1]);
		Component owner = method == null ? null : Engine.Objects.Where(go => go.activeInHierarchy)
			.Select(go => Array.Find(go.GetComponents<Component>(), type.IsInstanceOfType)).FirstOrDefault(c => c != null);
		if (owner == null)
		{
			Console.WriteLine("no button " + button + " on screen");
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = null;
		if (parameters.Length == 1)
		{
			Type wanted = parameters[0].ParameterType;
			values = new[] { wanted == typeof(GameObject) ? Find(argument) : Convert.ChangeType(argument, wanted, CultureInfo.InvariantCulture) };
		}
		method.Invoke(owner, values);
	}

	/// <summary>As NGUI's touch: only an active object with an enabled BoxCollider takes it.</summary>
	static GameObject Touchable(string name)
	{
		GameObject go = Find(name);
		BoxCollider box = go == null ? null : go.GetComponent<BoxCollider>();
		if (box != null && box.enabled) return go;
		Console.WriteLine("nothing to touch at " + name);
		return null;
	}

	static void Drag(string name, string target, float seconds)
	{
		GameObject go = Touchable(name), onto = Find(target ?? "");
		if (go == null) return;
		if (onto == null)
		{
			Console.WriteLine("no " + target + " on screen");
			return;
		}
		go.SendMessage("OnPress", true);
		go.SendMessage("OnDrag", onto.transform.position - go.transform.position);
		Engine.Run(seconds);
		go.SendMessage("OnPress", false);
		Engine.Step();
	}

	static void Show(GameObject go, string indent)
	{
		if (!go.activeInHierarchy) return;
		string line = indent + go.name + " " + go.transform.position;
		UITexture texture = go.GetComponent<UITexture>();
		if (texture != null)
		{
			line += FormattableString.Invariant($" alpha {texture.alpha:0.###}");
			if (texture.color.r != 1f) line += FormattableString.Invariant($" colour {texture.color.r:0.##}");
			if (texture.mainTexture != null) line += " texture " + texture.mainTexture.name;
			if (!texture.enabled) line += " hidden";
		}
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (bar != null) line += FormattableString.Invariant($" value {bar.value:0.###}");
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null && !box.enabled) line += " collider off";
		Camera camera = go.GetComponent<Camera>();
		if (camera != null) line += " rect " + camera.rect + (camera.enabled ? "" : " off");
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.sprite != null) line += " sprite " + sprite.sprite.name;
		Console.WriteLine(line);
		foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
	}
}
