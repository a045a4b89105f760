/*
 * Wraps one path string, edited through a path editor, in a property set named ParentPath. The
 * getter and the chaining setter read and write the Path key of the shared properties directly and
 * keep no cached state.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class LookupParentPath : Propertied
	{
		#region Constructors
		public LookupParentPath() : base(Names.ParentPath)
		{
		}
		
		public LookupParentPath(PropertyCollection properties) : base( properties )
		{
		}
		#endregion

		#region Properties
		[Bindable(true)]
		[PathEditor()]
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public LookupParentPath Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}
		#endregion

		#region Methods
		#endregion

		#region Nested types
		private static class Names
		{
			public const string ParentPath = "ParentPath";
			public const string Path = "Path";
		}
		#endregion

		#region Fields
		#endregion
	}
}
