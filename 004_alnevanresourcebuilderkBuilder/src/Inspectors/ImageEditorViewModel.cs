/*
 * Byte-array editor that holds no image logic itself: Prompt runs the action passed at
 * construction, or does nothing when that action is null.
 */
using System;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class ImageEditorViewModel : EditorBase<byte[]>, ILabelledInspector
    {
        private Action _promptAction;

        public ImageEditorViewModel(Action promptAction)
        {
            _promptAction = promptAction;
        }

        public void Prompt()
        {
            _promptAction?.Invoke();
        }
    }
}
