/*
 * Text-box editor whose displayed Name is the one given to the constructor, falling back to the
 * base Name when that one is null.
 */
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class NamedTextBoxEditorViewModel<T> : TextBoxEditorViewModel<T>
    {
        private string _name;

        public override string Name
        {
            get { return _name ?? base.Name; }
        }

        public NamedTextBoxEditorViewModel(string name)
        {
            _name = name;
        }
    }
}
