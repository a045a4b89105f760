/*
 * Edit settings attached to a FieldDef, holding one Path string. FieldDef stores these properties
 * as its Edit child and recreates the object from that child.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FieldDefEdit : property.Propertied
	{
        #region Path

        /// <summary>
        /// The DefaultParentValue attribute names FieldDef.Path through nameof, so the reference
        /// follows any rename of that method at compile time.
        /// </summary>
        [Bindable(true)]
        [DefaultParentValue(typeof(FieldDef), nameof(FieldDef.Path))]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public FieldDefEdit Path(string path)
        {
            Properties.String(Names.Path, path);

            return this;
        }
        #endregion

        #region constructors

        public FieldDefEdit() : base(Names.Edit)
		{
		}

		public FieldDefEdit(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
        {
            public const string Edit = "Edit";
            public const string Path = "Path";
        }
        #endregion
    }
}
