/*
 * Wraps a TextReader in an XmlReader with default reader settings.
 */
using System.IO;
using System.Xml;

namespace CVDotNetStandardStub
{
	public class CvXmlTextReader
	{
		public static XmlReader Create(TextReader input)
		{
			return XmlReader.Create(input);
		}
	}
}
