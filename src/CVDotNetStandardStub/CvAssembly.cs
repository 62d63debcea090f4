/*
 * Loads an assembly by its display name, parsed into an AssemblyName.
 */
using System.Reflection;

namespace CVDotNetStandardStub
{
	public class CvAssembly
	{
		public static Assembly Load(string assemblyString)
		{
			return Assembly.Load(new AssemblyName(assemblyString));
		}
	}
}
