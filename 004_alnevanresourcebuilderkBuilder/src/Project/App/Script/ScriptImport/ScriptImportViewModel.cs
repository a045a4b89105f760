/*
 * Wraps a script import resource as a tree node whose one editable value, Ref, is picked in the
 * inspector from a combo box of script names. The choices come from the nearest
 * WorkflowResourcesViewModel ancestor when there is one, otherwise from the app-wide list. Setting
 * Ref also updates DisplayName and marks the node dirty. Name is hidden and ignores writes, so the
 * tree label follows the reference instead.
 */
using Gemini.Framework;
using Gemini.Modules.Inspector;
using alnevan.galnelio.script;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script.ScriptImport
{
    public class ScriptImportViewModel : ResourceViewModel<galnelio.script.ScriptImport>, ICloneableViewModel
    {
        [Browsable(false)]
        public override string Name
        {
            get
            {
                // Always null, and the setter discards values; the visible label comes from
                // DisplayName, which tracks Ref.
                return null;
            }
            set
            {
            }
        }

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("ScriptImport.png");
            }
        }

        public override bool CanOpen
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        public string Ref
        {
            get
            {
                return Resource.Ref;
            }
            set
            {
                // Equal values return early, so reselecting the same script neither renames the
                // node nor marks the resource dirty.
                if (Resource.Ref != value)
                {
                    Resource.Ref = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Ref));
                }
            }
        }

        public IEnumerable<string> ScriptList
        {
            get
            {
                // Evaluated on every read, so the combo offers the enclosing workflow's scripts
                // when inside one, and App.ScriptList otherwise.
                var workflowResources = this.GetAncestorViewModel<WorkflowResourcesViewModel>();
                if (workflowResources != null)
                {
                    return workflowResources.ScriptList;
                }

                return this.App.ScriptList;
            }
        }

        public ScriptImportViewModel(galnelio.script.ScriptImport scriptImport) : base(scriptImport)
        {
        }

        protected override void OnInitializeViewModel()
        {
            // The Ref setter only updates DisplayName on a change, so the initial label has to be
            // seeded here.
            DisplayName = Ref;

            // Both the enabled check and the removal are delegated to the parent node.
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });
            base.OnInitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.Ref, new Inspectors.ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => this.ScriptList))
                );
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is not used; the copy wraps a new ScriptImport constructed from
            // the current one.
            return new ScriptImportViewModel(new galnelio.script.ScriptImport(Resource));
        }
    }
}
