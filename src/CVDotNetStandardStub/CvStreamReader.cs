using System.IO;
using System.Text;

namespace CVDotNetStandardStub
{
	public class CvStreamReader

	{
		public static StreamReader Create(string path, Encoding encoding)
		{
		    // Opens an existing file; the default FileAccess is read/write, so a read-only file
		    // fails to open.
		    return new StreamReader(File.Open(path, FileMode.Open), encoding);
		}

		public static StreamReader Create(string path)
		{
			return new StreamReader(File.Open(path, FileMode.Open));
		}
	}
}
