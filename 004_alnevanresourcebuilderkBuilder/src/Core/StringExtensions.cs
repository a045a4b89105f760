using System;
namespace alnevan.resourcebuilder.kBuilder.Core
{
	/// <summary>
	/// Provides common methods for manipulating strings.
	/// </summary>
	public static class StringExtensions
	{
        /// <summary>
        /// Trims the start of the specified string, if it is present, using case-sensitive, culture-sensitive comparison.
        /// </summary>
        /// <param name="source">The source string, if trimming.</param>
        /// <param name="value">The value to trim from the start.</param>
        /// <returns>The trimmed string, or the original string if it was not trimmed.</returns>
        public static string TrimStart(this string source, string value)
		{
			// Null source or value throws here; an empty value is always a prefix, so the string
			// comes back unchanged after a zero-length removal.
			if (!source.StartsWith(value))
			{
				return source;
			}
			// Since the string starts with value, IndexOf normally finds it at zero;
			// "abcab".TrimStart("ab") gives "cab".
			return source.Remove(source.IndexOf(value), value.Length);
		}

		/// <summary>
		/// Trims the start of the specified string, if it is present, using the specified string comparison.
		/// </summary>
		/// <param name="source">The source string, if trimming.</param>
		/// <param name="value">The value to trim from the start.</param>
		/// <param name="comparisonType">The comparison type to perform.</param>
		/// <returns>The trimmed string, or the original string if it was not trimmed.</returns>
		public static string TrimStart(this string source, string value, StringComparison comparisonType)
		{
			if (!source.StartsWith(value, comparisonType))
			{
				return source;
			}
			// Removes only the leading occurrence, even when value repeats later in the string.
			return source.Remove(source.IndexOf(value, comparisonType), value.Length);
		}

		/// <summary>
		/// Trims the end of the specified string, if it is present, using case-sensitive, culture-sensitive comparison.
		/// </summary>
		/// <param name="source">The source string, if trimming.</param>
		/// <param name="value">The value to trim from the end.</param>
		/// <returns>The trimmed string, or the original string if it was not trimmed.</returns>
		public static string TrimEnd(this string source, string value)
		{
			if (!source.EndsWith(value))
			{
				return source;
			}
			// LastIndexOf finds the trailing match, so "abab".TrimEnd("ab") gives "ab", not "".
			return source.Remove(source.LastIndexOf(value));
		}

		/// <summary>
		/// Trims the end of the specified string, if it is present, using the specified string comparison.
		/// </summary>
		/// <param name="source">The source string, if trimming.</param>
		/// <param name="value">The value to trim from the end.</param>
		/// <param name="comparisonType">The comparison type to perform.</param>
		/// <returns>The trimmed string, or the original string if it was not trimmed.</returns>
		public static string TrimEnd(this string source, string value, StringComparison comparisonType)
		{
			if (!source.EndsWith(value, comparisonType))
			{
				return source;
			}
			// Everything from the last match onward is dropped, which is exactly the suffix
			// because EndsWith succeeded.
			return source.Remove(source.LastIndexOf(value, comparisonType));
		}

		/// <summary>
		/// Returns a new string in which all occurrences of a specified string in the current instance are replaced with another specified string and specified comparison, respectively.
		/// </summary>
		/// <param name="source">The source string.</param>
		/// <param name="oldValue">The string to replace.</param>
		/// <param name="newValue">The string to replace all occurrences of oldValue.</param>
		/// <param name="comparisonType">Specifies whether the search of oldValue within the current instance is case-sensitive or culture-sensitive.</param>
		/// <returns>A string that is equivalent to the current string except that all instances of oldValue are replaced with newValue.</returns>
		public static string Replace(this string source, string oldValue, string newValue, StringComparison comparisonType)
		{
			if (source == null)
			{
				return null;
			}
			// An empty oldValue would match at every index and never advance, so the source is
			// returned as is.
			if (String.IsNullOrEmpty(oldValue))
			{
				return source;
			}

			int sourceStart = 0;
			int oldValueLength = oldValue.Length;
			int newOccurrenceIndex = source.IndexOf(oldValue, comparisonType);
			// Sized to the source as a first guess; the builder grows if newValue is longer.
			System.Text.StringBuilder result = new System.Text.StringBuilder(source.Length);

			while (newOccurrenceIndex >= 0)
			{
				result.Append(source, sourceStart, newOccurrenceIndex - sourceStart);
				result.Append(newValue);
				// The search resumes after the match, so replacements never overlap and newValue
				// is never rescanned; "aaa" with "aa" replaced by "b" gives "ba".
				sourceStart = newOccurrenceIndex + oldValueLength;
				newOccurrenceIndex = source.IndexOf(oldValue, sourceStart, comparisonType);
			}
			// Copies the tail after the last match, or the whole string when nothing matched.
			result.Append(source, sourceStart, source.Length - sourceStart);

			return result.ToString();
		}
		
		/// <summary>
		/// Inserts a space before each uppercase letter after the first: "MyTreeItem" becomes "My
		/// Tree Item", and "ABC" becomes "A B C". An empty string throws on the first index.
		/// </summary>
		public static string ToPascalCaseSpaced(this string pascalCaseSource)
		{
			var builder = new System.Text.StringBuilder();
			builder.Append(pascalCaseSource[0]);
			for (int i = 1; i < pascalCaseSource.Length; i++)
			{
				if (Char.IsUpper(pascalCaseSource[i]))
				{
					builder.Append(" ");
				}
				builder.Append(pascalCaseSource[i]);
			}
			return builder.ToString();
		}
	}
}
