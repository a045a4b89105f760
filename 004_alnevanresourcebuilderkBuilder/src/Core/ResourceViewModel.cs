/*
 * Provides the non-generic base for resource tree items, which holds the wrapped resource as an
 * object and finds the owning AppViewModel. It also defines the serializable record that Copy puts
 * on the clipboard and Paste reads back.
 */
using alnevan.resourcebuilder.kBuilder.Project.App;

using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Core
{    
    
    /// <summary>
    /// Abstract ResourceViewModel that is not generic.
    /// </summary>
    public abstract class ResourceViewModel : TreeItemViewModel, IResourceViewModel
    {
        [Browsable(false)]
        public virtual AppViewModel App
        {
            get 
            {
                // Resolves to itself when it is the app, otherwise to the nearest resource
                // ancestor's App. A null result is not cached, so the lookup repeats on each
                // access until an ancestor supplies one.
                if (_app == null)
                {
                    _app = this as AppViewModel;
                    if (_app == null)
                        _app = this.GetAncestorViewModel<IResourceViewModel>()?.App;
                }

                return _app;
            }
        }

        [Browsable(false)]
        public object Resource { get; protected set; }

        private AppViewModel _app;

        protected ResourceViewModel(): base(false)
        {
        }

        #region Copy/Paste implementation

        /// <summary>
        /// Data object definition which will be paased to the clipboard
        /// </summary>
        [Serializable]
        public sealed class ResourceData
        {
            /// <summary>
            /// Type names are assembly-qualified so Type.GetType can restore them when pasting.
            /// UsesLoader selects the loader path instead of the Propertied constructor path.
            /// </summary>
            public string ResourceType { get; set; }
            public string ViewModelType { get; set; }
            public string Definition { get; set; }

            public bool UsesLoader = false;
        }
        #endregion
    }
}
