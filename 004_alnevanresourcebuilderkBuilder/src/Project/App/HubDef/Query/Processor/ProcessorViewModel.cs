/*
 * Base view model for query processors in the tree. It shows the name with a type suffix, checks a
 * new name before writing it to the processor, and adds a Remove entry that defers to the parent.
 * A static factory builds view models through ResourceRegistry.
 */
using System;
using Gemini.Framework;
using alnevan.galnelio.hub.query.processor;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using processor = alnevan.galnelio.hub.query.processor;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Query.Processor
{
	public abstract class ProcessorViewModel : ResourceViewModel<processor.Processor> {
		public override string DisplayName {
            // The setter stores the plain value in base, and each read appends the type suffix
            // again, so reading right after a set returns more than was assigned.
            get => base.DisplayName + " (" + Resource.GetType().Name.TrimEnd( "Processor" ) + ")";
            set => base.DisplayName = value;
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Processor.png");
       
		public override bool CanOpen => false;

        public override string Name {
            get => Resource.Name();
            set {
                if ( Resource.Name() != value ) {
                    // Validation runs before any write, so a rejected name leaves both the
                    // processor and DisplayName unchanged.
                    if ( !ApplicationService.IsValidName( value ) ) throw new Exception( "Invalid Name" );
                    Resource.Name( value );
                    DisplayName = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public ProcessorViewModel(processor.Processor processor) : base( processor ) {
            // ParentViewModel is read when the menu item is queried or run, not at construction.
            TreeMenuItems.Add(new TreeItemMenuViewModel {
	            Name = "Remove",
	            Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
		}

		public static IResourceViewModel<processor.Processor> OnNewProcessor(processor.Processor processor) {
			return ResourceRegistry<IResourceViewModel<processor.Processor>, processor.Processor>.Create( processor );
		}
    }
}
