/*
 * Holds the xml names for entity transforms: the transform itself, its source and target,
 * attribute maps, typed default values, date offsets, script hooks and auto numbering settings.
 */
using System;

namespace alnevan.galnelio.entity.loader
{
    #region EntityTransformXml

    /// <summary>
    /// Xml shema definitions used by EntityTransform serialization/deserialization
    /// </summary>
    public static class EntityTransformXml
    {
        public const string AutoNumberSettings = "AutoNumberSettings";
        public const string TransformBlockScript = "TransformBlockScript";
		public const string Boolean = "Boolean";
		public const string EntityTransform = "EntityTransform";
        public const string EntityTransforms = "EntityTransforms";
        public const string Name = "Name";
        public const string AttributePrefix = "AttributePrefix";
        public const string Source = "Source";
        public const string Target = "Target";
        public const string Cardinality = "Cardinality";
        public const string OneToManyGroupingAttribute = "OneToManyGroupingAttribute";
        public const string SyncRemovedEnities = "SyncRemovedEnities";
        public const string Type = "Type";
        public const string EntityDef = "EntityDef";
		public const string AttributeMap = "AttributeMap";
		public const string Item = "Item";
		/// <summary>
		/// DefaultValue and the five typed default names each have their own string, so matching
		/// one of them never matches another.
		/// </summary>
		public const string DefaultValue = "DefaultValue";   //"DefaultBoolean", "DefaultDate", "DefaultDateTime", "DefaultText", "DefaultNumber"
		public const string DefaultBoolean = "DefaultBoolean";   //"DefaultBoolean", "DefaultDate", "DefaultDateTime", "DefaultText", "DefaultNumber"
		public const string DefaultDate = "DefaultDate";   //"DefaultBoolean", "DefaultDate", "DefaultDateTime", "DefaultText", "DefaultNumber"
		public const string DefaultDateTime = "DefaultDateTime";   //"DefaultBoolean", "DefaultDate", "DefaultDateTime", "DefaultText", "DefaultNumber"
		public const string DefaultText = "DefaultText";   //"DefaultBoolean", "DefaultDate", "DefaultDateTime", "DefaultText", "DefaultNumber"
		public const string DefaultNumber = "DefaultNumber";   //"DefaultBoolean", "DefaultDate", "DefaultDateTime", "DefaultText", "DefaultNumber"
		/// <summary>
		/// DataSource has the same value as EntitySetXml.DataSource and EntityXml.DataSource.
		/// </summary>
		public const string DataSource = "DataSource";
		/// <summary>
		/// The date names drop the Date prefix in their values: DateSourceType is "SourceType",
		/// DateOffsetEnum is "OffsetEnum", DateOffsetValue is "OffsetValue" and
		/// DateOffsetValueAttribute is "OffsetValueAttribute".
		/// </summary>
		public const string DateSourceType = "SourceType";
		public const string DateOffsetEnum = "OffsetEnum";
		public const string DateOffsetValue = "OffsetValue";
		public const string DateOffsetValueAttribute = "OffsetValueAttribute";
		public const string LoadEntityDefaults = "LoadEntityDefaults";
		public const string Text = "Text";
		/// <summary>
		/// Text, Tokenized and Number are plain single words, and Text and Number also appear as
		/// constants in other xml classes, such as EntityXml.Text.
		/// </summary>
		public const string Tokenized = "Tokenized";
		public const string Number = "Number";
		public const string AlwaysDefault = "AlwaysDefault";
		public const string SourceAttribute = "SourceAttribute";
		public const string TargetAttribute = "TargetAttribute";
		public const string Transform = "Transform";
		/// <summary>
		/// AttributeTemplate and PlatformScript repeat values found in EntityXml and EntityDefXml.
		/// </summary>
		public const string AttributeTemplate = "AttributeTemplate";
		public const string PlatformScript = "PlatformScript";
		public const string Operation = "Operation";
		public const string AppendFormat = "AppendFormat";
		public const string Origin = "Origin";
		public const string TransformWhen = "TransformWhen";
		/// <summary>
		/// The hook names pair a before and an after name for the whole transform and for each
		/// attribute, and add OnAfterTransformSaved as a third name for the whole transform.
		/// </summary>
		public const string OnBeforeTransform = "OnBeforeTransform";
		public const string OnAfterTransform = "OnAfterTransform";
		public const string OnAfterTransformSaved = "OnAfterTransformSaved";
		public const string OnBeforeAttributeTransform = "OnBeforeAttributeTransform";
		public const string OnAfterAttributeTransform = "OnAfterAttributeTransform";
		public const string AssignIfNew = "AssignIfNew";
	}

    #endregion EntityTransformXml
}
