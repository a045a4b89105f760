/*
 * View model for a composite approval document. Like the base, it has no name, and its optional
 * condition is handled entirely by ApprovalDocumentViewModel. It adds only a typed Resource and
 * cloning.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.approval;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval.Document
{
    public class CompositeApprovalDocumentViewModel : ApprovalDocumentViewModel, ICloneableViewModel
    {
        #region Properties

        /// <summary>
        /// Narrows the base resource to CompositeApprovalDocument for typed access.
        /// </summary>
        new public CompositeApprovalDocument Resource => (CompositeApprovalDocument)base.Resource;

        [Browsable(false)]
        public override string Name
        {
            get => null;
            set
            {
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("ApprovalDocument.png");

        #endregion Properties

        #region Constructors

        public CompositeApprovalDocumentViewModel(CompositeApprovalDocument compositeApprovalDocument) :
            base(compositeApprovalDocument)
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
        /// Cloned properties go to a new instance, whose base constructor rebuilds the condition
        /// child from them.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new CompositeApprovalDocumentViewModel(new CompositeApprovalDocument(Resource.Properties.Clone()));
        }

        #endregion Methods
    }
}
