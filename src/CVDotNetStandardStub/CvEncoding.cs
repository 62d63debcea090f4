namespace CVDotNetStandardStub
{
	public static class CvEncoding
	{
		/// <summary>
		/// Decodes the bytes as UTF-8, the framework's default encoding.
		/// </summary>
		public static string GetString(byte[] bytes)
		{
			return System.Text.Encoding.UTF8.GetString(bytes);
		}
	}
}
