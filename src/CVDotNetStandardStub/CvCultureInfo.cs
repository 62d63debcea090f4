/*
 * Builds a CultureInfo from a culture name such as "en-US".
 */
using System.Globalization;

namespace CVDotNetStandardStub
{
	public class CvCultureInfo
	{
		public static CultureInfo Create(string name, bool useUserOverride)
		{
			return new CultureInfo(name);
		}
	}
}
