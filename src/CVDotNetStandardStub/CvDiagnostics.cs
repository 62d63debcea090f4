using System;

namespace CVDotNetStandardStub
{
	public class CvDiagnostics
	{
		/// <summary>
		/// Accepts the message and discards it.
		/// </summary>
		public static void TraceError(String msg)
		{

		}
	}
}
