/*
 * Edits one method redirect, a pair of From and To strings, shown in the tree under its From value
 * with a Remove menu entry.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.script;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings.MethodRedirect
{
    public class MethodRedirectViewModel : ResourceViewModel<alnevan.galnelio.script.MethodRedirect>
    {
        /// <summary>
        /// Name plays no part here: it reads null and ignores assignments, and the tree label comes
        /// from From instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Name { get => null; set { } }

        public override Uri IconSource => ImageSourceHelper.GetResource("MethodRedirect.png");

        public override bool CanOpen => false;

        public string From
        {
            get => Resource.From;
            set
            {
                // Only From drives DisplayName, so the label follows each real change to it;
                // changing To never alters the label.
                if (Resource.From != value)
                {
                    Resource.From = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("From");
                }
            }
        }

        public string To
        {
            get => Resource.To;
            set
            {
                if (Resource.To != value)
                {
                    Resource.To = value;
                    DirtyNotifyOfPropertyChange("To");
                }
            }
        }

        public MethodRedirectViewModel(alnevan.galnelio.script.MethodRedirect methodRedirect) : base(methodRedirect)
        { }

        protected override void OnInitializeViewModel()
        {
            // The constructor does not set DisplayName, so this step gives a redirect loaded from
            // an existing resource its From value as the label.
            DisplayName = From;

            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }
    }
}
