using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// A PDF dictionary being built: entries keep the order they were first added in, adding a key
	/// again replaces its value, and ToString writes "&lt;&lt;/Key value ...&gt;&gt;".
	/// </summary>
	public class PdfDictionary
	{
		private readonly List<PdfKeyValue> _keyValues = new List<PdfKeyValue>();

		public PdfObject Parent { get; }

		public PdfDictionary(PdfObject parent)
		{
			Parent = parent;
		}

		public PdfKeyValue GetKeyValue(string key)
		{
			return _keyValues.FirstOrDefault(kv => kv.Key == key);
		}

		public void Remove(string key)
		{
			_keyValues.RemoveAll(kv => kv.Key == key);
		}

		/// <summary>
		/// Adds the value as it is written in the file.
		/// </summary>
		public void Add(string key, string value)
		{
			var existing = GetKeyValue(key);
			if (existing != null)
				existing.Value = value;
			else
				_keyValues.Add(new PdfKeyValue(key, value));
		}

		public void AddFormat(string key, string format, params object[] args)
		{
			Add(key, string.Format(NFI.PeriodDecSep, format, args));
		}

		public void AddData(string key, object data)
		{
			Add(key, data is double number ? FormatNumber(number) : data.ToString());
		}

		public void AddName(string key, string name)
		{
			Add(key, "/" + name);
		}

		public void AddInteger(string key, int value)
		{
			Add(key, value.ToString(NFI.PeriodDecSep));
		}

		public void AddReal(string key, double value)
		{
			Add(key, FormatNumber(value));
		}

		public void AddRefNo(string key, int objectNumber)
		{
			Add(key, objectNumber.ToString(NFI.PeriodDecSep) + " 0 R");
		}

		public void AddRectangle(string key, PdfRectangle rect)
		{
			Add(key, "[" + string.Join(" ", new[] { rect.Left, rect.Bottom, rect.Right, rect.Top }.Select(FormatNumber)) + "]");
		}

		/// <summary>
		/// Adds the numbers as an array nested depth times, so depth 2 gives [[1 2 3 4]].
		/// </summary>
		public void AddDoubleArray(string key, IEnumerable<double> values, int depth = 1)
		{
			var array = string.Join(" ", values.Select(FormatNumber));
			Add(key, new string('[', depth) + array + new string(']', depth));
		}

		/// <summary>
		/// Adds the values as an array of names, such as the line endings [/OpenArrow /None].
		/// </summary>
		public void AddValueArray(string key, IEnumerable<string> values)
		{
			Add(key, "[" + string.Join("", values.Select(v => "/" + v)) + "]");
		}

		/// <summary>
		/// Adds a text string: ASCII text in parentheses with \ ( ) escaped, anything else as UTF-16BE
		/// hex with a byte order mark.
		/// </summary>
		public void AddPdfString(string key, string text)
		{
			Add(key, ToPdfString(text));
		}

		public static string ToPdfString(string text)
		{
			if (text.All(c => c < 128))
			{
				var sb = new StringBuilder("(");
				foreach (var c in text)
				{
					switch (c)
					{
						case '\\':
						case '(':
						case ')':
							sb.Append('\\').Append(c);
							break;
						case '\r':
							sb.Append("\\r");
							break;
						case '\n':
							sb.Append("\\n");
							break;
						default:
							sb.Append(c);
							break;
					}
				}
				return sb.Append(')').ToString();
			}

			var hex = new StringBuilder("<FEFF");
			foreach (var b in Encoding.BigEndianUnicode.GetBytes(text))
				hex.Append(b.ToString("X2"));
			return hex.Append('>').ToString();
		}

		/// <summary>
		/// A PDF number: a period separator, up to four decimals, no exponent.
		/// </summary>
		public static string FormatNumber(double value)
		{
			var text = value.ToString("0.####", NFI.PeriodDecSep);
			return text == "-0" ? "0" : text;
		}

		public override string ToString()
		{
			var sb = new StringBuilder("<<");
			foreach (var keyValue in _keyValues)
			{
				sb.Append(keyValue.Key);
				var value = keyValue.Value?.ToString() ?? "null";
				// Delimiters end a name by themselves; anything else needs a space after the key.
				if (value.Length == 0 || "/[<(".IndexOf(value[0]) < 0)
					sb.Append(' ');
				sb.Append(value);
			}
			return sb.Append(">>").ToString();
		}
	}
}
