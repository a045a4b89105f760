namespace alnevan.galnelio.blockscript.runtime
{
	/// <summary>
	/// Enum that indicates to a Block Script command that it can return a result.
	/// </summary>
	/// <remarks>
	/// This enum is not merged with <see cref="alnevan.galnelio.task.ExecutionState"/> so that we don't have a
	/// dependency on the task framework in the blockscript.blocks classes.
	/// </remarks>
	public enum ExecutionState
	{
		/// <summary>
		/// Synchronous or asynchronous execution.
		/// </summary>
		Synchronous,
		Asynchronous
	}
}
