namespace Welvitec.CmdPipe.BOA2
{
	//! (DEFAULT) Invalid compressor task
	//! Linked
	//! Side Chain
	//! Ganged
	public enum CompressorTaskType
	{
		/// <summary>
		/// Wire values follow the order of the comment list above.
		/// </summary>
		COMP_TASK_MODE_INVALID = 0x0,
		COMP_TASK_MODE_LINKED = 0x1,
		COMP_TASK_MODE_SIDE_CHAIN = 0x2,
		COMP_TASK_MODE_GANGED = 0x3,
		/// <summary>
		/// Upper bound for range checks, not a real mode.
		/// </summary>
		COMP_TASK_MODE_OUT_OF_RANGE = 0x4,
	}
}
