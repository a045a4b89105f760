/*
 * Feeds AvalonEdit's overload popup a fixed list of method signature strings, shown one at a time
 * as the header with no body content. Setting SelectedIndex moves the position and raises change
 * notifications, so the popup redraws the header and the "n of m" counter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ICSharpCode.AvalonEdit.CodeCompletion;


namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{

    public sealed class OverloadProvider : IOverloadProvider, INotifyPropertyChanged
    {
        private List<string> _methodSignatures;
        private int _currentIndex;

        public int Count
        { get { return _methodSignatures.Count; }}

        public object CurrentContent
        { get { return null; }}

        public object CurrentHeader
        { get { return _methodSignatures[_currentIndex]; }}

        /// <summary>
        /// The counter is one-based, so index 0 of three signatures reads "1 of 3".
        /// </summary>
        public string CurrentIndexText
        { get { return $"{_currentIndex + 1} of {Count}"; }}

        public int SelectedIndex
        {
            get { return _currentIndex; }
            set
            {
                // The value is stored unchecked, so callers must keep it within 0 to Count-1 or
                // CurrentHeader throws.
                _currentIndex = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentIndexText"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentHeader"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentContent"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The signatures are copied into a list once, so later changes to the source sequence are
        /// not seen.
        /// </summary>
        public OverloadProvider(IEnumerable<string> methodSignatures)
        { _methodSignatures = methodSignatures.ToList(); }
    }

} // ns :: alnevan.resourcebuilder.kBuilder.Project.App.Script
