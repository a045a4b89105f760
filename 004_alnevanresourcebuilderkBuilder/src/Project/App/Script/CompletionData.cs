using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    /// <summary>
    /// Completion list entry that inserts its text verbatim.
    /// </summary>
    public class CompletionData : ICompletionData
    {
        private string _text;

        public CompletionData(string text)
        {
            _text = text;
        }

        public void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
        {
            // Replaces the whole typed segment, so a partially typed prefix is overwritten rather
            // than appended to.
            textArea.Document.Replace(completionSegment, Text);
        }

        public object Content
        {
            get { return Text; }
        }

        public object Description
        {
            get { return "Description for " + Text; }
        }

        public ImageSource Image
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the priority. This property is used in the selection logic. You can use it to prefer selecting those items
        /// which the user is accessing most frequently.
        /// </summary>
        public double Priority
        {
            // Every item has equal priority, so selection does not favour any entry.
            get { return 0; }
        }

        public string Text
        {
            get { return _text; }
        }
    }
}
