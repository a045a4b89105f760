using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace alnevan.galnelio.cost.workbreakdown
{
	public class WorkBreakdownCode
	{
		public WorkBreakdownCode(string key, string display)
		{
			this.Display = display;
			this.Key = key;
		}

		public string Display { get; protected set; }
		public string Key { get; protected set; }
	}

	public static class WorkBreakdownCodeHelper
	{
		/// <summary>
		/// Get the Complete Code of the Item Key 
		/// (key and display)
		/// </summary>
		/// <param name="itemKey">The Item Key of this Work Breakdown Item.</param>
		/// <param name="segmentDefinitions">The Segment Definitions that these Segments were created from.</param>
		/// <returns>A WorkBreakdownCode containing the Item Key and Display Code.</returns>
		public static WorkBreakdownCode GetCode(string itemKey, List<WorkBreakdownSegmentDefinition> segmentDefinitions)
		{
			// An empty key splits into one empty segment. A null itemKey throws.
			return WorkBreakdownCodeHelper.getCode(itemKey.Split('|'), segmentDefinitions);
		}

		/// <summary>
		/// Get the Complete Code of the Item Key 
		/// (key and display)
		/// </summary>
		/// <param name="segments">The Segments of this Work Breakdown Item.</param>
		/// <param name="segmentDefinitions">The Segment Definitions that these Segments were created from.</param>
		/// <returns>A WorkBreakdownCode containing the Item Key and Display Code.</returns>
		public static WorkBreakdownCode GetCode(List<WorkBreakdownSegment> segments, List<WorkBreakdownSegmentDefinition> segmentDefinitions)
		{
			return WorkBreakdownCodeHelper.getCode(segments.Select(s => s.Value).ToArray(), segmentDefinitions);
		}

		/// <summary>
		/// Builds the standard item key of the given segments.
		/// Item Keys are segment values separated by 
		/// the '|' char.
		/// </summary>
		/// <param name="segments">The array of segments from which to build the key.</param>
		/// <returns>A string consisting of segments separated by '|' chars.</returns>
		public static string GetItemKey(List<WorkBreakdownSegment> segments)
		{
			// Empty segments are skipped, but the separator depends on the position, not on
			// whether a value was written. For example, segments "", "A" give "|A", and "A", "",
			// "B" give "A|B". Keys with gaps therefore lose their positions.
			string itemKey = string.Empty;
			int i = -1;
			foreach (var segment in segments)
			{
				i++;
				if (!string.IsNullOrEmpty(segment.Value))
				{
					if (i > 0)
					{
						itemKey += "|";
					}

					itemKey += segment.Value;
				}
			}

			return itemKey;
		}

		/// <summary>
		/// Gets the value of the given segment given the parent item key.
		/// </summary>
		/// <param name="itemKey">the parent item key.</param>
		/// <param name="segmentOrdinal">the segment ordinal.</param>
		/// <returns></returns>
		public static string GetSegmentValue(string itemKey, int segmentOrdinal)
		{
			if (!string.IsNullOrEmpty(itemKey))
			{
				var segments = itemKey.Split('|');
                // Ordinals are 1-based. Zero and negative values both map to the first segment;
                // for example, "A|B|C" with ordinal 2 gives "B".
                int i = segmentOrdinal > 0 ? segmentOrdinal - 1 : 0;
                // An ordinal past the end gives an empty string, as does a null or empty key.
                if (i < segments.Length)
				{
					return segments[i];
				}
			}

			return string.Empty;
		}

		private static WorkBreakdownCode getCode(string[] segmentValues, List<WorkBreakdownSegmentDefinition> segmentDefinitions)
		{
			StringBuilder codeBuilder = new StringBuilder();

			// One definition is read per value, so segmentDefinitions must have at least as many
			// entries as there are values, or this throws ArgumentOutOfRangeException.
			var rollUpInCodeCount = segmentValues.Count();

			string lastSegment = string.Empty;
			string lastTerminator = string.Empty;

			for (int i = 0; i < rollUpInCodeCount; i++)
			{
				var segment = segmentValues[i];
				if (!string.IsNullOrEmpty(segment))
				{
					// Tracks the last non-empty value, which is used only if no segment displays
					// in the code.
					lastSegment = segment;
				}

				var definition = segmentDefinitions[i];
				var displayInCode = definition.DisplayInCode;
				var prefix = definition.Prefix;
				var suffix = definition.Suffix;
				if (displayInCode)
				{
					if (!string.IsNullOrEmpty(segment))
					{
						// Add Terminator
						if (!string.IsNullOrEmpty(lastTerminator)) codeBuilder.Append(lastTerminator);

						// Add Prefix
						if (!string.IsNullOrEmpty(prefix)) codeBuilder.Append(prefix);

						// Add Segment
						codeBuilder.Append(segment);

						// Keep track of the terminator so that it can be added once the next segment has displayed in the code.
						lastTerminator = suffix;
					}
				}
			}

			var code = codeBuilder.ToString().Trim();

			// If the result code is empty, then use the last segment.
			if (string.IsNullOrEmpty(code))
			{
				// With nothing displayed, for example every DisplayInCode false, the code falls
				// back to the last non-empty value.
				code = lastSegment.Trim();
			}

			// The key keeps the empty segments, so it can differ from GetItemKey for the same
			// segments.
			return new WorkBreakdownCode(string.Join("|", segmentValues).Trim(), code);
		}
	}
}
