// The host: plays Unity's part for the game's scripts. It builds each level's objects in code
// (Levels.cs), loads level 0, then reads one command a line and runs a frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Exec(line)) { }
	}

	public static void Start()
	{
		foreach (int level in Enumerable.Range(0, 6))
			Engine.levels[level] = () => { Console.WriteLine("Level " + level); Levels.Build(level); };
		Engine.Load(0);
	}

	// Runs one command; false once the game has quit.
	public static bool Exec(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		try
		{
			switch (w[0])
			{
				case "wait":
					for (int i = (int)Math.Round(Number(w[1]) / 0.02f); i > 1 && !Engine.quit; i--) Engine.Frame();
					break;
				case "tap":
					Input.touches = new[] { new Touch { position = new Vector3(Number(w[1]), Number(w[2]), 0), phase = TouchPhase.Began } };
					break;
				case "key":
					Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
					break;
				case "send":
					Send(GameObject.Find(w[1]), w[2], w.Skip(3).ToArray());
					break;
				case "load":
					Application.LoadLevel(int.Parse(w[1]));
					break;
				case "get":
					Console.WriteLine(Member(w[1], w[2], null) ?? "null");
					return true;
				case "set":
					Member(w[1], w[2], w.Skip(3).ToArray());
					return true;
				case "show":
					foreach (UILabel label in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<UILabel>()).Where(l => l != null))
						Console.WriteLine(label.name + ": " + label.text);
					return true;
				default:
					Console.WriteLine("Unknown command: " + w[0]);
					return true;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
			return true;
		}
		if (!Engine.quit) Engine.Frame();
		return !Engine.quit;
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// The argument is made after the parameter type of the method that receives it.
	static void Send(GameObject target, string message, string[] args)
	{
		Type type = target.components.Select(c => Engine.Method(c.GetType(), message)).FirstOrDefault(m => m != null)?.GetParameters().FirstOrDefault()?.ParameterType;
		object arg = null;
		if (type == typeof(float[])) arg = args.Select(Number).ToArray();
		else if (type == typeof(float)) arg = Number(args[0]);
		else if (type != null && args.Length > 0)
		{
			GameObject o = GameObject.Find(args[0]);
			arg = type == typeof(Collision) ? new Collision { gameObject = o } : type == typeof(GameObject) ? o : o.components.FirstOrDefault(type.IsInstanceOfType);
		}
		target.SendMessage(message, arg);
	}

	// Gets (value null) or sets the member at the dotted path, from the object of that name (a member of
	// the object, active ones first, or of its first component that has it) or from the static fields of the class of that name.
	static object Member(string name, string path, string[] value)
	{
		string[] names = path.Split('.');
		GameObject g = Engine.objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);
		object target = g == null || Find(g.GetType(), names[0]) != null ? g : g.components.First(c => Find(c.GetType(), names[0]) != null);
		Type type = target?.GetType() ?? Engine.FindType(name);
		for (int i = 0; ; i++)
		{
			MemberInfo m = Find(type, names[i]) ?? throw new MissingMemberException(type.Name, names[i]);
			FieldInfo f = m as FieldInfo;
			PropertyInfo p = m as PropertyInfo;
			if (i == names.Length - 1 && value != null)
			{
				Type t = f?.FieldType ?? p.PropertyType;
				object v = t == typeof(Vector3) ? new Vector3(Number(value[0]), Number(value[1]), Number(value[2]))
					: t.IsEnum ? Enum.Parse(t, value[0]) : Convert.ChangeType(string.Join(" ", value), t, CultureInfo.InvariantCulture);
				if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
				return null;
			}
			target = f != null ? f.GetValue(target) : p.GetValue(target);
			if (i == names.Length - 1) return target;
			type = target.GetType();
		}
	}

	static MemberInfo Find(Type type, string name) => type.GetMember(name, MemberTypes.Field | MemberTypes.Property, Members).FirstOrDefault();
}
