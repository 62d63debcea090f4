using System;
using System.Reflection;

namespace CVDotNetStandardStub
{
	public class CvAttribute
	{
		/// <summary>
		/// Returns true when at least one instance of the attribute is applied.
		/// </summary>
		public static bool IsDefined(MemberInfo element, Type attributeType)
		{
			return element.IsDefined(attributeType);
		}
		public static Attribute GetCustomAttribute(MemberInfo element, Type attributeType)
		{
			return element.GetCustomAttribute(attributeType);
		}
	}
}
