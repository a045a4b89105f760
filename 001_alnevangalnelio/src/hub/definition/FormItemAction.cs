/*
 * Action tied to a form. It holds the form name, an entity definition name and two flags,
 * PreviewOnly and LoadDefaults, all kept in the ItemAction property collection with chained
 * setters.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
    [Bindable(true)]
    public class FormItemAction : ItemAction
    {
        #region FormName

        [Bindable(true)]
        [FormEditor]
        public string FormName()
        {
            return Properties.String(Names.FormName);
        }

        public FormItemAction FormName(string formName)
        {
            Properties.String(Names.FormName, formName);

            return this;
        }
        #endregion

        #region PreviewOnly

        [Bindable(true)]
        public bool PreviewOnly()
        {
            // PreviewOnly reads as false unless it has been set.
            return Properties.BoolOrDefault(Names.PreviewOnly, false).Value;
        }

        public FormItemAction PreviewOnly(bool previewOnly)
        {
            Properties.Bool(Names.PreviewOnly, previewOnly);

            return this;
        }
        #endregion

        #region EntityDef

        [Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public FormItemAction EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);

			return this;
		}
		#endregion

		#region LoadDefaults

		[Bindable(true)]
		public bool LoadDefaults()
		{
			// LoadDefaults reads as true unless it has been explicitly set to false, so an action
			// created without it keeps the true value.
			return Properties.BoolOrDefault(Names.LoadDefaults, true).Value;
		}

		public FormItemAction LoadDefaults(bool loadDefaults)
		{
			Properties.Bool(Names.LoadDefaults, loadDefaults);

			return this;
		}
		#endregion

		#region constructors

		/// <summary>
		/// A new action passes the Form name to the ItemAction base, and the other constructor
		/// wraps existing properties.
		/// </summary>
		public FormItemAction() : base(Names.Form)
		{
		}

		public FormItemAction(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string Form = "Form";

			public const string FormName = "FormName";

			public const string EntityDef = "EntityDef";

            public const string PreviewOnly = "PreviewOnly";

            public const string LoadDefaults = "LoadDefaults";
		}
		#endregion
	}
}
