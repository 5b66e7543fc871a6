/*
 * Tracks which non-system assemblies in the current AppDomain have already been handed out, and
 * forwards later AppDomain loads of such assemblies to its own AssemblyLoad event.
 * GetUncheckedAssemblies returns each assembly at most once across calls. Dispose detaches the
 * checker from the AppDomain event.
 */
using System;
using System.Reflection;
using System.Collections;
namespace DevExpress.Web.ASPxDataControls.Internal.AutoFormat
{
	public class AssembliesLoadChecker : IDisposable
	{
		Hashtable checkedAssemblies;
		public AssembliesLoadChecker()
		{
			checkedAssemblies = new Hashtable();
			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(OnAssemblyLoad);
		}
		public event AssemblyLoadEventHandler AssemblyLoad;
		#region IDisposable Members
		void IDisposable.Dispose()
		{
			AppDomain.CurrentDomain.AssemblyLoad -= new AssemblyLoadEventHandler(OnAssemblyLoad);
		}
		#endregion

		public Assembly[] GetUncheckedAssemblies()
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			ArrayList uncheckedAssemblies = new ArrayList();
			for(int i = 0; i < assemblies.Length; i++)
			{
				Assembly currentAssembly = assemblies[i];
				// Marking the assembly here means a second call returns only assemblies loaded
				// since the first call.
				if (!IsMicrosoftAssembly(currentAssembly) && !checkedAssemblies.ContainsKey(currentAssembly))
				{
					checkedAssemblies[currentAssembly] = true;
					uncheckedAssemblies.Add(currentAssembly);
				}
			}
			return uncheckedAssemblies.ToArray(typeof(Assembly)) as Assembly[];
		}
		bool IsMicrosoftAssembly(Assembly assembly)
		{
			// A plain substring test: any full name that contains "System" or "Microsoft" anywhere
			// counts.
			return assembly.FullName.IndexOf("System") > -1 || assembly.FullName.IndexOf("Microsoft") > -1;
		}
		void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
		{
			if (AssemblyLoad != null )
			{
				if (!IsMicrosoftAssembly(e.LoadedAssembly))
				{
					AssemblyLoad(sender, e);
				}
			}
		}
	}
}
