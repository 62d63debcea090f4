/*
 * Takes the focus from the first line of Base/QinetixVM under the working directory's parent. An
 * empty file leaves the focus null.
 */
using System.IO;

namespace CvDotNetCoreStub.CvStubs.Pelvevel
{
	public class CvWindowsGalaxyVM : CvGalaxyVM
	{
		private string instance;

		public CvWindowsGalaxyVM()
		{
			string[] content = File.ReadAllLines(Path.Combine(Directory.GetParent(Directory.GetCurrentDirectory()).FullName, "Base", "QinetixVM"));

			foreach (var line in content)
			{
				instance = line;
				break;
			}
		}

		public override string getFocus()
		{
			return instance;
		}
	}
}
