/*
 * Exception type with only a parameterless constructor, so it carries no message.
 */
using System;

namespace Monster
{
	public class UnknownGraphicsAdapter : Exception
	{
		public UnknownGraphicsAdapter()
			: base() { }
	}
}
