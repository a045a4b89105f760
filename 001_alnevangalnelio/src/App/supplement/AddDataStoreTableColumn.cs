/*
 * A column supplement that stores and reads its attribute name in Properties under
 * TableAttributeColumn's AttributeName key. Its setters return the object so that calls can be
 * chained.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.supplement
{
	public class AddDataStoreTableColumn : DataStoreTableColumn
	{
		internal class Names
		{
			public const string Add = "Add";
		}

		#region DataStoreTableColumn
		/// <summary>
		/// Stores the name through the base setter and returns this object typed as the base
		/// column.
		/// </summary>
		public DataStoreTableColumn Name(string attributeName)
		{
			base.AttributeName(attributeName);
			return this;
		}
		#endregion

		#region TableAttributeColumn
		public new string AttributeName()
		{
			return Properties.String(TableAttributeColumn.Names.AttributeName);
		}

		/// <summary>
		/// Writes straight to Properties and returns the derived type, so chained calls keep the
		/// Add-specific members.
		/// </summary>
		public AddDataStoreTableColumn AttributeName(string attributeName)
		{
			Properties.String(TableAttributeColumn.Names.AttributeName, attributeName);
			return this;
		}
		#endregion

		public AddDataStoreTableColumn() : base(Names.Add)
		{
		}

		public AddDataStoreTableColumn(PropertyCollection properties) : base(properties)
		{
		}
	}
}
