using System;

namespace CVDotNetStandardStub
{
	public class CvDiagnostics
	{
		/// <summary>
		/// Hands the message on to the trace listeners as an error.
		/// </summary>
		public static void TraceError(String msg)
		{
			System.Diagnostics.Trace.TraceError(msg);
		}
	}
}
