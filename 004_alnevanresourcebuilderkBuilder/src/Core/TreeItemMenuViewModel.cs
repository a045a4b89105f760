/*
 * View model for one tree context-menu entry, with label, description, enabled state, separator
 * and multiple flags, and a nested child menu. Behaviour comes from two delegates: CanExecute
 * evaluates CanExecuteAction, and Execute runs ExecuteAction. When AllowTreeExpansion is false,
 * Execute wraps the action in an ApplicationService.AppChanging scope and disposes it afterwards.
 * After every execution, and after every IsEnabled assignment, it raises a change for CanExecute
 * so bound commands re-query it.
 */
using System;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Services;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public class TreeItemMenuViewModel : PropertyChangedBase
    {
        private string _name;
        private string _label;
        private string _description;
        private bool _isEnabled = true;

        public bool AllowTreeExpansion { get; set; } = true;

        /// <summary>
        /// Name and Label notify on every assignment, even an unchanged one, unlike Description.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                NotifyOfPropertyChange("Name");
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
                NotifyOfPropertyChange("Label");
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    NotifyOfPropertyChange("Description");
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                NotifyOfPropertyChange("IsEnabled");
                // CanExecute itself reads only CanExecuteAction, so this just prompts bindings to
                // re-evaluate it.
                RequeryCanExecute();
            }
        }

        public bool IgnoreIsEnabled { get; set; }

        public bool IsMultiple { get; set; }

        public bool IsSeparator { get; set; }

        public OwnerObservableCollection<TreeItemMenuViewModel> Children { get; private set; } = new OwnerObservableCollection<TreeItemMenuViewModel>();

        public Action ExecuteAction { get; set; }

        public Func<bool> CanExecuteAction { get; set; }

        public bool CanExecute
        {
            // With no CanExecuteAction the item is always executable.
            get { return CanExecuteAction?.Invoke() ?? true; }
        }

        public void RequeryCanExecute()
        {
            NotifyOfPropertyChange("CanExecute");
        }

        /// <summary>
        /// Does nothing when ExecuteAction is null.
        /// </summary>
        public void Execute()
        {
            if (ExecuteAction != null)
            {
                ApplicationService.AppChanging appChanging = null;
                if (!AllowTreeExpansion)
                {
                    // Some menu actions must not expand the tree. We hold an AppChanging object
                    // temporarily and dispose it after the ExecuteAction's called.
                    appChanging = new ApplicationService.AppChanging();
                }

                try
                {
                    ExecuteAction();
                }
                finally
                {
                    if (!AllowTreeExpansion)
                    {
                        appChanging.Dispose();
                    }

                    RequeryCanExecute();
                }
            }
        }
    }
}
