/*
 * Presents a script resource as a tree node and, while its view is loaded, keeps Body and an
 * editor control in step in both directions. OnViewLoaded pushes Body into the editor and
 * subscribes to TextChanged. Each edit then writes back into Body with _isChanging set, so the
 * setter doesn't copy the text back. TryClose unsubscribes and drops the view. The node owns a
 * child collection of script imports and builds a context menu for snippet insertion, formatting,
 * copy and paste, which act through _scriptView. Name, Body, Debug and Timeout write through to
 * the resource and mark it dirty only when the value changes.
 */
using Caliburn.Micro;
using alnevan.galnelio.appresource;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.script;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Script.ScriptImport;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public class ScriptViewModel : InheritedViewModel<galnelio.script.Script>, ICloneableViewModel
    {
        /// <summary>
        /// Holds the loaded view only when it implements IScriptView; null before OnViewLoaded and
        /// after TryClose.
        /// </summary>
        private IScriptView _scriptView;
        /// <summary>
        /// True only inside ScriptEditor_TextChanged, so the Body setter can tell an edit typed in
        /// the editor from a change made elsewhere.
        /// </summary>
        private bool _isChanging = false;

        public override string Name
        {
            get
            {
                return Resource.Name;
            }
            set
            {
                if (Resource.Name != value)
                {
                    // Validation runs only on an actual change; a rejected name throws before the
                    // resource or DisplayName is touched.
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        [Browsable(false)]
        public string Body
        {
            get
            {
                return Resource.Body;
            }
            set
            {
                if (Resource.Body != value)
                {
                    Resource.Body = value;
                    // Pushes text into the editor only for changes that did not come from the
                    // editor itself, such as a set from code; typed edits skip this.
                    if (_scriptView != null && !_isChanging)
                    {
                        _scriptView.ScriptEditor.Text = this.Body;
                    }

                    DirtyNotifyOfPropertyChange(nameof(Body));
                }
            }
        }

        public bool Debug
        {
            get
            {
                return Resource.Debug;
            }
            set
            {
                if (Resource.Debug != value)
                {
                    Resource.Debug = value;
                    DirtyNotifyOfPropertyChange(nameof(Debug));
                }
            }
        }

        public int Timeout
        {
            get
            {
                return Resource.Timeout;
            }
            set
            {
                if (Resource.Timeout != value)
                {
                    Resource.Timeout = value;
                    DirtyNotifyOfPropertyChange(nameof(Timeout));
                }
            }
        }

        public override Uri IconSource
        {
            get
            {
                var isLocal = IsLocal;
                return ImageSourceHelper.GetResource(isLocal ? "Script.png" : "Script.png");
            }
        }

        public CollectionViewModel<ScriptImportViewModel> ScriptImports { get; private set; }

        [Browsable(false)]
        public OwnerObservableCollection<TreeItemMenuViewModel> MenuItems { get; private set; } = new OwnerObservableCollection<TreeItemMenuViewModel>();

        public ScriptViewModel(galnelio.script.Script script) : base(script)
        {
            // Built over Resource.Imports with a factory wrapping each import in a
            // ScriptImportViewModel. It is added as a child so imports appear under the script in
            // the tree.
            ScriptImports = new ResourceCollectionViewModel<ScriptImportViewModel, galnelio.script.ScriptImport>("ScriptImport.png", Resource.Imports, i => new ScriptImportViewModel(i)) { DisplayName = "Script Imports" };
            Children.Add(ScriptImports);
        }

        protected override void OnInitializeViewModel()
        {
            // "Add Import" goes on the imports collection node's own menu, not on the script
            // node's menu.
            ScriptImports.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Import", ExecuteAction = AddImport });

            TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            var functionSignaturesMenus = new TreeItemMenuViewModel() { Label = "Function Signatures" };
            // Notifications are suspended while the three submenus go in, so observers are not
            // told of each add separately.
            functionSignaturesMenus.Children.IsNotifying = false;
            functionSignaturesMenus.Children.AddRange(new TreeItemMenuViewModel[] {
                BuildDataSourceMenu(),
                BuildEntityDefMenu(),
                BuildWorkflowMenu()
            });
            functionSignaturesMenus.Children.IsNotifying = true;

            // Entries are added in display order; the null added after Format is the separator
            // slot.
            MenuItems.Add(functionSignaturesMenus);
            MenuItems.Add(new TreeItemMenuViewModel() { Label = "Format", ExecuteAction = FormatScript });

            //seperator
            MenuItems.Add(null);

            MenuItems.Add(new TreeItemMenuViewModel() { Label = "Copy", ExecuteAction = EditorCopy });
            MenuItems.Add(new TreeItemMenuViewModel() { Label = "Paste", CanExecuteAction = CanEditorPaste, ExecuteAction = EditorPaste });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddImport()
        {
            // A new import starts from an empty ScriptImport; its Ref is chosen afterwards in the
            // inspector.
            ScriptImports.Children.Add(new ScriptImportViewModel(new galnelio.script.ScriptImport()));
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // If the view is of another type, nothing is bound and the editor-based menu actions
            // have no view to act on.
            _scriptView = view as IScriptView;
            if (_scriptView == null)
            {
                return;
            }

            // Text is set before the handler is attached, so loading the body into the editor
            // doesn't echo back into Body.
            _scriptView.ScriptEditor.Text = this.Body;
            _scriptView.ScriptEditor.TextChanged += ScriptEditor_TextChanged;
        }

        public async override void TryClose(bool? dialogResult = null)
        {
            base.TryClose(dialogResult);
            // Detaching the handler here stops the editor from writing into this view model after
            // the view is released.
            _scriptView.ScriptEditor.TextChanged -= ScriptEditor_TextChanged;
            _scriptView = null;
        }

        private void ScriptEditor_TextChanged(object sender, EventArgs e)
        {
            // The flag brackets the assignment. Body is still updated and marked dirty, but the
            // setter leaves the editor text alone.
            _isChanging = true;
            Body = _scriptView.ScriptEditor.Text;
            _isChanging = false;
        }


        #region menu build
        private TreeItemMenuViewModel BuildEntityDefMenu()
        {
            var functionSignaturesMenus = new TreeItemMenuViewModel() { Label = "Entity Definition" };
            try
            {
                // If called before initialization finishes, adds are silent and the finally block
                // turns notifying back on. Once initialized, notifying stays on throughout. The
                // same pattern is used in the other two builders.
                functionSignaturesMenus.Children.IsNotifying = IsViewModelInitialized;
                // Each item wraps its snippet getter in a lambda, so the text is built only when
                // the item is executed.
                functionSignaturesMenus.Children.AddRange(new TreeItemMenuViewModel[] {
                    new TreeItemMenuViewModel() { Label = "OnBeforeSave", ExecuteAction = () => InsertScript(GetEntityOnBeforeSaveFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnBeforeSetSaved", ExecuteAction = () => InsertScript(GetEntityOnBeforeSetSavedFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnAfterSave", ExecuteAction = () => InsertScript(GetEntityOnAfterSaveFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnAfterSetSaved", ExecuteAction = () => InsertScript(GetEntityOnAfterSetSavedFunction()) }
                });
            }
            finally
            {
                // The finally restores notifying even if AddRange throws.
                if (!IsViewModelInitialized)
                {
                    functionSignaturesMenus.Children.IsNotifying = true;
                }
            }          
            return functionSignaturesMenus;
        }

        private TreeItemMenuViewModel BuildDataSourceMenu()
        {
            var functionSignaturesMenus = new TreeItemMenuViewModel() { Label = "Data Source" };
            try
            {
                functionSignaturesMenus.Children.IsNotifying = IsViewModelInitialized;
                functionSignaturesMenus.Children.AddRange(new TreeItemMenuViewModel[] {
                    new TreeItemMenuViewModel() { Label = "OnBeforeGet", ExecuteAction = () => InsertScript(GetDataSourceOnBeforeGetFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnBeforeLoadDefaults", ExecuteAction = () => InsertScript(GetDataSourceOnBeforeLoadDefaultsFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnBeforeSave", ExecuteAction = () => InsertScript(GetDataSourceOnBeforeSaveFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnAfterGet", ExecuteAction = () => InsertScript(GetDataSourceOnAfterGetFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnAfterLoadDefaults", ExecuteAction = () => InsertScript(GetDataSourceOnAfterLoadDefaultsFunction()) },
                    new TreeItemMenuViewModel() { Label = "OnAfterSave", ExecuteAction = () => InsertScript(GetDataSourceOnAfterSaveFunction()) }
                });
            }
            finally
            {
                if (!IsViewModelInitialized)
                {
                    functionSignaturesMenus.Children.IsNotifying = true;
                }
            }
            return functionSignaturesMenus;
        }

        private TreeItemMenuViewModel BuildWorkflowMenu()
        {
            var functionSignaturesMenus = new TreeItemMenuViewModel() { Label = "Workflow" };
            try
            {
                functionSignaturesMenus.Children.IsNotifying = IsViewModelInitialized;
                functionSignaturesMenus.Children.AddRange(new TreeItemMenuViewModel[] {
                    new TreeItemMenuViewModel() { Label = "OnExecute", ExecuteAction = () => InsertScript(GetWorkflowOnExecuteFunction()) }
                });
            }
            finally
            {
                if (!IsViewModelInitialized)
                {
                    functionSignaturesMenus.Children.IsNotifying = true;
                }
            }
            return functionSignaturesMenus;
        }

        private void FormatScript()
        {
            // Formats the editor's current text rather than Body, then replaces the whole editor
            // text with the formatted result.
            var source = _scriptView.ScriptEditor.Text;
            var options = new Formatter.FormatterOptions()
            {
                BraceStyle = Formatter.BraceStyle.Expand
            };

            _scriptView.ScriptEditor.Text = new Formatter.Formatter(options).Format(source);
        }

        #endregion

        #region script snippets
        private string GetWorkflowOnExecuteFunction()
        {
            // Each snippet is a signature line, an opening brace line and a closing brace with no
            // trailing newline. For example, OnExecute yields three lines ending at "}", so
            // nothing extra is left after the caret insertion.
            var sb = new StringBuilder();
            sb.AppendLine("function OnExecute(platform, executeWorkflowScriptContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetDataSourceOnBeforeLoadDefaultsFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnBeforeLoadDefaults(platform, beforeDataSourceLoadDefaultsContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetDataSourceOnAfterLoadDefaultsFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnAfterLoadDefaults(platform, afterDataSourceLoadDefaultsContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetDataSourceOnBeforeGetFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnBeforeGet(platform, beforeDataSourceGetContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetDataSourceOnAfterGetFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnAfterGet(platform, afterDataSourceGetContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetDataSourceOnBeforeSaveFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnBeforeSave(platform, beforeDataSourceSaveContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetDataSourceOnAfterSaveFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnAfterSave(platform, afterDataSourceSaveContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetEntityOnBeforeSaveFunction()
        {
            var sb = new StringBuilder();
            // Same function name as the data source OnBeforeSave snippet; only the context
            // parameter name differs. The same holds for OnAfterSave.
            sb.AppendLine("function OnBeforeSave(platform, beforeEntitySaveContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetEntityOnAfterSaveFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnAfterSave(platform, afterEntitySaveContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetEntityOnBeforeSetSavedFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnBeforeSetSaved(platform, beforeEntitySetSaveContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        private string GetEntityOnAfterSetSavedFunction()
        {
            var sb = new StringBuilder();
            sb.AppendLine("function OnAfterSetSaved(platform, afterEntitySetSaveContext)");
            sb.AppendLine("{");
            sb.Append("}");
            return sb.ToString();
        }

        #endregion

        #region editor method
        private void InsertScript(string script)
        {
            // Inserts at the caret's character offset in the editor document. ScriptView moves the
            // caret to the point of a right click, so a snippet picked after right-clicking lands
            // at that spot.
            _scriptView.ScriptEditor.TextArea.Document.Insert(_scriptView.ScriptEditor.TextArea.Caret.Offset, script);
        }

        private void EditorCopy()
        {
            _scriptView.ScriptEditor.Copy();
        }

        private bool CanEditorPaste()
        {
            // Asks the IoC-resolved clipboard service rather than the editor, so Paste is enabled
            // only when the clipboard holds text.
            var clipboardService = IoC.Get<WindowsClipboardService>();
            return clipboardService.ContainsText;
        }

        private void EditorPaste()
        {
            _scriptView.ScriptEditor.Paste();
        }

        #endregion
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is unused. The copy wraps a new Script constructed from the
            // current resource, and its constructor builds its own imports collection.
            return new ScriptViewModel(new galnelio.script.Script(Resource));
        }
    }
}
