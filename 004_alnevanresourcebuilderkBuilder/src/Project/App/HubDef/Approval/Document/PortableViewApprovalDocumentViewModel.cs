/*
 * View model for an approval document that refers to a portable view by name. Unlike the base
 * document it stores a Name on the resource. That name is chosen in the inspector from the
 * enclosing hub definition's PortableViewList. The condition child and menu commands come from
 * ApprovalDocumentViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition.approval;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval.Document
{
    public class PortableViewApprovalDocumentViewModel : ApprovalDocumentViewModel, ICloneableViewModel
    {
        #region Properties

        new public PortableViewApprovalDocument Resource => (PortableViewApprovalDocument)base.Resource;

        /// <summary>
        /// Unlike activity and item names, this value is not checked with IsValidName; it is
        /// written straight to the resource and marked dirty. It is hidden from the default grid
        /// because the combo box editor below handles it.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get => Resource.Name();
            set
            {
                if (Resource.Name() != value)
                {
                    Resource.Name(value);
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("ApprovalDocument.png");

        #endregion Properties

        #region Constructors

        public PortableViewApprovalDocumentViewModel(PortableViewApprovalDocument portableViewApprovalDocument) :
            base(portableViewApprovalDocument)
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
        /// The HubDefViewModel ancestor is resolved when the inspector is built, and
        /// PortableViewList is read through a lambda so the choices reflect the current list.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var hubDef = GetAncestorViewModel<HubDefViewModel>();
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.Name, new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubDef, () => hubDef.PortableViewList))
                );
        }

        /// <summary>
        /// The copy takes cloned resource properties, so the name and any condition carry over; the
        /// parent argument is ignored.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new PortableViewApprovalDocumentViewModel(new PortableViewApprovalDocument(Resource.Properties.Clone()));
        }

        #endregion Methods
    }
}
