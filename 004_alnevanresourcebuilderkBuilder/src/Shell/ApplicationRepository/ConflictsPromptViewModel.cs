/*
 * Shows a list of resource conflicts, each carrying a caller-supplied handler that performs the
 * chosen resolution. AddConflict creates the rows, and the first row added is selected; selecting
 * a row clears every other row. Running an action disables the prompt, calls the handler, removes
 * the row when the handler reports success, and re-enables the prompt. The prompt closes itself
 * once no rows remain. While disabled, CanClose refuses to close, and OK closes with a true
 * result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    [Export(typeof(ConflictsPromptViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConflictsPromptViewModel : PromptViewModel
    {
        /// <summary>
        /// Tells the handler which resolution the user picked.
        /// </summary>
        public enum MergeType
        {
            Merge,
            TakeSource,
            TakeTarget,
        }

        /// <summary>
        /// One conflict row. It keeps its parent so it can change the parent's list, its enabled
        /// state and its selection.
        /// </summary>
        public sealed class Conflict : PropertyChangedBase
        {
            private ConflictsPromptViewModel _parent;
            private bool _isSelected;
            private Func<MergeType, Task<bool>> _handleMerge;

            /// <summary>
            /// The info strings get a "Revision: " prefix. With the text AddConflict builds, a
            /// source revision of 12 in group Dev gives "Revision: 12 - Dev (Source)".
            /// </summary>
            public Conflict(ConflictsPromptViewModel parent, string name, string sourceRevision, string targetRevision, Func<MergeType, Task<bool>> handleMerge)
            {
                _parent = parent;

                Name = name;
                SourceInfo = "Revision: " + sourceRevision;
                TargetInfo = "Revision: " + targetRevision;

                _handleMerge = handleMerge;
            }

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    if (_isSelected != value)
                    {
                        _isSelected = value;
                        NotifyOfPropertyChange("IsSelected");

                        // Makes the selection exclusive. The rows being cleared re-enter this
                        // setter with false, which skips this loop.
                        if (value)
                        {
                            _parent.Conflicts.Apply(c =>
                            {
                                if (c != this)
                                {
                                    c.IsSelected = false;
                                }
                            });
                        }

                        // IsOKEnabled is constant, so this only prompts the bindings to re-read
                        // it.
                        _parent.NotifyOfPropertyChange("IsOKEnabled");
                    }
                }
            }
            public string Name { get; private set; }
            public string SourceInfo { get; private set; }
            public string TargetInfo { get; private set; }

            private async Task RunMerge(MergeType type)
            {
                // While the prompt is disabled, CanClose vetoes closing, so the prompt can't be
                // closed during a merge.
                _parent.IsEnabled = false;
                try
                {
                    // The handler's boolean result decides whether the conflict counts as resolved
                    // and leaves the list.
                    bool success = await _handleMerge?.Invoke(type);
                    if (success)
                    {
                        _parent.Conflicts.Remove(this);
                    }
                }
                finally
                {
                    // Re-enabling happens even if the handler throws. It must come before
                    // TryClose, because CanClose refuses to close while IsEnabled is false.
                    _parent.IsEnabled = true;
                    if (_parent.Conflicts.Count == 0)
                    {
                        _parent.TryClose();
                    }
                }
            }
            /// <summary>
            /// Each action forwards its MergeType through RunMerge.
            /// </summary>
            public async void Merge()
            {
                await RunMerge(MergeType.Merge);
            }
            /// <summary>
            /// The take-side actions are awaited like Merge, so the row is removed on success and
            /// the prompt is disabled while they run.
            /// </summary>
            public async void TakeSource()
            {
                await RunMerge(MergeType.TakeSource);
            }
            public async void TakeTarget()
            {
                await RunMerge(MergeType.TakeTarget);
            }
        }

        bool _isEnabled = true;
        /// <summary>
        /// Holds the rows shown by the prompt; rows remove themselves from it when they are
        /// resolved.
        /// </summary>
        OwnerObservableCollection<Conflict> _conflicts = new OwnerObservableCollection<Conflict>();
        string _appName;
        string _devGroup;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange("IsEnabled");
                }
            }
        }
        public OwnerObservableCollection<Conflict> Conflicts
        {
            get { return _conflicts; }
        }
        public string AppName
        {
            get { return _appName; }
            set
            {
                if (_appName != value)
                {
                    _appName = value;
                    NotifyOfPropertyChange("AppName");
                }
            }
        }
        public string DevGroup
        {
            get { return _devGroup; }
            set
            {
                if (_devGroup != value)
                {
                    _devGroup = value;
                    NotifyOfPropertyChange("DevGroup");
                }
            }
        }
        /// <summary>
        /// Always true, so the close button is never disabled by the selection.
        /// </summary>
        public bool IsOKEnabled
        {
            get { return true; }
        }

        public ConflictsPromptViewModel()
        {
        }

        /// <summary>
        /// Turns the generic prompt into a close-only list: no cancel button, no input box, and an
        /// OK button labelled Close.
        /// </summary>
        protected override void OnInitialize()
        {
            IsCancelVisible = false;
            OKButtonText = "Close";
            IsInputVisible = false;

            base.OnInitialize();
        }

        /// <summary>
        /// Builds the info texts from the revision and group of each side. The first conflict added
        /// is selected; it is not in the list yet, so the clearing loop runs over an empty
        /// collection.
        /// </summary>
        public void AddConflict(string name, string devGroup, long sourceRevision, string targetDevGroup, long targetRevision, Func<MergeType, Task<bool>> handler)
        {
            var conflict = new Conflict(this, name, $"{sourceRevision} - {devGroup} (Source)", $"{targetRevision} - {targetDevGroup} (Target)", handler);
            if (Conflicts.Count == 0)
            {
                conflict.IsSelected = true;
            }
            Conflicts.Add(conflict);
        }

        /// <summary>
        /// Refuses any close request while a merge action is running, and otherwise defers to the
        /// base prompt.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (!IsEnabled)
            {
                callback.Invoke(false);
                return;
            }

            base.CanClose(callback);
        }

        /// <summary>
        /// Closes with a true result.
        /// </summary>
        public override void OK()
        {
            TryClose(true);
        }
    }
}
