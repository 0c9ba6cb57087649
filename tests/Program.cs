using System;
using System.Reflection;
using System.Windows.Forms;
using Dbasic;

// One program at a time: Mono's forms and libgdiplus are not safe for two message loops at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Persia.Tests
{
/// <summary>
/// Starts the program as Main does and acts on it from its UI thread, raising the controls' own
/// events as a user would.
/// </summary>
public static class Program
{
/// <summary>
/// Runs act once the message loop is idle, then closes the main form, which ends the loop and
/// lets the constructor return. The instance is made first, so act can reach it.
/// </summary>
public static b4p Run(Action<b4p> act)
{
	b4p program = (b4p)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(b4p));
	Exception error = null;
	EventHandler idle = null;
	idle = delegate
	{
		Application.Idle -= idle;
		try
		{
			act(program);
		}
		catch (Exception ex)
		{
			error = ex;
		}
		if (!program.mainForm.IsDisposed)
			program.mainForm.Close();
	};
	Application.Idle += idle;
	typeof(b4p).GetConstructor(new Type[] { typeof(string[]) }).Invoke(program, new object[] { new string[0] });
	if (error != null)
		System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
	return program;
}

public static T Get<T>(b4p program, string name)
{
	return (T)program.htControls[name];
}

public static bool Shown(b4p program, string name)
{
	return Get<Form>(program, name).Visible;
}

public static void Click(b4p program, string name)
{
	Raise(program.htControls[name], "OnClick", EventArgs.Empty);
}

public static void Raise(object control, string method, object args)
{
	control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
}
}
}
