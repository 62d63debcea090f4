/*
 * Calls the src/System extension methods as static methods and compares them with the framework
 * behavior they cover: culture-aware date and case conversion, type queries, Close methods that
 * accept null, and the thread culture. Culture changes are undone in finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace CvStubs.Tests
{
	/// <summary>
	/// Tests of the src/System shims. The framework's instance methods hide some of these
	/// extensions, so they are called as static methods.
	/// </summary>
	[Collection("Process state")]
	public class SystemShimTests
	{
		[Fact]
		public void DateAndStringFollowTheirCulture()
		{
			CultureInfo saved = CultureInfo.CurrentCulture;
			try
			{
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				// Under de-DE the short date is day, month and year separated by dots.
				Assert.Equal("13.12.2026", DateTimeExtension.ToShortDateString(new DateTime(2026, 12, 13)));

				CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
				Assert.Equal("I", StringExtension.ToUpper("i", CultureInfo.InvariantCulture));
			}
			finally
			{
				CultureInfo.CurrentCulture = saved;
			}
		}

		[Fact]
		public void TypeQueries()
		{
			Assert.True(TypeExtension.IsEnum(typeof(DayOfWeek)));
			Assert.False(TypeExtension.IsEnum(typeof(int)));
			Assert.True(TypeExtension.IsPrimitive(typeof(int)));
			Assert.False(TypeExtension.IsPrimitive(typeof(string)));
			Assert.Same(typeof(SystemShimTests).Assembly, TypeExtension.GetAssembly(typeof(SystemShimTests)));
		}

		[Fact]
		public void CloseIgnoresNullAndDisposes()
		{
			// Each Close must accept null without throwing.
			EventWaitHandleExtension.Close(null);
			StreamReaderExtension.Close(null);
			StreamWriterExtension.Close(null);
			TextWriterExtension.Close(null);

			EventWaitHandle handle = new ManualResetEvent(false);
			EventWaitHandleExtension.Close(handle);
			// WaitOne with a zero timeout returns at once on a live handle, so only disposal can
			// make it throw.
			Assert.Throws<ObjectDisposedException>(() => handle.WaitOne(0));

			StreamReader reader = new StreamReader(new MemoryStream(new byte[1]));
			StreamReaderExtension.Close(reader);
			Assert.Throws<ObjectDisposedException>(() => reader.Read());

			StreamWriter writer = new StreamWriter(new MemoryStream());
			StreamWriterExtension.Close(writer);
			Assert.Throws<ObjectDisposedException>(() => writer.Write("x"));

			TextWriter text = new StreamWriter(new MemoryStream());
			TextWriterExtension.Close(text);
			Assert.Throws<ObjectDisposedException>(() => text.Write("x"));
		}

		[Fact]
		public void ThreadCultureIsSetAndRead()
		{
			Thread thread = Thread.CurrentThread;
			CultureInfo saved = thread.CurrentCulture;
			try
			{
				ThreadExtension.SetCurrentCulture(thread, new CultureInfo("de-DE"));
				Assert.Equal("de-DE", ThreadExtension.GetCurrentCulture(thread).Name);
			}
			finally
			{
				// Restored through the framework property, so the reset does not depend on the
				// shim under test.
				thread.CurrentCulture = saved;
			}
		}
	}
}
