/*
 * Two visual definitions for choosing a project. ProjectSelect is a query-backed field with a
 * label path, create-new and search switches, and a single item condition. ProjectSelectItemsField
 * is an items field with no members of its own. ProjectSelect keeps its condition in a
 * ConditionCollection cached in a field and backed by an "ItemEnabledCondition" child in the
 * property store. onPropertiesSet rebuilds that cache when stored properties are loaded, and the
 * setter creates or clears it.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ProjectSelect : QueryField<ProjectSelect>
    {
        #region variables

        /// <summary>
        /// Cache of the condition collection stored under the "ItemEnabledCondition" key. It stays
        /// null until the setter runs or loaded properties contain that key. The methods below,
        /// although named ItemDisabled…, read and write this field.
        /// </summary>
        public ConditionCollection _itemEnabledConditions;

        #endregion variables

        /// <summary>
        /// Property keys used by ProjectSelect, so the getters and setters write the same key
        /// strings.
        /// </summary>
        private static class Names
        {
            public const string ProjectSelect = "ProjectSelect";

            public const string LabelPath = "LabelPath";
            public const string AllowCreateNew = "AllowCreateNew";
            public const string SearchEnabled = "SearchEnabled";
            public const string ItemEnabledCondition = "ItemEnabledCondition";
        }

        [Bindable(true)]
        [PathEditor]
        public string LabelPath()
        {
            return Properties.String(Names.LabelPath);
        }

        public ProjectSelect LabelPath(string path)
        {
            Properties.String(Names.LabelPath, path);
            return this;
        }

        [Bindable(true)]
        public bool AllowCreateNew()
        {
            // AllowCreateNew and SearchEnabled both read as false when nothing is stored.
            return Properties.BoolOrDefault(Names.AllowCreateNew, false) ?? false;
        }

        public ProjectSelect AllowCreateNew(bool allowCreateNew)
        {
            Properties.Bool(Names.AllowCreateNew, allowCreateNew);
            return this;
        }

        [Bindable(true)]
        public bool SearchEnabled()
        {
            return Properties.BoolOrDefault(Names.SearchEnabled, false) ?? false;
        }

        public ProjectSelect SearchEnabled(bool searchEnabled)
        {
            Properties.Bool(Names.SearchEnabled, searchEnabled);
            return this;
        }

        [Bindable(true)]
        public Condition ItemDisabledCondition()
        {
            var conditionCollection = _itemEnabledConditions;

            // Returns null when no collection exists or when it holds no condition. Only the first
            // condition is exposed here.
            return conditionCollection?.FirstOrDefault();
        }

        public ConditionCollection ItemDisabledConditions()
        {
            return _itemEnabledConditions;
        }

        public ProjectSelect ItemDisabledConditions(Condition condition)
        {
            setItemEnabledCondition(condition);
            return this;
        }

        /// <summary>
        /// Replace semantics: the first call creates the backing collection in the property store,
        /// and later calls clear it. The collection therefore holds at most one condition after
        /// each call.
        /// </summary>
        private void setItemEnabledCondition(Condition condition)
        {
            if(_itemEnabledConditions==null)
                _itemEnabledConditions=new ConditionCollection(Properties.New(Names.ItemEnabledCondition));
            else
                _itemEnabledConditions.Clear();
            // Passing null leaves an empty collection rather than removing it, so
            // ItemDisabledCondition() then returns null.
            if(condition!=null)
                _itemEnabledConditions.Add(condition);
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A stored "ItemEnabledCondition" child is wrapped so the cached field matches the
            // loaded properties. When the child is absent, the field is left as it was.
            var pci = Properties.Properties(Names.ItemEnabledCondition);
            if(pci!=null)
                _itemEnabledConditions=new ConditionCollection(pci);
        }

        #region Object Model

        public override string Type { get { return Names.ProjectSelect; } }

        #region Construction

        public ProjectSelect() : base(Names.ProjectSelect) { }

        public ProjectSelect(PropertyCollection properties) : base(properties) { }

        #endregion Construction

        #endregion Object Model
    }

    /// <summary>
    /// Reports the same Type string, "ProjectSelect", as ProjectSelect, although it derives from
    /// ItemsField instead of QueryField.
    /// </summary>
    [Bindable(true)]
    public class ProjectSelectItemsField : ItemsField<ProjectSelectItemsField>
    {
        private static class Names
        {
            public const string ProjectSelect = "ProjectSelect";
        }

        #region Object Model

        public override string Type { get { return Names.ProjectSelect; } }

        #region Construction

        public ProjectSelectItemsField() : base(Names.ProjectSelect) { }

        public ProjectSelectItemsField(PropertyCollection properties) : base(properties) { }

        #endregion Construction

        #endregion Object Model
    }
}
