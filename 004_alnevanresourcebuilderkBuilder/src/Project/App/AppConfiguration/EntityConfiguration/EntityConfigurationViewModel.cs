/*
 * Presents an EntityConfiguration as a tree node whose one child is a collection node over its
 * attribute configurations. The constructor builds that collection from Resource.AttributeConfigs
 * and wraps each item in an EntityAttributeConfigurationViewModel. It also gives the collection an
 * Add menu entry. EntityDefName is written through to the wrapped Resource and is chosen in the
 * inspector from the application's entity definition list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using EntityAttributeConfigurationViewModel = alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.EntityConfiguration.EntityAttributeConfiguration.EntityAttributeConfigurationViewModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.EntityConfiguration
{
    public class EntityConfigurationViewModel : ResourceViewModel<alnevan.galnelio.configuration.EntityConfiguration>
    {

        /// <summary>
        /// The label is fixed: the getter always returns the same text, and assignments are
        /// ignored.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public override string Name
        {
            get => "Entity Configuration";
            set
            {
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("EntityConfiguration.png");

        public override bool CanOpen => false;

        /// <summary>
        /// This property is hidden from the attribute-driven listing and edited through the combo
        /// box in CreateInspectableObjectBuilder. The setter marks the node dirty only when the
        /// value really changes.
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
                    DirtyNotifyOfPropertyChange(nameof(EntityDefName));
                }
            }
        }

        
        public CollectionViewModel<EntityAttributeConfigurationViewModel> AttributeConfigurations { get; private set; }

        public EntityConfigurationViewModel(alnevan.galnelio.configuration.EntityConfiguration entityConfiguration) : base(entityConfiguration)
        {
            // The factory lambda turns each existing attribute configuration into its view model,
            // and the first argument names an image resource for the collection.
            AttributeConfigurations = new ResourceCollectionViewModel<EntityAttributeConfigurationViewModel, alnevan.galnelio.configuration.EntityAttributeConfiguration> (
                    "EntityAttributeConfiguration.png", Resource.AttributeConfigs, (d) => new EntityAttributeConfigurationViewModel(d))
            {
                DisplayName = "Attribute Configurations" 
            };


            // This entry is attached to the collection node rather than to this node, so the Add
            // entry appears on the Attribute Configurations branch.
            AttributeConfigurations.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Attribute Configuration...",
                ExecuteAction = AddAttributeConfiguration
            });


            // Registers the collection as this node's child in the tree.
            Children.Add(AttributeConfigurations);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Unlike the sheet's editor for the same property, this one has no empty entry, so the
            // list offers only names from App.EntityDefList.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, x => x.EntityDefName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList))
                );
        }

        /// <summary>
        /// Each call adds to the collection's children a new view model wrapped around a freshly
        /// created, empty EntityAttributeConfiguration.
        /// </summary>
        private void AddAttributeConfiguration()
        {
            AttributeConfigurations.Children.Add(new EntityAttributeConfigurationViewModel(new alnevan.galnelio.configuration.EntityAttributeConfiguration()));
        }
    }
}
