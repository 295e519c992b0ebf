using System;

namespace Welvitec.CmdPipe.BOA2
{
	/// <summary>
	/// How a struct class is coded when it travels.
	/// </summary>
	public enum CodingStyle
	{
		WireFormat,
	}

	/// <summary>
	/// Marks a struct class with its coding style, its own name and the function class it belongs to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
	public sealed class BAStructClassAttribute : Attribute
	{
		public BAStructClassAttribute(CodingStyle codingStyle, string structName, string functionClassName)
		{
			CodingStyle = codingStyle;
			StructName = structName;
			FunctionClassName = functionClassName;
		}

		public CodingStyle CodingStyle { get; }
		public string StructName { get; }
		public string FunctionClassName { get; }
	}

	/// <summary>
	/// Marks the class that heads a function class, with its own name and the function class name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
	public sealed class BAFunctionClassAttribute : Attribute
	{
		public BAFunctionClassAttribute(string className, string functionClassName)
		{
			ClassName = className;
			FunctionClassName = functionClassName;
		}

		public string ClassName { get; }
		public string FunctionClassName { get; }
	}
}
