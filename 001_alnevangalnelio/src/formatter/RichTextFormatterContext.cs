using alnevan.galnelio.threading;
using System;

namespace alnevan.galnelio.formatter
{
	/// <summary>
	/// Provides an isolation context for code that uses a formatter other than the default CorText formatter.
	/// </summary>
	/// <remarks>
	/// This context is designed to be used with in a 'using' statement. ALNEVAN code executed within the scope will use the custom formatter.
	/// </remarks>
	public class RichTextFormatterContext : ThreadContext<RichTextFormatterContext>
	{
		/// <summary>
		/// Constructs an instance.
		/// </summary>
		/// <param name="format">A function that defines the richtext processing to be used in this context.</param>
		public RichTextFormatterContext( Func<string, string> format )
			: base(true)
		{
			_format = format;
		}

		/// <summary>
		/// Formats the given text using the context's richtext formatting function.
		/// </summary>
		/// <param name="value">The text to format.</param>
		/// <returns>The formatted text.</returns>
		public string Format( string value )
		{
			// Every call goes straight to the supplied function, so null or empty input gets
			// whatever handling that function gives it.
			return _format(value);
		}

		/// <summary>
		/// Stored exactly as passed to the constructor; a null function is accepted there and fails
		/// only when Format is called.
		/// </summary>
		private Func<string, string> _format;
	}
}
