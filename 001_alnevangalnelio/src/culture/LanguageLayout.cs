using alnevan.galnelio.common;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.culture
{
	/// <summary>
	/// Represents a helper class for facilitating the lookup of Language Layout objects.
	/// </summary>
	public static class LanguageLayoutLookup
	{
		/// <summary>
		/// Returned for any culture code that has no entry of its own; built once in the static
		/// constructor.
		/// </summary>
		private static LanguageLayout _defaultLanguageLayout;
		private static Dictionary<string, LanguageLayout> _languageLayoutLookUpByCultureCode = new Dictionary<string, LanguageLayout>();

		#region Constructors

		static LanguageLayoutLookup()
		{
			_defaultLanguageLayout = createDefaultLanguageLayout();

			// Each code gets its own entry because Get matches the whole code exactly, so "zh-CN"
			// does not fall back to "zh". "zn" is kept as written.
			var cultureCodesForOrderReversedWithNoMiddleLayout = new List<string>
			{
				"ja",
				"ja-JP",
				"zn",
				"zh-CN",
				"zh-HK",
				"zh-MO",
				"zh-SG",
				"zh-TW",
				"zh-CHS",
				"zh-CHT"
			};

			foreach (var cultureCode in cultureCodesForOrderReversedWithNoMiddleLayout)
			{
				var reverseLayout = createReverseWithNoMiddleLanguageLayout(cultureCode);
				// Dictionary.Add throws on a repeated key, so a duplicate code in the list above
				// would make the type initializer fail and every later use of this class would
				// throw.
				_languageLayoutLookUpByCultureCode.Add(reverseLayout.CultureCode, reverseLayout);
			}
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Given a culture code that matches a language layout by key, that language layout is returned.
		/// If no matching language layout is found, the default layout is returned.
		/// </summary>
		/// <param name="cultureCode">The culture code to match a language layout.</param>
		/// <returns>A language layout for the given culture code. Returns the default layout if a layout is not found.</returns>
		public static LanguageLayout Get(string cultureCode)
		{
			// An empty code is rejected in the same way as null, with an ArgumentNullException.
			if (String.IsNullOrEmpty(cultureCode))
			{
				throw new ArgumentNullException("cultureCode");
			}

			LanguageLayout layout = null;
			// The match is exact and case-sensitive: "ja-jp" or "ja-JP-x" get the default layout.
			if (_languageLayoutLookUpByCultureCode.TryGetValue(cultureCode, out layout))
			{
				return layout;
			}

			return _defaultLanguageLayout;
		}

		/// <summary>
		/// Creates the default Language Layout.
		/// </summary>
		/// <returns>The default layout.</returns>
		private static LanguageLayout createDefaultLanguageLayout()
		{
			string cultureCode = "en-US";

			// This is the only layout that shows Middle Name and Suffix.
			return new LanguageLayout(
				new List<LayoutField>
				{
					LayoutField.Prefix,
					LayoutField.FirstName,
					LayoutField.MiddleName,
					LayoutField.LastName,
					LayoutField.Suffix,
					LayoutField.Title
				},
				cultureCode);
		}

		/// <summary>
		/// Creates a layout with the field order reversed and no Middle Name.
		/// </summary>
		/// <param name="cultureCode">The culture code for the zone.</param>
		/// <returns>The reverse Language Layout.</returns>
		private static LanguageLayout createReverseWithNoMiddleLanguageLayout(string cultureCode)
		{
			// Prefix stays first and Title stays last; only first and last names swap places.
			// Middle Name and Suffix are left out, so their Visible flags stay false.
			return new LanguageLayout(
				new List<LayoutField>
				{
					LayoutField.Prefix,
					LayoutField.LastName,
					LayoutField.FirstName,
					LayoutField.Title
				},
				cultureCode);
		}

		#endregion
	}

	/// <summary>
	/// A Language Layout tells the system the order of the person name fields to layout.
	/// Different languages may have different name field layouts.
	/// </summary>
	public class LanguageLayout
	{
		private List<LayoutField> _layoutOrder;
		/// <summary>
		/// Maps each field to its position; in the reversed layout FirstName maps to 2 and LastName
		/// maps to 1.
		/// </summary>
		private Dictionary<LayoutField, int> _orderLookupByField = new Dictionary<LayoutField, int>();

		#region Constructors

		/// <summary>
		/// Creates an instance of a Language Layout
		/// </summary>
		/// <param name="layoutOrder">The Layout Order</param>
		/// <param name="cultureCode">The Culture Code for this layout</param>
		public LanguageLayout(List<LayoutField> layoutOrder, string cultureCode)
		{
			if (layoutOrder == null || layoutOrder.Count == 0)
			{
				// The exceptions below are the type's invariants: a non-empty order, a culture
				// code, and both a first and a last name.
				throw new ArgumentException("Language layout cannot be created with a null or empty order.", "layoutOrder");
			}

			if (String.IsNullOrEmpty(cultureCode))
			{
				throw new ArgumentNullException("cultureCode", "Language layout cannot be created with a null or empty Culture Code.");
			}

			CultureCode = cultureCode;
			// The caller's list is kept, not copied, so changing it afterwards changes what
			// GetFieldOrder returns. The lookup and the flags keep the values they were given
			// here.
			_layoutOrder = layoutOrder;

			for (int i = 0; i < layoutOrder.Count; i++)
			{
				// Add throws on a repeated field, so each field may appear only once.
				_orderLookupByField.Add(layoutOrder[i], i);
			}

			if (!_orderLookupByField.ContainsKey(LayoutField.FirstName))
			{
				throw new ArgumentException("Language layout requires a first name to be set.");
			}

			if (!_orderLookupByField.ContainsKey(LayoutField.LastName))
			{
				throw new ArgumentException("Language layout requires a last name to be set.");
			}

			FirstNameVisible = true;
			LastNameVisible = true;

			if (_orderLookupByField.ContainsKey(LayoutField.Prefix))
			{
				PrefixVisible = true;
			}

			if (_orderLookupByField.ContainsKey(LayoutField.MiddleName))
			{
				MiddleNameVisible = true;
			}

			if (_orderLookupByField.ContainsKey(LayoutField.Suffix))
			{
				SuffixVisible = true;
			}

			if (_orderLookupByField.ContainsKey(LayoutField.Title))
			{
				TitleVisible = true;
			}

			// Exactly one of the two flags is set here. Because both have public setters, a caller
			// can later leave them in disagreement with the field order.
			if (_orderLookupByField[LayoutField.FirstName] > _orderLookupByField[LayoutField.LastName])
			{
				FirstAndLastReversed = true;
			}
			else
			{
				FirstAndLastNormal = true;
			}
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The default culture code for this layout.
		/// </summary>
		public string CultureCode { get; private set; }

		/// <summary>
		/// Determines if this layout has First Name followed by Last Name.
		/// </summary>		
		public bool FirstAndLastNormal { get; set; }

		/// <summary>
		/// Determines if this layout has Last Name followed by First Name.
		/// </summary>
		public bool FirstAndLastReversed { get; set; }

		/// <summary>
		/// Determines if First Name field when laying out names with this layout.
		/// </summary>
		public bool FirstNameVisible { get; private set; }

		/// <summary>
		/// Determines if Last Name field when laying out names with this layout.
		/// </summary>
		public bool LastNameVisible { get; private set; }

		/// <summary>
		/// Determines if Middle Name field when laying out names with this layout.
		/// </summary>
		public bool MiddleNameVisible { get; private set; }

		/// <summary>
		/// Determines if Prefix field when laying out names with this layout.
		/// </summary>
		public bool PrefixVisible { get; private set; }

		/// <summary>
		/// Determines if Suffix field when laying out names with this layout.
		/// </summary>
		public bool SuffixVisible { get; private set; }

		/// <summary>
		/// Determines if Title field when laying out names with this layout.
		/// </summary>
		public bool TitleVisible { get; private set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the order of display fields for this layout.
		/// </summary>
		/// <returns>The list of Layout Fields in their proper display order.</returns>
		public List<LayoutField> GetFieldOrder()
		{
			// A copy is returned so callers cannot reorder the layout.
			return new List<LayoutField>(_layoutOrder);
		}

		#endregion
	}

	/// <summary>
	/// Helper class for creating and formatting a user's full name.
	/// </summary>
	public class NameFormatter
	{
		/// <summary>
		/// Formats the given first name and last name according to the given culture
		/// </summary>
		/// <param name="firstName">the first name</param>
		/// <param name="lastName">the last name</param>
		/// <param name="cultureCode">the culture code</param>
		/// <returns>the full name</returns>
		public static string FormatFullName(string firstName, string lastName, string cultureCode)
		{
			// Only checks the "ja" prefix and does not consult LanguageLayoutLookup, so Chinese
			// codes still get first-name-first here. A null cultureCode throws a
			// NullReferenceException. The check is culture-sensitive because no StringComparison
			// is given.
			if (cultureCode.StartsWith("ja"))
			{
				return String.Format("{0} {1}", lastName, firstName);
			}

			return String.Format("{0} {1}", firstName, lastName);
		}
	}
}
