/*
 * Edits a data query step of an activity flow: the step's own name and the name of the query it
 * points at. The query is chosen in the inspector from the enclosing hub definition's query list,
 * and cloning copies the step's resource properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition.activity.flow;
using alnevan.galnelio.hub.definition.approval;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity.Flow
{
    public class DataQueryItemViewModel : ItemViewModel, ICloneableViewModel
    {
        #region Properties

        /// <summary>
        /// Narrows the base resource to DataQueryItem; the cast assumes the view model was built
        /// with one.
        /// </summary>
        new public DataQueryItem Resource => (DataQueryItem)base.Resource;

        /// <summary>
        /// The name is checked with IsValidName and throws on failure before the resource changes;
        /// DisplayName is kept in step for the tree.
        /// </summary>
        [Browsable(true)]
        public override string Name
        {
            get => Resource.Name();
            set
            {
                if (Resource.Name() != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }
                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Item.png");

        /// <summary>
        /// Reads and writes the Name of the item's Query object, not the item's own name; it is
        /// hidden from the default grid and edited only through the combo box below.
        /// </summary>
        [Browsable(false)]
        public string Query
        {
            get => Resource.Query().Name();
            set
            {
                if (Resource.Query().Name() != value)
                {
                    Resource.Query().Name(value);
                    DirtyNotifyOfPropertyChange(nameof(Query));
                }
            }
        }

        #endregion Properties

        #region Constructors

        public DataQueryItemViewModel(DataQueryItem dataQueryItem) : base(dataQueryItem)
        {
        }

        #endregion Constructors

        #region Methods

        protected override void OnInitializedViewModel()
        {
            base.OnInitializedViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// The HubDefViewModel ancestor is looked up when the inspector is built, and its QueryList
        /// is read through a lambda so the combo box sees the current list.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var hubDef = GetAncestorViewModel<HubDefViewModel>();
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.Query, new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDef, () => hubDef.QueryList))
                );
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new DataQueryItemViewModel(new DataQueryItem(Resource.Properties.Clone()));
        }

        #endregion Methods
    }
}
