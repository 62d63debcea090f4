/*
 * Creates or opens a named system mutex, and createdNew tells whether this call created it.
 */
using System.Security.AccessControl;
using System.Threading;

namespace CVDotNetStandardStub
{
	public static class CvMutex
	{
		public static Mutex Create(bool initiallyOwned, string name, out bool createdNew, MutexSecurity mutexSecurity)
		{
			return new Mutex(initiallyOwned, name, out createdNew);
		}
	}
}
