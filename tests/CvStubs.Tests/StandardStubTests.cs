/*
 * Checks each CVDotNetStandardStub shim against the framework call it stands for: assembly
 * loading, attribute lookup, culture creation, trace output, decoding, user and OS names, named
 * mutexes, stream readers and XML reading. Trace listeners and environment variables changed here
 * are put back in finally blocks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using CVDotNetStandardStub;
using Xunit;

namespace CvStubs.Tests
{
	/// <summary>
	/// AllowMultiple lets TwiceTagged carry two instances, so IsDefined is checked on a class with
	/// more than one match.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class TagAttribute : Attribute
	{
		public TagAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	[Tag("once")]
	public class OnceTagged
	{
	}

	[Tag("a"), Tag("b")]
	public class TwiceTagged
	{
	}

	/// <summary>
	/// Tests of the framework stand-ins in CVDotNetStandardStub.
	/// </summary>
	[Collection("Process state")]
	public class StandardStubTests
	{
		[Fact]
		public void AssemblyLoadsByDisplayName()
		{
			// Assert.Same requires the very assembly already loaded, not another instance.
			Assert.Same(typeof(CvAssembly).Assembly, CvAssembly.Load(typeof(CvAssembly).Assembly.FullName));
		}

		[Fact]
		public void AttributeIsDefinedAndRead()
		{
			Assert.True(CvAttribute.IsDefined(typeof(TwiceTagged), typeof(TagAttribute)));
			Assert.False(CvAttribute.IsDefined(typeof(StandardStubTests), typeof(TagAttribute)));
			Assert.Equal("once", ((TagAttribute)CvAttribute.GetCustomAttribute(typeof(OnceTagged), typeof(TagAttribute))).Name);
		}

		[Fact]
		public void CultureIsCreatedByName()
		{
			Assert.Equal("de-DE", CvCultureInfo.Create("de-DE", true).Name);
		}

		[Fact]
		public void TraceErrorReachesListeners()
		{
			StringWriter written = new StringWriter();
			TextWriterTraceListener listener = new TextWriterTraceListener(written);
			Trace.Listeners.Add(listener);
			try
			{
				CvDiagnostics.TraceError("disk full");
			}
			finally
			{
				// Removed in finally so later trace output elsewhere doesn't reach this writer;
				// the flush afterwards still pushes buffered text into it.
				Trace.Listeners.Remove(listener);
			}
			listener.Flush();
			Assert.Contains("Error", written.ToString());
			Assert.Contains("disk full", written.ToString());
		}

		[Fact]
		public void EncodingDecodesUtf8()
		{
			Assert.Equal("Grüße", CvEncoding.GetString(Encoding.UTF8.GetBytes("Grüße")));
		}

		[Fact]
		public void EnvironmentNamesUserAndOS()
		{
			string[] names = { "USERDOMAIN", "USERNAME", "USER" };
			// The finally block writes these back; a saved null removes a variable that was unset.
			string[] saved = Array.ConvertAll(names, Environment.GetEnvironmentVariable);
			try
			{
				Environment.SetEnvironmentVariable("USERDOMAIN", "lab");
				Environment.SetEnvironmentVariable("USERNAME", "ann");
				Assert.Equal(@"lab\ann", CvEnvironment.GetCurrentUserDomainAndUserName());

				// Linux usually sets neither: the machine name and USER stand in.
				Environment.SetEnvironmentVariable("USERDOMAIN", null);
				Environment.SetEnvironmentVariable("USERNAME", null);
				Environment.SetEnvironmentVariable("USER", "bob");
				Assert.Equal(Environment.MachineName + @"\bob", CvEnvironment.GetCurrentUserDomainAndUserName());
			}
			finally
			{
				for (int i = 0; i < names.Length; i++)
				{
					Environment.SetEnvironmentVariable(names[i], saved[i]);
				}
			}
			Assert.Equal(RuntimeInformation.OSDescription, CvEnvironment.GetOSVersionString());
		}

		[Fact]
		public void MutexIsCreatedOnceByName()
		{
			// A fresh GUID in N format keeps the name apart from any other mutex on the machine.
			string name = "CvStubsTest" + Guid.NewGuid().ToString("N");
			bool createdFirst;
			bool createdSecond;
			using (var first = CvMutex.Create(false, name, out createdFirst, null))
			using (var second = CvMutex.Create(false, name, out createdSecond, null))
			{
				Assert.True(createdFirst);
				// The second Create, made while the first mutex is still open, must report it did
				// not create it.
				Assert.False(createdSecond);
			}
		}

		[Fact]
		public void StreamReadersShareAFileAndDecode()
		{
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText(path, "Grüße", Encoding.Latin1);
				using (StreamReader first = CvStreamReader.Create(path, Encoding.Latin1))
				using (StreamReader second = CvStreamReader.Create(path))
				{
					Assert.Equal("Grüße", first.ReadToEnd());
					// The Latin-1 bytes of ü and ß are not valid UTF-8, which decodes each as
					// U+FFFD; that is what the reader made without an encoding must give.
					Assert.Equal("Gr\uFFFD\uFFFDe", second.ReadToEnd());
				}
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void XmlReaderReadsElements()
		{
			XmlReader reader = CvXmlTextReader.Create(new StringReader("<list><item>a</item><item>b</item></list>"));
			reader.ReadToFollowing("item");
			// Reading the content also moves past the end tag onto the next item, so this call
			// gets b.
			Assert.Equal("a", reader.ReadElementContentAsString());
			Assert.Equal("b", reader.ReadElementContentAsString());
		}
	}
}
