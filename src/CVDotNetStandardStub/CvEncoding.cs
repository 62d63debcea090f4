using System;

namespace CVDotNetStandardStub
{
	public static class CvEncoding
	{
		/// <summary>
		/// Always throws when called.
		/// </summary>
		public static string GetString(byte[] bytes)
		{
			throw new NotImplementedException();
		}
	}
}
