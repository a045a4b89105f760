namespace alnevan.galnelio.common
{
	/// <summary>
	///  The general log interface definition.
	///  ILogger is how the application accesses and provides log data.
	/// </summary>
	public interface ILogger
	{
		/// <summary>
		/// Writes debug output.
		/// </summary>
		/// <param name="message">The debug message.</param>
		void Debug(string message, params object[] formatParameters);
		
		
		/// <summary>
		/// Writes warning output.
		/// </summary>
		/// <param name="message">The warning message.</param>
		void Warning(string message, params object[] formatParameters);

		
		/// <summary>
		/// Writes error output.
		/// </summary>
		/// <param name="message">The error message.</param>
        void Error(string message, params object[] formatParameters);


		/// <summary>
		/// Writes information output.
		/// </summary>
		/// <param name="message">The information message.</param>
		void Information(string message, params object[] formatParameters);
	}
}
