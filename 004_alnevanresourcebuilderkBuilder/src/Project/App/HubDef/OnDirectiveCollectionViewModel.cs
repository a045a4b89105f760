/*
 * Extends the resource collection node over an OnDirectiveCollection so that its ExtensionMode
 * value can be edited. The constructor passes every argument to the base collection and keeps its
 * own reference to the collection object. The ExtensionMode setter writes and marks the node dirty
 * only when the value changes.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    public class OnDirectiveCollectionViewModel : ResourceCollectionViewModel<OnDirectiveViewModel, OnDirective>
    {
        /// <summary>
        /// ExtensionMode reads and writes through this reference. It is assigned in the
        /// constructor, before the property can be used.
        /// </summary>
        private OnDirectiveCollection Resource { get; set; }

        public string ExtensionMode
        {
            get { return Resource.ExtensionMode(); }
            set
            {
                if(Resource.ExtensionMode() != value)
                {
                    Resource.ExtensionMode(value);
                    DirtyNotifyOfPropertyChange(nameof(ExtensionMode));
                }
            }
        }

        public OnDirectiveCollectionViewModel(string iconSource, OnDirectiveCollection onDirectives, 
            Func<OnDirective, OnDirectiveViewModel> initialization, Func<Type, bool> canPasteType = null, 
            Action<ICloneableViewModel> pasteOverride = null, Action<OnDirective, int> addResource = null, Action<OnDirective> removeResource = null)
            : base(iconSource, onDirectives, initialization, canPasteType, pasteOverride, addResource, removeResource)
        {
            Resource = onDirectives;
        }
    }
}
