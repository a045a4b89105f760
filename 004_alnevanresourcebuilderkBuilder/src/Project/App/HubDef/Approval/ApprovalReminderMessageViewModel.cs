/*
 * Exposes a reminder message's optional Subject and Body override texts, with each property
 * reading from and writing to the underlying resource. Both properties are hidden from the
 * automatic property listing and are added instead through label editors in
 * CreateInspectableObjectBuilder. The node's context menu defers removal to its parent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition.approval;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval
{
    public class ApprovalReminderMessageViewModel : ResourceViewModel<ReminderMessage>
    {
        [Browsable(false)]
        public override string Name
{
    get => null;
    set
    {
    }
}

        /// <summary>
        /// Browsable(false) keeps Subject out of the automatic listing, and the explicit label
        /// editor below supplies it instead.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Subject")]
        [Description("Optional tokenized text that will override the default approval reminder message subject.")]
        public string Subject
        {
            get { return Resource.Subject(); }
            set
            {
                // A value is written and marked dirty only when it changes, so selecting the same
                // text again raises no notification.
                if (Resource.Subject() != value)
                {
                    Resource.Subject(value);
                    DirtyNotifyOfPropertyChange(nameof(Subject), false);
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Body")]
        [Description("Optional tokenized text that will override the default approval reminder message body.")]
        public string Body
        {
            get { return Resource.Body(); }
            set
            {
                if (Resource.Body() != value)
                {
                    Resource.Body(value);
                    DirtyNotifyOfPropertyChange(nameof(Body), false);
                }
            }
        }

        public ApprovalReminderMessageViewModel(ReminderMessage reminderMessage)
            : base(reminderMessage)
        {
            // Context menu for ApprovalReminderMessage
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Extends the base builder's GeneralCategory group with Body and Subject editors, each
            // listing App.LabelList and converting through CultureLabelConverter. The add action
            // hands App.AddLabel a callback that assigns the new label through the property
            // setter, so the change check still applies.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, r => r.Body, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Body = l, true), new CultureLabelConverter()))
                    .WithEditor(this, r => r.Subject, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Subject = l, true), new CultureLabelConverter())));
        }
    }
}
