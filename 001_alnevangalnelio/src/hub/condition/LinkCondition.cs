/*
 * Defines a condition named Link that holds a path and two optional ranges of entity ids, one for
 * the source end and one for the target end. Each range is kept as one comma-joined string.
 * Setters join a long array or take a string as given, typed getters split the string and parse it
 * back, and raw getters return the stored text. A null or empty input clears the entry, and an
 * unset or empty entry reads as null through both kinds of getter.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(true)]
	public class LinkCondition : Condition
	{
		public static class Names
		{
			public const string Path = "Path";
			public const string FromEntityRange = "FromEntityRange";
			public const string ToEntityRange = "ToEntityRange";
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public LinkCondition Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		[Bindable(true)]
		public long[] FromEntityRange()
		{
			var rawRange = Properties.String(Names.FromEntityRange);
			if (string.IsNullOrEmpty(rawRange))
			{
				return null;
			}

			// Each item goes through long.Parse, which throws on text that is not a whole number;
			// "1, 2" still parses, since spaces around a number are allowed.
			return rawRange.Split(',').Select(item => long.Parse(item)).ToArray();
		}

		[Bindable(false)]
		public string RawFromEntityRange()
		{
			var rawRange = Properties.String(Names.FromEntityRange);
			if (string.IsNullOrEmpty(rawRange))
			{
				return null;
			}

			return rawRange;
		}

		public LinkCondition FromEntityRange(params long[] entityRange)
		{
			if ( entityRange == null || entityRange.Length == 0)
			{
				Properties.String(Names.FromEntityRange, null);
			} else
			{
				// For example, {4, 9} is stored as "4,9", which FromEntityRange() reads back as
				// {4, 9}.
				Properties.String(Names.FromEntityRange, string.Join(",", entityRange));
			}
			return this;
		}

		public LinkCondition FromEntityRange(string entityRange)
		{
			if (entityRange == null || entityRange.Length == 0)
			{
				Properties.String(Names.FromEntityRange, null);
			}
			else
			{
				// The string is stored without checks, so bad items only show up when the typed
				// getter parses it.
				Properties.String(Names.FromEntityRange, entityRange);
			}
			return this;
		}

		[Bindable(true)]
		public long[] ToEntityRange()
		{
			var rawRange = Properties.String(Names.ToEntityRange);
			if (string.IsNullOrEmpty(rawRange))
			{
				return null;
			}

			return rawRange.Split(',').Select(item => long.Parse(item)).ToArray();
		}

		[Bindable(false)]
		public string RawToEntityRange()
		{
			var rawRange = Properties.String(Names.ToEntityRange);
			if (string.IsNullOrEmpty(rawRange))
			{
				return null;
			}

			return rawRange;
		}

		public LinkCondition ToEntityRange(params long[] entityRange)
		{
			if (entityRange == null || entityRange.Length == 0)
			{
				Properties.String(Names.ToEntityRange, null);
			}
			else
			{
				Properties.String(Names.ToEntityRange, string.Join(",", entityRange));
			}
			return this;
		}

		public LinkCondition ToEntityRange(string entityRange)
		{
			if (entityRange == null || entityRange.Length == 0)
			{
				Properties.String(Names.ToEntityRange, null);
			}
			else
			{
				Properties.String(Names.ToEntityRange, entityRange);
			}
			return this;
		}

		public LinkCondition()
			: base("Link")
		{
		}

		public LinkCondition(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
