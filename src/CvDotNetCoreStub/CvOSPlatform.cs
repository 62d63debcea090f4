/*
 * Detects once, in the static constructor, whether the process runs on Windows, Linux or macOS,
 * and exposes the result through OS.
 */
using System.Runtime.InteropServices;

namespace CvDotNetCoreStub
{
	/// <summary>
	/// Class for identifying the OS
	/// </summary>
	public static class CvOSPlatform
	{
		static CvOSPlatform()
		{
			// Windows
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				os = OSType.Windows;
			}
			// Linux
			else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				os = OSType.Linux;
			}
			// OSX
			else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
			{
				os = OSType.OSX;
			}
		}

		public enum OSType
		{
			Windows,
			Linux,
			OSX
		};

		public static OSType OS
		{
			get { return os; }
		}

		/// <summary>
		/// Keeps its default value, Windows, when no platform check matches.
		/// </summary>
		private static OSType os;
	}
}
