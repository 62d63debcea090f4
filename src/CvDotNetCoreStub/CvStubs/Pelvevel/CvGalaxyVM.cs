/*
 * Base type for platform readers that supply the focus string.
 */
namespace CvDotNetCoreStub.CvStubs.Pelvevel
{
	public abstract class CvGalaxyVM
	{
		public abstract string getFocus();
	}
}
