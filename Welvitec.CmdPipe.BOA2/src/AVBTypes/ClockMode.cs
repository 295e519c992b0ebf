namespace Welvitec.CmdPipe.BOA2.AVBTypes
{
	//! Enum for the current clock mode of the device
	//field name: MASTER=0
	//field name: SLAVE=1
	//field name: COAST=2
	public enum ClockMode
	{
		/// <summary>
		/// Starts at 0, so default(ClockMode) is MASTER.
		/// </summary>
		MASTER = 0,
		SLAVE,
		COAST,
	}
}
