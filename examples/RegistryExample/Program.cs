using System;
using CvDotNetCoreStub;

namespace RegistryExample
{
	/// <summary>
	/// Prints one value of a registry key, then the OS: RegistryExample &lt;key path&gt; &lt;value name&gt;
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: RegistryExample <key path> <value name>");
				return 2;
			}

			using (CvRegistryKey key = CvRegistry.OpenKey(args[0]))
			{
				if (key == null)
				{
					Console.WriteLine("The key {0} cannot be opened", args[0]);
				}
				else
				{
					Console.WriteLine("{0} = {1}", args[1], key.GetValue(args[1]));
				}
			}
			Console.WriteLine("OS: {0}", CvOSPlatform.OS);
			return 0;
		}
	}
}
