/*
 * Empty EditorBase<T> subclass whose type name lets Caliburn pair it with IntegerUpDownEditorView.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class IntegerUpDownEditorViewModel<T> : EditorBase<T>, ILabelledInspector
    {
    }
}
