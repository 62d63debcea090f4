/*
 * Exercises CvDotNetCoreStub against real temporary files: OS detection, property files read,
 * written and saved, registry keys kept as folders holding a .properties file, and the focus read
 * from files near the current directory. Each test works in its own folder from NewFolder. The
 * collection attribute runs these tests one at a time with the other shim tests, since they change
 * the current directory and other process-wide state.
 */
using System.IO;
using System.Threading;
using CvDotNetCoreStub;
using CvDotNetCoreStub.CvStubs.Pelvevel;
using Xunit;

namespace CvStubs.Tests
{
	/// <summary>
	/// Tests of OS detection, property files, the Linux registry and the focus in CvDotNetCoreStub.
	/// </summary>
	[Collection("Process state")]
	public class CoreStubTests
	{
		private static string NewFolder()
		{
			// A random name under the temp path gives each call an empty folder of its own.
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void OSIsLinux()
		{
			Assert.Equal(CvOSPlatform.OSType.Linux, CvOSPlatform.OS);
		}

		private static void SetKeys(CvProperties properties, int start)
		{
			// Stepping by two from start 0 or 1 splits keys 0 to 99999 into evens and odds, so two
			// threads write disjoint keys.
			for (int i = start; i < 100000; i += 2)
			{
				properties.SetValue("key" + i, "value" + i);
			}
		}

		[Fact]
		public void PropertiesLoadSetAndSave()
		{
			string file = Path.Combine(NewFolder(), "app.properties");
			File.WriteAllLines(file, new[]
			{
				"# comment",
				"; comment",
				".cv.filler header",
				"host example ; inline comment",
				"title \"two words\"",
				"lone \"",
				"no-separator",
			});
			CvProperties properties = new CvProperties(file);
			// Looking up HOST finds the line written as host, and the text after the semicolon is
			// left out of the value.
			Assert.Equal("example", properties.GetValue("HOST"));
			Assert.Equal("two words", properties.GetValue("title"));
			Assert.Equal("\"", properties.GetValue("lone"));
			Assert.Null(properties.GetValue(".cv.filler"));
			Assert.Null(properties.GetValue("no-separator"));
			Assert.Equal("fallback", properties.GetValue("port", "fallback"));

			properties.SetValue("port", "8080");
			Assert.Equal("8080", properties.GetValue("port", "fallback"));
			properties.Save();
			Assert.Equal("8080", new CvProperties(file).GetValue("port"));
			Assert.Equal("two words", new CvProperties(file).GetValue("title"));

			// One thread writes odd keys while the main thread writes even ones; the loop below
			// expects all 100000, so no concurrent SetValue may be lost.
			Thread other = new Thread(() => SetKeys(properties, 1));
			other.Start();
			SetKeys(properties, 0);
			other.Join();
			for (int i = 0; i < 100000; i++)
			{
				Assert.Equal("value" + i, properties.GetValue("key" + i));
			}
		}

		[Fact]
		public void PropertiesKeepASeparatorOfSeveralCharacters()
		{
			string file = Path.Combine(NewFolder(), "app.properties");
			CvProperties properties = new CvProperties(file, "==");
			properties.SetValue("a", "b");
			Assert.Equal("b", properties.GetValue("a"));
			properties.Save();
			// The two-character separator is written back whole.
			Assert.Equal("a==b", File.ReadAllText(file).Trim());
			Assert.Equal("b", new CvProperties(file, "==").GetValue("a"));
		}

		[Fact]
		public void RegistryReadsALinuxKeyFolder()
		{
			string root = Path.Combine(NewFolder(), "PelveVelRegistry");
			string key = Path.Combine(root, "Base");
			Directory.CreateDirectory(key);
			// A value with spaces, like hosts, comes back from GetMultiValue split into its words.
			File.WriteAllLines(Path.Combine(key, ".properties"), new[] { "home /opt/base", "hosts alpha beta gamma" });

			using (CvRegistryKey regKey = CvRegistry.OpenKey(key))
			{
				Assert.Equal("/opt/base", regKey.GetValue("home"));
				Assert.Equal("none", regKey.GetValue("absent", "none"));
				Assert.Equal(new[] { "alpha", "beta", "gamma" }, regKey.GetMultiValue("hosts"));
				Assert.Null(regKey.GetMultiValue("absent"));
			}
			// The same path written with backslashes must still open the folder.
			Assert.NotNull(CvRegistry.OpenKey(key.Replace('/', '\\')));
			Assert.Null(CvRegistry.OpenKey(Path.Combine(root, "Missing")));
		}

		[Fact]
		public void FocusReadsTheInstanceName()
		{
			string saved = Directory.GetCurrentDirectory();
			string dir = NewFolder();
			try
			{
				File.WriteAllText(Path.Combine(dir, "galaxy_vm"), "GALAXY_VM=instance2\n");
				Directory.SetCurrentDirectory(dir);
				Assert.Equal("instance2", CvFocus.getFocus());

				Directory.CreateDirectory(Path.Combine(dir, "Base"));
				// From the bin subfolder, the first line of Base/QinetixVM in the parent folder is
				// taken.
				File.WriteAllLines(Path.Combine(dir, "Base", "QinetixVM"), new[] { "Instance001", "Instance002" });
				Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(dir, "bin")).FullName);
				Assert.Equal("Instance001", new CvWindowsGalaxyVM().getFocus());
			}
			finally
			{
				// The current directory belongs to the whole process, so it is restored even when
				// an assert fails.
				Directory.SetCurrentDirectory(saved);
			}
		}
	}
}
