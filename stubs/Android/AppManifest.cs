// Stand-in of what Android reads from the app's manifest: the app's components, here the classes of
// the assemblies installed in the app's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.Emulation
{
	public static class AppManifest
	{
		static Type[] types;

		public static IReadOnlyList<Type> Types => types ??= Load();

		static Type[] Load()
		{
			var all = new List<Type>();
			foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			{
				Assembly asm;
				try { asm = Assembly.Load(AssemblyName.GetAssemblyName(file)); }
				catch (Exception) { continue; }
				try { all.AddRange(asm.GetTypes()); }
				catch (ReflectionTypeLoadException e) { all.AddRange(e.Types.Where(t => t != null)); }
			}
			return all.ToArray();
		}
	}
}
