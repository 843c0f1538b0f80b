/*
 * Runs the game from text commands. The constructor resets the engine, registers the menu and
 * gameplay builders, loads the menu and runs one frame. Each Run call echoes one line, then turns
 * it into engine input and frames or into reports on the output. The last mouse position and
 * button state are kept between calls, so a move can continue a drag. show and set reach
 * components through reflection and find objects by Named.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the Unity host's part: registers the two scenes, runs frames of 1/60 s and hands the
/// player's input to the engine, one command at a time.
/// </summary>
public class Host
{
	/// <summary>
	/// 1 / 60f is float division; 1 / 60 would be the integer 0.
	/// </summary>
	public const float Step = 1 / 60f;
	readonly TextWriter output;
	Vector3 mouse;
	bool held;

	public Host(TextWriter output)
	{
		this.output = output;
		Engine.Reset(output);
		Engine.RegisterLevel("MenuScene", MenuScene.Build);
		Engine.RegisterLevel("testing", GameScene.Build);
		Engine.LoadLevel("MenuScene");
		Engine.Frame(Step);
	}

	public void Run(string line)
	{
		output.WriteLine("> " + line);
		// Repeated spaces give no empty words; a blank line leaves no a[0], and the switch throws.
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a[0])
		{
		case "wait":
			// Seconds become whole frames: wait 0.5 runs 30 frames, and wait 0.005 rounds 0.3 down
			// to none.
			for (int i = (int)Math.Round(Num(a[1]) / Step); i > 0; i--) Engine.Frame(Step);
			break;
		case "click":
			GameObject target = GameObject.Find(a[1]);
			if (target == null) { output.WriteLine("no active object " + a[1]); return; }
			// A click is a press at the object's screen point followed by a release at the same
			// point, one frame each.
			Mouse(Camera.main.WorldToScreenPoint(target.transform.position), true);
			Mouse(mouse, false);
			break;
		case "press":
			Mouse(new Vector3(Num(a[1]), Num(a[2]), 0), true);
			break;
		case "move":
			// The current button state is kept, so a move after press drags, and a move after
			// release moves with the button up.
			Mouse(new Vector3(Num(a[1]), Num(a[2]), 0), held);
			break;
		case "release":
			Mouse(new Vector3(Num(a[1]), Num(a[2]), 0), false);
			break;
		case "key":
		case "keyup":
			// The name must exactly match a KeyCode member, or Enum.Parse throws; key holds the
			// key down and keyup lets it go.
			Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1]), a[0] == "key");
			Engine.Frame(Step);
			break;
		case "show":
			if (a.Length > 1) ShowObject(string.Join(" ", a.Skip(1)));
			else
				foreach (GameObject go in Engine.Scene().Where(g => g.activeInHierarchy))
				{
					TextMesh text = go.GetComponent<TextMesh>();
					output.WriteLine(go.name + " " + go.transform.position + (text != null ? " \"" + text.text + "\"" : ""));
				}
			break;
		case "set":
			// Usage is set object component member value, where value is every word from the fifth
			// on.
			Set(a[1], a[2], a[3], string.Join(" ", a.Skip(4)));
			break;
		case "edit":
			Engine.EditFrame();
			break;
		default:
			output.WriteLine("unknown command " + a[0]);
			break;
		}
	}

	void Mouse(Vector3 position, bool down)
	{
		mouse = position;
		held = down;
		Engine.SetMouse(position, down);
		Engine.Frame(Step);
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>An object by name, active or not; an active one first.</summary>
	public static GameObject Named(string name)
	{
		return Engine.Scene().Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	void ShowObject(string name)
	{
		GameObject go = Named(name);
		if (go == null) { output.WriteLine("no object " + name); return; }
		output.WriteLine(go.name + " active " + go.activeInHierarchy + " position " + go.transform.position
			+ " euler " + go.transform.eulerAngles + " scale " + go.transform.localScale);
		foreach (Component c in go.GetComponents(typeof(Component)).Where(c => !(c is Transform)))
		{
			Type type = c.GetType();
			output.WriteLine("  " + type.Name);
			foreach (MemberInfo m in Members(type))
			{
				object value = m is FieldInfo ? ((FieldInfo)m).GetValue(c) : ((PropertyInfo)m).GetValue(c);
				output.WriteLine("    " + m.Name + " = " + Describe(value));
			}
		}
	}

	/// <summary>Public fields and readable properties below Component; a renderer's material is read through sharedMaterial.</summary>
	static MemberInfo[] Members(Type type)
	{
		// Indexed properties are left out because GetValue without index arguments would fail on
		// them. Every member returned is a field or a property, which the cast in ShowObject
		// relies on.
		return type.GetMembers(BindingFlags.Public | BindingFlags.Instance)
			.Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object) && m.Name != "material")
			.Where(m => m is FieldInfo || (m is PropertyInfo && ((PropertyInfo)m).CanRead && ((PropertyInfo)m).GetIndexParameters().Length == 0))
			.ToArray();
	}

	static string Describe(object value)
	{
		if (value == null) return "null";
		if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Describe)) + "]";
		return value.ToString();
	}

	void Set(string name, string component, string member, string text)
	{
		GameObject go = Named(name);
		Component c = go == null ? null : go.GetComponent(component);
		if (c == null) { output.WriteLine("no component " + component + " on " + name); return; }
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
		FieldInfo f = c.GetType().GetField(member, flags);
		PropertyInfo p = c.GetType().GetProperty(member, flags);
		if (f == null && p == null) { output.WriteLine("no member " + member + " on " + component); return; }
		Type type = f != null ? f.FieldType : p.PropertyType;
		object value = Parse(type, text);
		if (f != null) f.SetValue(c, value);
		else p.SetValue(c, value);
	}

	static object Parse(Type type, string text)
	{
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type == typeof(Vector2) || type == typeof(Vector3))
		{
			// Numbers are comma-separated: "1,2" gives (1, 2). A Vector3 given two numbers gets z
			// 0, and a Vector2 drops any third number.
			float[] n = text.Split(',').Select(Num).ToArray();
			Vector3 v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
			return type == typeof(Vector2) ? (object)(Vector2)v : v;
		}
		// Everything else goes through Convert.ChangeType with the invariant culture, so decimals
		// use a dot.
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
