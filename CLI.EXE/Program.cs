using System;
using System.Collections;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Trunk.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AEM.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Client.Tests")]

namespace VELVIVEX.CLI.EXE
{
	/// <summary>
	/// Starts one component of the manifest in a shell.
	///
	/// Usage[command line]:
	///		CLI.EXE [server|client] Component [arguments...]
	///
	/// A server shell gives the component and each caste their own AppDomain; the client shell is the default.
	/// A component whose manifest entry is not multiInstance="true" runs once at a time.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			int first = 0;
			XShell xShell = XShell.client;
			if (args.Length > 1 && Enum.TryParse(args[0], true, out xShell) && xShell != XShell.unknown)
			{
				first = 1;
			}
			else
			{
				xShell = XShell.client;
			}
			if (args.Length <= first)
			{
				Console.Error.WriteLine("Usage: CLI.EXE [server|client] Component [arguments...]");
				return 2;
			}
			string componentName = args[first];
			string[] componentArgs = new string[args.Length - first - 1];
			Array.Copy(args, first + 1, componentArgs, 0, componentArgs.Length);

			Services.DefaultDomainInitialize(false, componentName, xShell == XShell.server ? ShellType.Server : ShellType.Client);
			try
			{
				XManifest manifest = XManifest.NewXManifest();
				if (manifest == null || !manifest.ReadManifest())
				{
					Services.LogError("The manifest could not be read");
					return 1;
				}
				// The components the manifest installs, for those that ask which are there (StartNow's link to the Dashboard).
				for (int i = 0; i < manifest.Components.Count; i++)
				{
					XComponentBase installed = manifest.Components.Get(i);
					Settings.WriteSetting(new string[] { "MOM", "Components" }, installed.Name, installed.Location.File);
				}
				XComponent xc = manifest.Components.Find(componentName) as XComponent;
				// A name that no component has may be translated (the Wizard writes MOM\Translation\CCC = "Wizard,Dashboard"):
				// the first component of the translation that the manifest holds runs.
				string translation = xc == null ? Settings.ReadSetting(new string[] { "MOM", "Translation" }, componentName) : null;
				foreach (string name in (translation ?? string.Empty).Split(','))
				{
					xc = xc ?? manifest.Components.Find(name.Trim()) as XComponent;
				}
				if (xc == null)
				{
					Services.LogError("No component " + componentName + " in the manifest");
					return 1;
				}
				componentName = xc.Name;

				using (CLISingleInstance instance = new CLISingleInstance(componentName))
				{
					if (!instance.IsSingleInstance && !string.Equals(xc.MultiInstance, "true", StringComparison.OrdinalIgnoreCase))
					{
						Services.LogError(componentName + " is running already");
						return 1;
					}
					Shell shell = xShell == XShell.server ? (Shell)new Server() : new Client();
					if (!shell.Initialize(componentName, xc, new ArrayList(componentArgs)))
					{
						return 1;
					}
					return shell.Run(componentArgs, componentName) ? 0 : 1;
				}
			}
			finally
			{
				Services.Destroy();
			}
		}
	}
}
