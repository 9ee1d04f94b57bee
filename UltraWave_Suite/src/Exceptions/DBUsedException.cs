using System;

namespace UltraWave_Suite
{
	/// <summary>
	/// Thrown when the database is already used by another machine. The message names the
	/// machines connected to it.
	/// </summary>
	public class DBUsedException : GARRALIAException
	{
		public DBUsedException(string message, string className, string methodSignature) : base(message, className, methodSignature)
		{
		}
	}
}
