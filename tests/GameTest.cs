// Each test is a new run of the game through the host, with no saved data; the game's own output
// must show no exception.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		NewRun();
		PlayerPrefs.DeleteAll();
	}

	static readonly List<(FieldInfo field, object value)> start = new[] { typeof(MyStatic), typeof(Engine), typeof(Host) }
		.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.IsGenericTypeDefinition).SelectMany(t =>
		{
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null)));
		}).ToList();

	// Every static value back to its start, as when the game is started again; the saved data stays.
	protected static string NewRun()
	{
		foreach (var (field, value) in start)
			field.SetValue(null, value is ICollection && !(value is Array) ? Activator.CreateInstance(value.GetType()) : value);
		return Output(Host.Start);
	}

	protected static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	// Runs the host's commands and returns what they printed.
	protected static string Run(params string[] commands) => Output(() => Assert.All(commands, c => Host.Exec(c)));

	protected static string Get(string name, string path) => Run("get " + name + " " + path).Trim();

	protected static void Active(bool active, params string[] names)
	{
		foreach (string name in names) Assert.True(Get(name, "activeSelf") == active.ToString(), name);
	}

	protected static T Find<T>(string name) where T : class => Engine.objects.First(o => o.name == name).GetComponent<T>();
}
