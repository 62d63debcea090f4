using System;

namespace CvDotNetCoreStub
{
    /// <summary>
    /// Utility class for retrieving Registry values
    /// </summary>
    public class CvRegistry
	{
        /// <summary>
        /// Method to get Registry Key value
        /// </summary>
        /// <param name="path">base path registry</param>
        /// <returns> registry key value </returns>
        public static CvRegistryKey OpenKey(string path)
        {
			// Returns null on any failure, including a missing key, a missing file or OSX, so
			// callers must check for null.
			CvRegistryKey regKey = null;
			try
			{
				switch (CvOSPlatform.OS)
				{
					case CvOSPlatform.OSType.Windows:
						regKey = new CvWindowsRegistryKey(path);
						break;
					case CvOSPlatform.OSType.Linux:
						regKey = new CvLinuxRegistryKey(path);
						break;
					case CvOSPlatform.OSType.OSX:
						throw new NotImplementedException("OSX is not supported yet");
				}
			}
			catch (Exception)
			{
				regKey = null;
			}
			
			return regKey;
		}
    }

	public abstract class CvRegistryKey : IDisposable
	{
		public abstract void Dispose();

		public abstract string GetValue(string name);

		public abstract string[] GetMultiValue(string name);

		public abstract string GetValue(string name, string defaultValue);

		public CvRegistryKey(string path)
		{
			this.path = path;
		}

		protected string path;
	}

	public class CvLinuxRegistryKey : CvRegistryKey
	{
		private CvProperties cvProp;

		private const string PREFIX = "/PelveVelRegistry/";

		private const string DEFAULTLOCATION = "/etc";

		private const string PROPERTIESFILE = ".properties";

		private const string WIN_PREFIX = "SOFTWARE\\PelveVel Systems";

		public CvLinuxRegistryKey(string path)
			: base(path)
		{
			// Strip off the win prefix if it is there
			if (path.StartsWith(WIN_PREFIX))
			{
				// Example: "SOFTWARE\\PelveVel Systems\\Base" becomes "\\Base", then "/Base", then
				// "/etc/PelveVelRegistry//Base"; Combine then adds ".properties" as a path segment.
				path = path.Remove(0, WIN_PREFIX.Length);
			}

			// Replace any Windows style paths with Unix Style
			if (path.IndexOf('\\') != -1)
			{
				path = path.Replace('\\', '/');
			}

			// Stitch the necessary paths in order to make the full Unix path
			if (!path.Contains(PREFIX))
			{
				path = DEFAULTLOCATION + PREFIX + path;
			}
			// The properties file lives inside the key's directory and is named ".properties".
			path = System.IO.Path.Combine(path, PROPERTIESFILE);
			if (!System.IO.File.Exists(path))
			{
				throw new Exception(string.Format("{0} doesn't exist", path));
			}

			// Values are separated from names by a single space.
			cvProp = new CvProperties(path, " ");
		}

		public override void Dispose()
		{
		}

		public override string GetValue(string name)
		{
			return cvProp.GetValue(name);
		}

		public override string GetValue(string name, string defaultValue)
		{
			return cvProp.GetValue(name, defaultValue);
		}

		public override string[] GetMultiValue(string name)
		{
			// A multi-string value is a line "name v1 v2 v3"; null where the name is absent.
			return cvProp.GetValue(name)?.Split(' ');
		}
	}

	public class CvWindowsRegistryKey : CvRegistryKey
	{
		private Microsoft.Win32.RegistryKey regKey;
		private const string PREFIX = "SOFTWARE\\PelveVel Systems\\";

		public CvWindowsRegistryKey(string path)
			: base(path)
		{
			// Replace any Unix style paths with Win Style
			if (path.IndexOf('/') != -1)
			{
				path = path.Replace('/', '\\');
			}

			// The prefix test ignores case; the key is always opened under HKEY_LOCAL_MACHINE,
			// read-only.
			if (!path.StartsWith(PREFIX, StringComparison.OrdinalIgnoreCase))
			{
				path = PREFIX + path;
			}

			regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path);

			if (regKey == null)
			{
				throw new Exception(string.Format("{0} doesn't exist", path));
			}
		}

		public override void Dispose()
		{
			regKey.Dispose();
		}

		public override string GetValue(string name)
		{
			string value = null;
			object objValue = regKey.GetValue(name);
			if (objValue != null)
			{
				value = objValue.ToString();
			}

			return value;
		}

		public override string[] GetMultiValue(string name)
		{
			// Cast throws if the value is not a string array; a missing value yields null.
			return (string[])regKey.GetValue(name);
		}

		public override string GetValue(string name, string defaultValue)
		{
			string value = null;
			// The default is returned only when the name is absent; non-string values are
			// converted with ToString.
			object objValue = regKey.GetValue(name, defaultValue);
			if (objValue != null)
			{
				value = objValue.ToString();
			}

			return value;
		}
	}
}
