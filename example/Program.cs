using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part. Builds the game's scenes, loads the menu and runs frames of
/// 1/30 s from typed commands, one a line, until the input ends or "quit".
/// </summary>
public static class Program
{
	public const float Frame = 1f / 30f;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : null);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Execute(line, Console.Out);
		}
		// As the Unity player does on quitting.
		PlayerPrefs.Save();
	}

	public static void Start(string prefsFile)
	{
		Engine.Reset(prefsFile);
		Screen.width = 1280;
		Screen.height = 720;
		Scenes.Register();
		Engine.LoadScene("menu");
		Frames(1);
	}

	public static void Execute(string line, TextWriter output)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		try
		{
			Run(words, output);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			output.WriteLine("Cannot read '" + line + "': " + e.Message);
		}
	}

	static void Run(string[] words, TextWriter output)
	{
		switch (words[0])
		{
		case "frames":
			Frames(Number(words[1]));
			break;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			Input.keysHeld.Add(key);
			Frames(Number(words[2]));
			Input.keysHeld.Remove(key);
			break;
		case "touch":
		case "mouse":
			Press(words[0] == "touch", Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]), Number(words[5]));
			break;
		case "click":
			Click(words, output);
			break;
		case "slider":
			GameObject holder = GameObject.Find(words[1]);
			Slider slider = holder == null ? null : holder.GetComponent<Slider>();
			if (slider == null)
			{
				output.WriteLine("No active slider named " + words[1]);
				return;
			}
			slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
			break;
		case "show":
			if (words.Length == 1)
			{
				ShowScene(output);
			}
			else
			{
				ShowObject(string.Join(" ", words, 1, words.Length - 1), output);
			}
			break;
		case "load":
			// The load happens at the end of a frame; the next frame is the new scene's first.
			Application.LoadLevel(words[1]);
			Frames(2);
			break;
		default:
			output.WriteLine("Unknown command: " + words[0]);
			break;
		}
	}

	static int Number(string word)
	{
		return int.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Step(Frame);
		}
	}

	// One finger (or the left mouse button) down at x, y, moving dx, dy a frame for the given frames, then lifted.
	static void Press(bool touch, int x, int y, int dx, int dy, int frames)
	{
		Vector2 position = new Vector2(x, y);
		Vector2 delta = new Vector2(dx, dy);
		for (int i = 0; i <= frames; i++)
		{
			bool lifted = i == frames;
			if (i > 0 && !lifted)
			{
				position += delta;
			}
			if (touch)
			{
				TouchPhase phase = i == 0 ? TouchPhase.Began : lifted ? TouchPhase.Ended : dx != 0 || dy != 0 ? TouchPhase.Moved : TouchPhase.Stationary;
				Input.touches = new[] { new Touch { fingerId = 0, position = position, deltaPosition = i == 0 || lifted ? Vector2.zero : delta, phase = phase } };
			}
			else
			{
				Input.mousePosition = new Vector3(position.x, position.y, 0);
				Input.mouseHeld = !lifted;
			}
			Engine.Step(Frame);
		}
		Input.touches = new Touch[0];
	}

	// As a UI button does: a public method of the named active object's components, with an optional int or string.
	// The object's name may hold spaces: the longest run of words that names an active object is taken.
	static void Click(string[] words, TextWriter output)
	{
		for (int end = words.Length - 1; end > 1; end--)
		{
			GameObject target = GameObject.Find(string.Join(" ", words, 1, end - 1));
			if (target != null)
			{
				Call(target, words[end], words.Length > end + 1 ? words[end + 1] : null, output);
				return;
			}
		}
		output.WriteLine("No active object named " + words[1]);
	}

	static void Call(GameObject target, string name, string argument, TextWriter output)
	{
		foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
		{
			foreach (MethodInfo method in behaviour.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != name || parameters.Length != (argument == null ? 0 : 1))
				{
					continue;
				}
				object[] arguments = argument == null ? new object[0] : new[] { parameters[0].ParameterType == typeof(int) ? (object)Number(argument) : argument };
				try
				{
					method.Invoke(behaviour, arguments);
				}
				catch (TargetInvocationException e)
				{
					output.WriteLine(e.InnerException.Message);
				}
				return;
			}
		}
		output.WriteLine(target.name + " has no method " + name);
	}

	static void ShowScene(TextWriter output)
	{
		output.WriteLine("scene " + Engine.SceneName + ", time scale " + Format(Time.timeScale));
		foreach (GameObject go in Engine.Objects)
		{
			Text text = go.GetComponent<Text>();
			if (text != null && text.enabled && go.activeInHierarchy)
			{
				output.WriteLine(go.name + ": " + text.text);
			}
		}
	}

	static void ShowObject(string name, TextWriter output)
	{
		GameObject go = Array.Find(Engine.Objects, o => o.name == name);
		if (go == null)
		{
			output.WriteLine("No object named " + name);
			return;
		}
		output.WriteLine(name + ": position " + go.transform.position + ", rotation " + go.transform.eulerAngles + ", active " + go.activeInHierarchy);
		foreach (Component c in go.GetComponents<Component>())
		{
			List<string> values = new List<string>();
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (MemberInfo member in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					FieldInfo field = member as FieldInfo;
					PropertyInfo property = member as PropertyInfo;
					Type type = field != null ? field.FieldType : property != null && property.CanRead && property.GetIndexParameters().Length == 0 ? property.PropertyType : null;
					if (type == null)
					{
						continue;
					}
					object value = field != null ? field.GetValue(c) : property.GetValue(c);
					Material material = value as Material;
					if (material != null)
					{
						values.Add(member.Name + ".color=" + Format(material.color) + " " + member.Name + ".mainTextureOffset=" + Format(material.mainTextureOffset));
					}
					else if (typeof(UnityEngine.Object).IsAssignableFrom(type) && (UnityEngine.Object)value != null)
					{
						values.Add(member.Name + "=" + ((UnityEngine.Object)value).name);
					}
					else if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
					{
						values.Add(member.Name + "=" + Format(value));
					}
				}
			}
			Animator animator = c as Animator;
			if (animator != null)
			{
				foreach (KeyValuePair<string, int> parameter in animator.integers)
				{
					values.Add(parameter.Key + "=" + parameter.Value);
				}
			}
			output.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", values));
		}
	}

	static string Format(object value)
	{
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
