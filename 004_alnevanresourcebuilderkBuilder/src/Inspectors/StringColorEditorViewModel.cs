using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector.Inspectors;
using System.Linq.Expressions;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Inspector for resource builder color editing support
    /// </summary>
    public class StringColorEditorViewModel : EditorBase<string>, ILabelledInspector
    {
        public StringColorEditorViewModel() : base() { }
    }
}
