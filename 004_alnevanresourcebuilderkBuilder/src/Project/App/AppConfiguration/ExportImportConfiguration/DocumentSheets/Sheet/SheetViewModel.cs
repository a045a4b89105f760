/*
 * Wraps a Sheet of an export or import configuration as a tree node that owns a collection of
 * fields. The constructor builds the Fields child from Resource.Fields and gives it an Add Field
 * entry. OnInitializeViewModel labels the node with EntityDefName and adds a Remove entry. Scalar
 * properties write straight to the wrapped Resource and mark it dirty only when the value really
 * changes, and a change to EntityDefName also renames the tree node. FieldViewModel finds this
 * class as its ancestor and reorders the Fields children to move fields up or down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Converters;
using System.Windows;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet.Field;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet
{
    public class SheetViewModel : ResourceViewModel<alnevan.galnelio.configuration.Sheet>, ICloneableViewModel
    {

        /// <summary>
        /// The node has no name of its own: the getter yields null and assignments are discarded.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get => null;
            set
            {
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Sheet.png");

        public override bool CanOpen => false;

        /// <summary>
        /// This property is hidden from the attribute-driven listing. It is edited through the data
        /// source combo box in CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Data Source")]
        public string DataSource
        {
            get => Resource.DataSource;
            set
            {
                if (Resource.DataSource != value)
                {
                    Resource.DataSource = value;
                    DirtyNotifyOfPropertyChange(nameof(DataSource));
                }
            }
        }

        [DisplayName("Data Source Scope")]
        public alnevan.galnelio.data.PartitionScope DataSourceScope
        {
            get => Resource.DataSourceScope;
            set
            {
                if (Resource.DataSourceScope != value)
                {
                    Resource.DataSourceScope = value;
                    DirtyNotifyOfPropertyChange(nameof(DataSourceScope));
                }
            }
        }

        /// <summary>
        /// This property is also hidden and edited through a combo box. The setter renames the tree
        /// node, so its label follows the chosen entity definition.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Entity Definition Name")]
        public string EntityDefName
        {
            get => Resource.EntityDefName;
            set
            {
                if (Resource.EntityDefName != value)
                {
                    Resource.EntityDefName = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityDefName));
                }
            }
        }

        [DisplayName("Is Read Only")]
        public bool IsReadOnly
        {
            get => Resource.IsReadOnly;
            set
            {
                if (Resource.IsReadOnly != value)
                {
                    Resource.IsReadOnly = value;
                    DirtyNotifyOfPropertyChange(nameof(IsReadOnly));
                }
            }
        }

        /// <summary>
        /// This property is picked through the label editor rather than through the
        /// attribute-driven listing.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get => Resource.Label;
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        
        /// <summary>
        /// FieldViewModel reaches this property from below and calls IndexOf and Move on its
        /// Children to reorder fields.
        /// </summary>
        public CollectionViewModel<FieldViewModel> Fields { get; private set; }

        public SheetViewModel(alnevan.galnelio.configuration.Sheet sheet) : base(sheet)
        {
            // IsSortedCollection is switched off here, and it is the only collection in these
            // files where that is done. Field order is changed through Move Up and Move Down in
            // FieldViewModel.
            Fields = new ResourceCollectionViewModel<FieldViewModel, alnevan.galnelio.configuration.Field>(
                "Field.png", Resource.Fields, (f) => new FieldViewModel(f))
            {
                DisplayName = "Fields",
                IsSortedCollection = false
            };


            // This entry is attached to the collection node, so Add Field appears on the Fields
            // branch.
            Fields.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Field...",
                ExecuteAction = AddField
            });


            Children.Add(Fields);
        }

        protected override void OnInitializeViewModel()
        {
            // This sets the label from the loaded resource, because the EntityDefName setter only
            // runs on later edits.
            DisplayName = EntityDefName;
            // ParentViewModel is read when the entry runs, and the parent decides through
            // CanRemoveChild whether this sheet may be removed.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Three editors are added to the General group: the label editor, and combo boxes for
            // the data source and the entity definition name. Both combo boxes include a blank
            // choice, so their value can be cleared.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, x => x.Label, new LabelEditorViewModel<IEnumerable<string>>(
                        App,
                        App,
                        () => App.LabelList,
                        () =>
                        {
                            // The callback assigns the newly added label through the Label setter,
                            // so the sheet is marked dirty as with a normal edit.
                            App.AddLabel(l => { Label = l; }, true);
                        },
                        new CultureLabelConverter()
                        ))
                    .WithEditor(this, x => x.DataSource, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.LegacyDataSourceList).IncludeEmpty())
                    .WithEditor(this, x => x.EntityDefName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty())
                    );
        }

        private void AddField()
        {
            // Adds to the Fields children a new view model wrapped around an empty Field.
            Fields.Children.Add(new FieldViewModel(new alnevan.galnelio.configuration.Field()));
        }

        #region ICloneableViewModel Members

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is ignored. A new Sheet is built from the current Resource, and
            // the fresh view model's constructor rebuilds the Fields child from it.
            return new SheetViewModel(new alnevan.galnelio.configuration.Sheet(Resource));
        }

        #endregion
    }
}
