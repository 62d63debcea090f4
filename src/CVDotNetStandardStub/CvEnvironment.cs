using System;
using System.Runtime.InteropServices;

namespace CVDotNetStandardStub 
{
	public static class CvEnvironment
	{
		public static string GetCurrentUserDomainAndUserName()
		{
			// USERDOMAIN is used unless it is unset or blank, and then the machine name stands in.
			string userDomain = string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("USERDOMAIN")) ? Environment.MachineName : Environment.GetEnvironmentVariable("USERDOMAIN");

			// USERNAME is used unless it is unset or blank, and then USER, which may itself be
			// missing.
			string userName = string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("USERNAME")) ? Environment.GetEnvironmentVariable("USER") : Environment.GetEnvironmentVariable("USERNAME");

			return userDomain + @"\" + userName;
		}

		public static string GetOSVersionString()
		{
			return RuntimeInformation.OSDescription;
		}
	}
}
