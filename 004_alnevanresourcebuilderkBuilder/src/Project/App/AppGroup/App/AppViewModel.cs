/*
 * Wraps a single app reference as a tree node whose caption follows its Ref text. Its Label is
 * edited in the inspector through a label picker. Setters write straight into the wrapped AppRef
 * and report a change only when the value differs.
 */
using System.Collections.Generic;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppGroup.App
{
    public class AppViewModel : ResourceViewModel<galnelio.app.AppRef>
    {
        [System.ComponentModel.Browsable(false)]
        public override string Name
        {
            // An app reference stores no name. The getter yields null and the setter discards what
            // it is given, so the caption comes from Ref instead.
            get => null;
            set { }
        }

        public string Ref
        {
            get { return Resource.Ref; }
            set
            {
                if (Resource.Ref != value)
                {
                    // The caption tracks Ref, so editing the reference retitles the node at once.
                    // Assigning the same value skips both the write and the change call.
                    Resource.Ref = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Ref));
                }
            }
        }

        public override System.Uri IconSource => ImageSourceHelper.GetResource("App.png");

        public override bool CanOpen => false;

        /// <summary>
        /// This is hidden from attribute-driven property listing because the label editor added in
        /// CreateInspectableObjectBuilder edits it instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        public AppViewModel(galnelio.app.AppRef app) : base(app)
        {
        }

        protected override void OnInitializeViewModel()
        {
            this.DisplayName = Ref;
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this),
            });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The add-label callback assigns the chosen label through Label, so it passes the same
            // equality check as a direct edit.
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g =>
            g.WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new Converters.CultureLabelConverter())));
        }
    }
}
