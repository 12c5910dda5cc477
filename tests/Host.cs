using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorroTor.GenEdit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GenEdit.Tests
{
	/// <summary>
	/// Starts the program's parts as GenEdit.Main joins them, once per test run, and reaches
	/// into its forms.
	/// </summary>
	internal static class Host
	{
		internal static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
		internal static readonly string ConfigFile = Path.Combine(Path.GetTempPath(), "GenEdit.Tests.config");
		private static bool Started = false;

		internal static void Start()
		{
			if (Started) return;
			Started = true;
			File.Delete(ConfigFile);
			Icon MainIcon = new Icon(typeof(NorroTor.GenEdit.GenEdit), "GenEdit.ico");
			Editor.Icon = MainIcon;
			Configurator.Icon = MainIcon;
			Repository.LoadComponent(Path.Combine(Dir, "GenEdit.exe"));
			Repository.LoadComponent(Path.Combine(Dir, "GenEdit.FileTypes.dll"));
			Repository.GatherElements();
			LoadConfigurators();
			foreach (string PlugIn in new[] { "GenEdit.HexEditor.dll", "PCGames.BreathOfFireIV.dll", "Console.Sega.Genesis.dll", "Console.Nintendo.GameBoyAdvance.dll" })
				Repository.LoadComponent(Path.Combine(Dir, PlugIn));
			Repository.GatherElements();
			LoadConfigurators();
		}

		/// <summary>
		/// The test host is not beside GenEdit.exe, so the configuration goes to a file of the tests.
		/// </summary>
		private static void LoadConfigurators()
		{
			foreach (Configurator C in Repository.Configurators)
			{
				if (C is MainConfigurator) Set(C, "ConfigFile", ConfigFile);
				C.Load();
				C.Save();
			}
		}

		internal static T Get<T>(object Target, string Name)
		{
			return (T)Target.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Target);
		}

		internal static void Set(object Target, string Name, object Value)
		{
			Target.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Target, Value);
		}

		internal static object Call(object Target, string Name, params object[] Args)
		{
			try
			{
				return Target.GetType().GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Target, Args);
			}
			catch (TargetInvocationException E)
			{
				throw E.InnerException;
			}
		}

		/// <summary>
		/// Runs Action; each modal dialog that opens meanwhile is handed to OnDialog, which closes it
		/// (by default it is just closed). Returns the dialogs' titles.
		/// </summary>
		internal static List<string> Dialogs(Action Action, Action<Form> OnDialog = null)
		{
			List<string> Seen = new List<string>();
			List<Form> Handled = new List<Form>();
			Timer Timer = new Timer();
			Timer.Interval = 100;
			Timer.Tick += delegate
			{
				foreach (Form F in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (!F.Modal || !F.Visible || Handled.Contains(F)) continue;
					Handled.Add(F);
					Seen.Add(F.Text);
					if (OnDialog != null) OnDialog(F);
					else F.Close();
				}
			};
			Timer.Start();
			try { Action(); }
			finally { Timer.Stop(); Timer.Dispose(); }
			return Seen;
		}

		internal static string TempFile(int Length)
		{
			string Name = Path.GetTempFileName();
			File.WriteAllBytes(Name, Enumerable.Range(0, Length).Select(i => (byte)i).ToArray());
			return Name;
		}
	}
}
