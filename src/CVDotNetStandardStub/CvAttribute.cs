using System;
using System.Reflection;

namespace CVDotNetStandardStub
{
	public class CvAttribute
	{
		/// <summary>
		/// Returns true when at least one instance of the attribute is applied. GetCustomAttribute
		/// throws if several are present.
		/// </summary>
		public static bool IsDefined(MemberInfo element, Type attributeType)
		{
			return element.GetCustomAttribute(attributeType) != null;
		}
		public static Attribute GetCustomAttribute(MemberInfo element, Type attributeType)
		{
			return element.GetCustomAttribute(attributeType);
		}
	}
}
