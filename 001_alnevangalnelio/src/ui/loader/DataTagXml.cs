/*
 * Key names for data tag configuration: tag identity, labels, required and visible settings,
 * configuration display and validation mode. IsRequired, IsVisible and DataTag share their text
 * with ControlXml.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class DataTagXml
	{		
		public const string DataTagConfiguration = @"DataTagConfiguration";
		
		public const string DataTag = @"DataTag";
		public const string DataTags = @"DataTags";

		public const string Key = @"Key";
		public const string AppName = @"AppName";
		public const string Name = @"Name";
		public const string Label = @"Label";
		public const string ListName = @"ListName";

		public const string CultureLabelKey = @"CultureLabelKey";

		public const string IsRequired = @"IsRequired";
		public const string IsRequiredLocked = @"IsRequiredLocked";
		public const string IsVisible = @"IsVisible";
		public const string IsConfigurable = @"IsConfigurable";
		public const string ConfigDisplayLabel = @"ConfigDisplayLabel";
		/// <summary>
		/// These three texts carry a "DataTag." prefix that their member names lack, so
		/// RequiredOnly holds "DataTag.RequiredOnly", not "RequiredOnly".
		/// </summary>
		public const string AttributeGroups = @"DataTag.AttributeGroups";
		public const string DisabledWhen = @"DataTag.DisabledWhen";
		public const string RequiredOnly = @"DataTag.RequiredOnly";
        public const string AlwaysValidateIsRequired = @"AlwaysValidateIsRequired";

		public const string ValidationMode = @"ValidationMode";
	}
}
