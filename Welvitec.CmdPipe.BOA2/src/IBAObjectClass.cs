/*
 * Contract reporting a value's runtime type and returning it as object.
 */
using System;

namespace Welvitec.CmdPipe.BOA2
{
	public interface IBAObjectClass
	{
		Type ValueType();
		object AsValue();
	}
}
