// Stands in for Windows Installer (MSI) and its InstallUtilLib, which run the Installer-class custom actions of a setup:
// it loads a custom-action assembly, finds its [RunInstaller(true)] installers, gives each an InstallContext whose
// Parameters hold the KEY=value pairs (MSI's CustomActionData, "/KEY=value" or "/KEY="value"" also taken), and runs
//   install    Install on each, then Commit on each; if an Install throws, Rollback on those started, in reverse order
//   rollback   Rollback on each, in reverse order, with the saved state
//   uninstall  Uninstall on each, in reverse order, with the saved state, then deletes the state
// The state (one dictionary per installer) is kept between runs in ASSEMBLY.InstallState, as InstallUtil keeps it.
// Mono's installutil.exe passes no parameters and its AssemblyInstaller finds no installers, so it can't serve.
//
//   mono InstallerRunner.exe [--press-ok] ASSEMBLY install|rollback|uninstall [KEY=value]...
//
// --press-ok  presses OK (Return, sent with xdotool) on each message box the custom action shows, as the user
//             would, after printing its caption; needs an X display (DISPLAY; Xvfb when headless) and xdotool.
// Exit code: 0 done, 1 failed (an install is rolled back), 2 usage, 3 no installer found.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace InstallerRunner
{
	static class Program
	{
		static int Main(string[] args)
		{
			var rest = args.Where(a => a != "--press-ok").ToList();
			if (rest.Count < 2)
			{
				Console.Error.WriteLine("usage: InstallerRunner [--press-ok] ASSEMBLY install|rollback|uninstall [KEY=value]...");
				return 2;
			}
			if (rest.Count < args.Length)
				PressOk();
			string assemblyPath = Path.GetFullPath(rest[0]);
			string action = rest[1].ToLowerInvariant();
			string stateFile = Path.ChangeExtension(assemblyPath, ".InstallState");

			var context = new InstallContext();
			foreach (var arg in rest.Skip(2))
			{
				string a = arg.TrimStart('/', '-');
				int eq = a.IndexOf('=');
				string value = eq < 0 ? "" : a.Substring(eq + 1);
				if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
					value = value.Substring(1, value.Length - 2);
				context.Parameters[eq < 0 ? a : a.Substring(0, eq)] = value;
			}
			context.Parameters["assemblypath"] = assemblyPath;

			var installers = new List<Installer>();
			foreach (Type t in Assembly.LoadFrom(assemblyPath).GetTypes())
			{
				var run = (RunInstallerAttribute)Attribute.GetCustomAttribute(t, typeof(RunInstallerAttribute));
				if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(t) || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null)
					continue;
				var installer = (Installer)Activator.CreateInstance(t);
				installer.Context = context;
				installers.Add(installer);
			}
			if (installers.Count == 0)
			{
				Console.Error.WriteLine("[runner] no [RunInstaller(true)] installer in " + assemblyPath);
				return 3;
			}

			Hashtable state = new Hashtable();
			if (action != "install" && File.Exists(stateFile))
				using (var f = File.OpenRead(stateFile))
					state = (Hashtable)new BinaryFormatter().Deserialize(f);
			Func<Installer, IDictionary> stateOf = i =>
			{
				string key = i.GetType().FullName;
				if (state[key] == null) state[key] = new Hashtable();
				return (IDictionary)state[key];
			};
			var reversed = Enumerable.Reverse(installers).ToList();
			try
			{
				switch (action)
				{
					case "install":
						int started = 0;
						try
						{
							foreach (var i in installers)
							{
								started++;
								Call("Install", i, () => i.Install(stateOf(i)));
							}
						}
						catch (Exception)
						{
							foreach (var i in installers.Take(started).Reverse())
							{
								try { Call("Rollback", i, () => i.Rollback(stateOf(i))); }
								catch (Exception) { }
							}
							return 1;
						}
						foreach (var i in installers)
							Call("Commit", i, () => i.Commit(stateOf(i)));
						using (var f = File.Create(stateFile))
							new BinaryFormatter().Serialize(f, state);
						break;
					case "rollback":
						foreach (var i in reversed)
							Call("Rollback", i, () => i.Rollback(stateOf(i)));
						break;
					case "uninstall":
						foreach (var i in reversed)
							Call("Uninstall", i, () => i.Uninstall(stateOf(i)));
						File.Delete(stateFile);
						break;
					default:
						Console.Error.WriteLine("[runner] unknown action " + action);
						return 2;
				}
			}
			catch (Exception)
			{
				return 1;
			}
			Console.WriteLine("[runner] " + action + " done");
			return 0;
		}

		static void Call(string step, Installer installer, Action run)
		{
			Console.WriteLine("[runner] " + step + " " + installer.GetType().FullName);
			try
			{
				run();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[runner] " + step + " failed:");
				for (Exception x = e; x != null; x = x.InnerException)
					Console.Error.WriteLine("  " + x.GetType().FullName + ": " + x.Message);
				throw;
			}
		}

		// Watches for the forms the custom action opens (its message boxes) and sends each one Return with xdotool
		// until it closes, as a user pressing OK.
		static void PressOk()
		{
			new Thread(() =>
			{
				var seen = new HashSet<Form>();
				while (true)
				{
					Thread.Sleep(200);
					try
					{
						foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
						{
							if (!form.Visible || !form.IsHandleCreated) continue;
							if (seen.Add(form))
								Console.WriteLine("[runner] message box '" + form.Text + "': pressing OK");
							var xdotool = Process.Start(new ProcessStartInfo("xdotool", "windowfocus --sync " + form.Handle + " key Return") { UseShellExecute = false });
							if (!xdotool.WaitForExit(5000)) xdotool.Kill();
						}
					}
					catch (InvalidOperationException) { }	// the list of open forms changed meanwhile
				}
			}) { IsBackground = true }.Start();
		}
	}
}
