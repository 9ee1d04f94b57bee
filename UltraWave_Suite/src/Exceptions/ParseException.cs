/*
 * Defines an internal exception type with an optional message and nothing added to Exception.
 */
using System;

namespace UltraWave_Suite.Exceptions
{
	internal class ParseException : Exception
	{
		public ParseException()
		{
		}

		public ParseException(string message):base(message)
		{

		}
	}
}
