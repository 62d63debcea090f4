/*
 * Reads the focus from the GALAXY_VM key of a galaxy_vm file in the working directory, which holds
 * key=value lines.
 */
using System.IO;

namespace CvDotNetCoreStub.CvStubs.Pelvevel
{
	public class CvLinuxGalaxyVM : CvGalaxyVM
	{
		private CvProperties properties;

		public CvLinuxGalaxyVM()
		{
			string galaxyFilePath = Path.Combine(Directory.GetCurrentDirectory(), "galaxy_vm");

			properties = new CvProperties(galaxyFilePath, "=");
		}

		public override string getFocus()
		{
			return properties.GetValue("GALAXY_VM");
		}
	}
}
