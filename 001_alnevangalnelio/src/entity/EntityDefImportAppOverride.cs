/*
 * Describes one per-app override of an import's external-access setting, stored as a Name string
 * and an AllowExternal flag in a property collection, with chaining setters.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
	public class EntityDefImportAppOverride : Propertied
	{
		public string Name() => Properties.String(Names.Name);
		public EntityDefImportAppOverride Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		/// <summary>
		/// Uses true as the fallback, the same as the import-level flag in EntityDefImport.
		/// </summary>
		public bool AllowExternal() =>
			Properties.BoolOrDefault(Names.AllowExternal, true).Value;

		public EntityDefImportAppOverride AllowExternal(bool value)
		{
			Properties.Bool(Names.AllowExternal, value);
			return this;
		}

		public EntityDefImportAppOverride(string name) : base(name)
		{
		}

		public EntityDefImportAppOverride(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// Factory passed to PropertiedCollection so that each stored child collection becomes an
		/// override object.
		/// </summary>
		public static EntityDefImportAppOverride Create(PropertyCollection properties) => new EntityDefImportAppOverride(properties);
		
		protected class Names
		{
			public const string Name = "Name";
			public const string AllowExternal = "AllowExternal";
		}
	}
}
