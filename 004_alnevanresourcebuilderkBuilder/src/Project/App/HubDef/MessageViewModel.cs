/*
 * Presents a Message resource as a tree node with a property inspector, so it can be edited. Each
 * getter reads straight from the resource. Each setter writes only when the value differs, then
 * marks the node dirty and raises the change. The attachment settings live on an optional
 * MessageAttach, which is created on the first write. The constructor adds an Actions child
 * collection and a Remove menu item. The inspector builder ties its editors to the enclosing step
 * and hub definition nodes.
 */
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Shell;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    [LocalizedDisplayName(typeof(MessageViewModel))]
    public class MessageViewModel : ResourceViewModel<Message>
    {
        /// <summary>
        /// Returns base.Resource typed as Message, so the properties below can call the Message
        /// accessors directly.
        /// </summary>
        public new Message Resource
        {
            get { return base.Resource; }
        }

        [LocalizedDisplayName(typeof(MessageViewModel), "Name")]
        [LocalizedDescription(typeof(MessageViewModel), "Name")]
        public override string Name
        {
            get { return Resource.Name(); }
            // Setting the same name again does nothing, so it neither validates nor marks the node
            // dirty. A rejected name throws before the resource changes. An accepted name also
            // updates DisplayName, so the tree label follows the name.
            set
            {
                if (Resource.Name() != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");
                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Message.png"); }
        }

        [LocalizedDisplayName(typeof(MessageViewModel), "BindingSourceDef")]
        [LocalizedDescription(typeof(MessageViewModel), "BindingSourceDef")]
        [Browsable(false)]
        public string BindingSourceDef
        {
            get { return Resource.BindingSource(); }
            set
            {
                if (Resource.BindingSource() != value)
                {
                    Resource.BindingSource(value);
                    DirtyNotifyOfPropertyChange(nameof(BindingSourceDef));
                }
            }
        }

        [LocalizedDisplayName(typeof(MessageViewModel), "Subject")]
        [LocalizedDescription(typeof(MessageViewModel), "Subject")]
        [Browsable(false)]
        public string Subject
        {
            get { return Resource.Subject(); }
            set
            {
                if (Resource.Subject() != value)
                {
                    Resource.Subject(value);
                    DirtyNotifyOfPropertyChange(nameof(Subject));
                }
            }
        }

        [LocalizedDisplayName(typeof(MessageViewModel), "Body")]
        [LocalizedDescription(typeof(MessageViewModel), "Body")]
        [Browsable(false)]
        public string Body
        {
            get { return Resource.Body(); }
            set
            {
                if (Resource.Body() != value)
                {
                    Resource.Body(value);
                    DirtyNotifyOfPropertyChange(nameof(Body));
                }
            }
        }

        [LocalizedDisplayName(typeof(MessageViewModel), "IncludeReferences")]
        [LocalizedDescription(typeof(MessageViewModel), "IncludeReferences")]
        public bool? IncludeReferences
        {
            // Yields null while the message has no attachment, so the inspector can tell "not set"
            // apart from false.
            get { return Resource.Attach()?.References(); }
            set
            {
                // With no attachment, assigning null compares null to null and is skipped, so no
                // empty MessageAttach is created just to hold null.
                if (Resource.Attach()?.References() != value)
                {
                    // Attach() can still be null here. InitAttach must run before the dereference
                    // on the next line.
                    InitAttach();
                    Resource.Attach().References(value);
                    DirtyNotifyOfPropertyChange(nameof(IncludeReferences));
                }
            }
        }

        [LocalizedDisplayName(typeof(MessageViewModel), "ReferencesFrom")]
        [LocalizedDescription(typeof(MessageViewModel), "ReferencesFrom")]
        public EntityDataScope ReferencesFrom
        {
            // Read-only. With no attachment it falls back to the EntityDataScope value 0.
            get { return Resource.Attach()?.ReferencesFrom() ?? 0; }
        }

        [LocalizedDisplayName(typeof(MessageViewModel), "IncludePortableViews")]
        [LocalizedDescription(typeof(MessageViewModel), "IncludePortableViews")]
        public bool? IncludePortableViews
        {
            get { return Resource.Attach()?.PortableViews(); }
            set
            {
                // Uses the same lazy-attach pattern as IncludeReferences: when no attachment
                // exists, a null assignment is a no-op and any other value creates one.
                if (Resource.Attach()?.PortableViews() != value)
                {
                    InitAttach();
                    Resource.Attach().PortableViews(value);
                    DirtyNotifyOfPropertyChange(nameof(IncludePortableViews));
                }
            }
        }

        [DisplayName("Portable Views From")]
        public EntityDataScope PortableViewsFrom
        {
            // Read-only, and 0 when no attachment exists, the same as ReferencesFrom.
            get { return Resource.Attach()?.PortableViewsFrom() ?? 0; }
        }

        [DisplayName("Portable Views From Path")]
        [Browsable(false)]
        public string PortableViewsFromPath
        {
            get { return Resource.Attach()?.PortableViewsFromPath(); }
            set
            {
                // Hidden from the default property grid. It is edited through the path editor
                // added in CreateInspectableObjectBuilder.
                if (Resource.Attach()?.PortableViewsFromPath() != value)
                {
                    InitAttach();
                    Resource.Attach().PortableViewsFromPath(value);
                    DirtyNotifyOfPropertyChange(nameof(PortableViewsFromPath));
                }
            }
        }

        public CollectionViewModel<IResourceViewModel<MessageAction>> Actions { get; private set; }

        public MessageViewModel(Message message)
            : base(message)
        {
            // The collection is built over the message's own action list, and each MessageAction
            // is wrapped in a DynamicViewModel for display.
            Actions = new ResourceCollectionViewModel<IResourceViewModel<MessageAction>, MessageAction>("MessageAction.png",
                Resource.Actions(), a => new DynamicViewModel<MessageAction>(a)) { DisplayName = "Actions" };
            Actions.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Action...", ExecuteAction = AddAction });
            Children.Add(Actions);

            // The parent decides whether removal is allowed through CanRemoveChild. Removal works
            // by taking this node out of the parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
        }

        protected override void OnInitializedViewModel()
        {
            base.OnInitializedViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The BindingSourceDef combo reads its choices from the enclosing step and is only
            // shown when a step ancestor was found.
            var step = GetAncestorViewModel<StepViewModel>();
            var hubDef = GetAncestorViewModel<HubDefViewModel>();
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, p => p.BindingSourceDef,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(step, () => step.BindingSourceDefList).IncludeEmpty()
                            .WithVisibilityConditional(() => step != null))
                    .WithEditor(this, p => p.Body, new LabelEditorViewModel<IEnumerable<string>>(
                        App, App, () => App.LabelList, 
                        () => App.AddLabel(l => Body = l, true), new CultureLabelConverter()))
                    .WithEditor(this, p => p.Subject, new LabelEditorViewModel<IEnumerable<string>>(
                        App, App, () => App.LabelList, 
                        () => App.AddLabel(l => Subject = l, true), new CultureLabelConverter()))
                    .WithEditor(this, p => p.PortableViewsFromPath, 
                        new PathEditorViewModel(App, hubDef.GetEntityDefs(this, false, true, true, true))));
        }

        private void AddAction()
        {
            // The input dialog checks each name against the same IsValidName rule that the Name
            // setter enforces.
            string result = Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.", n => Shell.ApplicationService.IsValidName(n));
            // A null or empty result adds nothing.
            if(!string.IsNullOrEmpty(result))
                Actions.Children.Add(new DynamicViewModel<MessageAction>(new MessageAction().Name(result)));
        }

        private void InitAttach()
        {
            // An existing attachment is kept, so earlier settings on it survive later writes.
            if (Resource.Attach() == null)
                Resource.Attach(new MessageAttach());
        }
    }
}
