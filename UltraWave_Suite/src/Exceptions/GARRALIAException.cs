using System;

namespace UltraWave_Suite
{
	/// <summary>
	/// Carries the message of a caught failure together with the class and the method signature
	/// where it was rethrown.
	/// </summary>
	public class GARRALIAException : Exception
	{
		public GARRALIAException(string message, string className, string methodSignature) : base(message)
		{
			p_ClassName = className;
			p_MethodSignature = methodSignature;
		}

		public string p_ClassName { get; private set; }

		public string p_MethodSignature { get; private set; }
	}
}
