/*
 * One search hit, shown as a row in the find results: the matched source text, its line, the
 * workspace definition it came from and a callback for opening it. Each setter raises a change
 * only when the value actually differs. Because File and DevGroup are read through the definition,
 * replacing the definition also announces both of them.
 */
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Helpers;
using static alnevan.resourcebuilder.kBuilder.Services.WorkspaceService;
using System;

namespace alnevan.resourcebuilder.kBuilder.Find
{
    public class FindItem : PropertyChangedBase
    {
        private string _source;
        private WorkspaceDefinition _workspaceDefinition;
        private int _line;

        public string Source
        {
            get { return _source; }
            set
            {
                if (_source != value)
                {
                    _source = value;
                    NotifyOfPropertyChange(nameof(Source));
                }
            }
        }

        public WorkspaceDefinition WorkspaceDefinition
        {
            get
            {
                return _workspaceDefinition;
            }
            set
            {
                if (_workspaceDefinition != value)
                {
                    _workspaceDefinition = value;
                    NotifyOfPropertyChange(nameof(WorkspaceDefinition));
                    // File and DevGroup have no fields of their own, so they must be re-announced
                    // here or bound views would keep showing old values.
                    NotifyOfPropertyChange(nameof(File));
                    NotifyOfPropertyChange(nameof(DevGroup));
                }
            }
        }
        

        public string File
        {
            // Reads straight through the definition, so a null definition makes this getter throw.
            get { return _workspaceDefinition.Name; }
        }

        public string DevGroup
        {
            get { return _workspaceDefinition.DevGroup; }
        }

        public int Line
        {
            get { return _line; }
            set
            {
                if (_line != value)
                {
                    _line = value;
                    NotifyOfPropertyChange(nameof(Line));
                }
            }
        }

        /// <summary>
        /// Run by the view when the row is double-clicked.
        /// </summary>
        public Action<FindItem> OnClick { get; set; }

        public FindItem(WorkspaceDefinition workspaceDefinition, string source, int line, Action<FindItem> onClick)
        {
            // The constructor writes the backing fields directly, so no change notifications are
            // raised during construction.
            _workspaceDefinition = workspaceDefinition;
            _source = source;
            _line = line;
            OnClick = onClick;
        }
    }
}
