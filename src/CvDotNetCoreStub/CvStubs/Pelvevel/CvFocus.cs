/*
 * Picks the platform's CvGalaxyVM and returns its focus value. On macOS a NotImplementedException
 * reaches the caller, and errors from building the chosen reader are rethrown.
 */
using System;

namespace CvDotNetCoreStub.CvStubs.Pelvevel
{
	public static class CvFocus
	{
		public static String getFocus()
		{
			CvGalaxyVM cvGalaxyVM = null;

			try
			{
				switch (CvOSPlatform.OS)
				{
					case CvOSPlatform.OSType.Windows:
						cvGalaxyVM = new CvWindowsGalaxyVM();
						break;
					case CvOSPlatform.OSType.Linux:
						cvGalaxyVM = new CvLinuxGalaxyVM();
						break;
					case CvOSPlatform.OSType.OSX:
						throw new NotImplementedException("OSX is not supported yet");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return cvGalaxyVM.getFocus();
		}
	}
}
