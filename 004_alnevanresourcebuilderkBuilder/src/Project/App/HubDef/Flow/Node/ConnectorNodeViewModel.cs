/*
 * View model for one link in a Telerik diagram, holding the node the link starts at and the node
 * it ends at. The diagram reads and writes the two ends through the explicit ILink members.
 * ILink.Source maps onto ConnectedSource and ILink.Target onto Target. The public Source property
 * is a separate reference that those members never touch. Flow position data for a resource is
 * read through a Position wrapper over its Flow_Properties collection.
 */
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.property;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;


namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node
{
    public class ConnectorNodeViewModel : ViewModel, Flow.Node.Properties.IFlowProperties, Telerik.Windows.Diagrams.Core.ILink
    { 
        private int _zIndex = default;
        private bool _isConnectionSelected;

        public IViewModel Source { get; set; }

        public IViewModel ConnectedSource { get; private set; }

        public IViewModel Target { get; private set; }

        public virtual IEnumerable<ViewModel> Properties
        {
            get
            {
                var selected = IsSelected;
                yield break;
            }
        }
        public override string DisplayName { get => ""; set
            {

            }
        }

        [Browsable(true)]
        public override string Name { get => "Connector"; set { } }

        public override Uri IconSource => ImageSourceHelper.GetResource("Node.png");

        /// <summary>
        /// A changed value is reported through DirtyNotifyOfPropertyChange with true, while
        /// IsConnectionSelected uses plain NotifyOfPropertyChange. Assigning the current value
        /// raises nothing.
        /// </summary>
        public int ZIndex 
        { 
            get => _zIndex; 
            set 
            {
                if (_zIndex != value)
                {
                    _zIndex = value;
                    DirtyNotifyOfPropertyChange(nameof(ZIndex), true);
                }
            }
        }
        public bool IsConnectionSelected
        {
            get => _isConnectionSelected; set 
            {
                if (_isConnectionSelected != value)
                {
                    _isConnectionSelected = value;
                    NotifyOfPropertyChange(nameof(IsConnectionSelected));
                }
            }
        }
        
        /// <summary>
        /// The diagram's source end reads and writes ConnectedSource, not the public Source
        /// property. A value that is not an IViewModel is stored as null.
        /// </summary>
        object Telerik.Windows.Diagrams.Core.ILink.Source 
        { 
            get => ConnectedSource;
            set 
            {
                ConnectedSource = value as IViewModel;
                NotifyOfPropertyChange(nameof(Source));
            }
        }
        /// <summary>
        /// The incoming value is cast with as to StepViewModel, so any other type, including other
        /// IViewModel types, sets Target to null.
        /// </summary>
        object Telerik.Windows.Diagrams.Core.ILink.Target
        {
            get => Target; 
            set
            {
                Target = value as Project.App.HubDef.Step.StepViewModel;
                NotifyOfPropertyChange(nameof(Target));
            }
        }

        /// <summary>
        /// The constructor assigns Target directly, so unlike the ILink setter it can hold an
        /// IViewModel that is not a StepViewModel.
        /// </summary>
        public ConnectorNodeViewModel(ViewModel connectedSource, IViewModel source, IViewModel target)
        {
            ConnectedSource = connectedSource;
            Source = source;
            Target = target;
        }
        protected override void OnInitializedViewModel()
        {
            OnNodeChanged();
            base.OnInitializedViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        private void OnNodeChanged()
        {
        }

        /// <summary>
        /// Returns a Position over the resource's Flow_Properties collection, creating and
        /// attaching an empty one on first use, so the call can change the resource. The cast
        /// throws InvalidCastException when the resource is not a Propertied.
        /// </summary>
        private Position GetPosition(IResourceViewModel resourceViewModel)
        {
            var propertied = (Propertied)resourceViewModel.Resource;
            var propertyCollection = propertied.Properties.FirstOrDefault(p => p.PropertyName == "Flow_Properties");
            if (propertyCollection is null)
            {
                propertyCollection = new PropertyCollection("Flow_Properties");
                propertied.Properties.Add(propertyCollection);
            }
            return new(propertyCollection);
        }

        private void Input_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "X")
            {
                var input = (InputConnectorViewModel)sender;
            }
            else if (e.PropertyName == "Y")
            {
                var input = (InputConnectorViewModel)sender;
            }
        }

        /// <summary>
        /// A null or non-connector obj gives false; otherwise ConnectedSource, Source and Target
        /// must each compare equal with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ConnectorNodeViewModel;
            return other != null
                && other.ConnectedSource == ConnectedSource
                && other.Source == Source
                && other.Target == Target;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}    
