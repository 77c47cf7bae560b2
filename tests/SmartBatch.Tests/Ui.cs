using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlneNo.SmartBatch.Tests
{
	/// <summary>Drives a program's window as a user would: finds controls by name, clicks, answers message boxes.</summary>
	static class Ui
	{
		/// <summary>
		/// Private names of the WinForms message box form. If they do not match the WinForms in
		/// use, Ui fails to initialise.
		/// </summary>
		static readonly FieldInfo MessageText = typeof(MessageBox).Assembly
			.GetType("System.Windows.Forms.MessageBox+MessageBoxForm")
			.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>Runs a program's Main; once its window is idle, runs the job on it, then closes it.</summary>
		public static void RunMain(Type program, string[] args, Action<Form> job)
		{
			Exception failure = null;
			EventHandler idle = null;
			idle = delegate {
				// Idle fires repeatedly, so the handler removes itself to run the job only once.
				Application.Idle -= idle;
				Form form = Application.OpenForms[0];
				// An exception from inside the message loop is kept and rethrown after Main
				// returns.
				try { job(form); }
				catch (Exception ex) { failure = ex; }
				// The job may already have closed the form.
				if (!form.IsDisposed) form.Close();
			};
			Application.Idle += idle;
			MethodInfo main = program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args });
			if (failure != null) throw new Exception("The job failed", failure);
		}

		public static T Find<T>(Form form, string name) where T : Control
		{
			// Searches nested controls and requires exactly one with the name.
			return (T)form.Controls.Find(name, true).Single();
		}

		/// <summary>Does the action and returns the text of each message box it showed, closing each; their captions go to captions.</summary>
		public static List<string> Answer(Action action, List<string> captions = null)
		{
			List<string> texts = new List<string>();
			// This WinForms timer ticks on the UI thread inside a message box's modal loop,
			// checking every 20 ms.
			Timer timer = new Timer { Interval = 20 };
			timer.Tick += delegate {
				// ToArray copies the list because closing a box changes OpenForms.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => MessageText.DeclaringType.IsInstanceOfType(f)).ToArray()) {
					texts.Add((string)MessageText.GetValue(box));
					if (captions != null) captions.Add(box.Text);
					box.Close();
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			return texts;
		}

		public static List<string> Click(Form form, string button)
		{
			return Answer(() => Find<Button>(form, button).PerformClick());
		}
	}
}
