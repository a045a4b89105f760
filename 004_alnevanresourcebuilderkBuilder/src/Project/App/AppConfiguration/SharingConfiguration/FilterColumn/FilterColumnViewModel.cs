/*
 * Presents one filter column of a sharing configuration as a tree node labeled with its data
 * source field name. Name is hidden and always null. The node's DisplayName is set at
 * initialization and kept in step by the DataSourceFieldName setter. The label is hidden from the
 * default grid and edited instead through a label editor in the General group of the inspector. A
 * Remove menu item takes the column out of its parent filter column collection.
 */
using Gemini.Modules.Inspector;
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.SharingConfiguration;
using System;
using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.SharingConfiguration.FilterColumn
{
    public class FilterColumnViewModel : ResourceViewModel<alnevan.galnelio.configuration.FilterColumn>
    {
        #region Name Property

        /// <summary>
        /// Hidden from the property grid and always null. Assignments are ignored, so the node
        /// shows DataSourceFieldName instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Name { get { return null; } set { } }

        #endregion // Name Property

        public override Uri IconSource { get { return ImageSourceHelper.GetResource("FilterColumn.png"); } }
        public override bool CanOpen { get { return false; } }

        #region DataSourceFieldName Property

        public string DataSourceFieldName
        {
            get { return Resource.DataSourceFieldName; }
            set
            {
                // Only a real change writes the value, renames the node and marks the resource
                // dirty.
                if (Resource.DataSourceFieldName != value)
                {
                    Resource.DataSourceFieldName = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("DataSourceFieldName");
                }
            }
        }

        #endregion // DataSourceFieldName Property

        #region Label Property

        /// <summary>
        /// Hidden from the default property grid. The inspector builder below supplies the editor
        /// for it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange("Label");
                }
            }
        }

        #endregion //Label Property

        public FilterColumnViewModel(alnevan.galnelio.configuration.FilterColumn filterColumn) : base(filterColumn)
        {

        }

        protected override void OnInitializeViewModel()
        {
            // The constructor does not set DisplayName, so the node takes its label from the field
            // name here.
            DisplayName = DataSourceFieldName;
            // tree item menu
            TreeMenuItems.Add(new TreeItemMenuViewModel() {Name="Remove", Label = "Remove", ExecuteAction = () => GetParentViewModel<CollectionViewModel<FilterColumnViewModel>>().Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The editor lists App.LabelList and shows it through CultureLabelConverter. Its add
            // action calls App.AddLabel with a callback that assigns the new label to Label,
            // passing true.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new Converters.CultureLabelConverter()))
                                                                                                      );
        }
    }
}
