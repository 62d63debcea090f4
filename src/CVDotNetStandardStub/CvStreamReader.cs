using System.IO;
using System.Text;

namespace CVDotNetStandardStub
{
	public class CvStreamReader
	{
		public static StreamReader Create(string path, Encoding encoding)
		{
			// Opens an existing file for reading, shared with other readers.
			return new StreamReader(File.OpenRead(path), encoding);
		}

		public static StreamReader Create(string path)
		{
			return new StreamReader(File.OpenRead(path));
		}
	}
}
