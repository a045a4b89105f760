/*
 * Holds a single Path string in a property collection whose default node name is Origin. Recipient
 * stores this object's properties under its From key and wraps them back into a RecipientOrigin
 * when loading.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class RecipientOrigin : Propertied
	{
		public static class Names
		{
			public const string Origin = "Origin";
			public const string Path = "Path";
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public RecipientOrigin Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		public RecipientOrigin() : base(Names.Origin)
		{
		}

		public RecipientOrigin(PropertyCollection properties) : base(properties)
		{
		}
	}
}
