using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scenes, runs the frames and hands in the player's input,
/// one command a line.
/// </summary>
public static class Host
{
	static Virtualjoystick held;

	public static void Main()
	{
		Start();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			try { Run(line); }
			catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
		}
	}

	/// <summary>A first start: the splash scene of a new install.</summary>
	public static void Start()
	{
		held = null;
		Engine.Reset();
		Scenes.Register();
		Engine.Load("Splash");
	}

	/// <summary>Runs one command. Each but wait and show takes effect within one frame.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
		case "wait":
			for (int i = (int)Math.Round(Number(name) / Engine.Frame); i > 0; i--)
				Engine.Step();
			return;
		case "show":
			if (words.Length > 1)
				Show(name);
			else
				Show();
			return;
		case "click":
			Click(name);
			break;
		case "send":
			GameObject target = GameObject.Find(name);
			if (target && words.Length > 2)
				target.SendMessage(words[2], words.Length > 3 ? (object)Number(words[3]) : null);
			else
				Console.WriteLine("nothing named " + name + " to send to");
			break;
		case "drag":
			Drag(Number(name), Number(words.Length > 2 ? words[2] : "0"));
			break;
		case "release":
			held?.OnPointerUp(new PointerEventData());
			held = null;
			break;
		case "key":
			if (Enum.TryParse(name, out KeyCode key))
				Input.Press(key);
			else
				Console.WriteLine("no key " + name);
			break;
		case "enter":
			Enter(name);
			break;
		default:
			Console.WriteLine("commands: wait S, click NAME, send NAME METHOD [NUMBER], drag X Y, release, key NAME, enter TAG, show [NAME]");
			return;
		}
		Engine.Step();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Button button = go ? go.GetComponent<Button>() : null;
		if (button && button.enabled && button.interactable)
			button.onClick.Invoke();
		else if (go && !button && go.GetComponent<onMousePress>())
			go.SendMessage("OnMouseDown");
		else
			Console.WriteLine(name + " can't be clicked now");
	}

	static void Drag(float x, float y)
	{
		Virtualjoystick stick = Engine.Objects.Select(o => o.GetComponent<Virtualjoystick>()).FirstOrDefault(v => v && v.isActiveAndEnabled);
		if (!stick)
		{
			Console.WriteLine("the joystick is off");
			return;
		}
		var touch = new PointerEventData { position = (Vector2)stick.transform.position + new Vector2(x, y) };
		if (held != stick)
			stick.OnPointerDown(touch);
		held = stick;
		stick.OnDrag(touch);
	}

	/// <summary>The player's active crash detector enters a trigger with that tag: the scene's own where one is active.</summary>
	static void Enter(string tag)
	{
		GameObject detector = wing.obj ? wing.obj.Checkcrashobjs.FirstOrDefault(o => o && o.activeInHierarchy) : null;
		if (!detector)
		{
			Console.WriteLine("no crash detector is active");
			return;
		}
		GameObject other = Engine.Objects.FirstOrDefault(o => o && o.tag == tag && o.activeInHierarchy) ?? new GameObject(tag) { tag = tag };
		Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
		detector.SendMessage("OnTriggerEnter", collider);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", time scale " + Time.timeScale);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.Values.Select(p => p.Key + "=" + p.Value)));
		foreach (GameObject go in Engine.Objects.Where(o => o && o.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			if (text && text.text.Length > 0)
				Console.WriteLine("text " + go.name + ": " + text.text);
		}
		Console.WriteLine("buttons: " + string.Join(" ", Engine.Objects.Where(o => o && o.activeInHierarchy && Clickable(o)).Select(o => o.name)));
	}

	static bool Clickable(GameObject go)
	{
		Button button = go.GetComponent<Button>();
		return button ? button.enabled && button.interactable : (bool)go.GetComponent<onMousePress>();
	}

	static void Show(string name)
	{
		GameObject go = GameObject.Find(name) ?? Engine.Objects.LastOrDefault(o => o && o.name == name);
		if (!go)
		{
			Console.WriteLine("nothing named " + name);
			return;
		}
		Transform t = go.transform;
		Console.WriteLine(name + (go.activeInHierarchy ? " active" : " inactive") + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + Format(f.GetValue(c)));
			string enabled = c is Behaviour b ? (b.enabled ? "" : " (disabled)") : "";
			Console.WriteLine("  " + c.GetType().Name + enabled + ": " + string.Join(", ", fields));
		}
	}

	static string Format(object value)
	{
		if (value == null || value is UnityEngine.Object o && !o)
			return "none";
		if (value is float f)
			return f.ToString("0.###", CultureInfo.InvariantCulture);
		if (value is string || !(value is IEnumerable list))
			return value.ToString();
		return "[" + string.Join(" ", list.Cast<object>().Select(Format)) + "]";
	}
}
