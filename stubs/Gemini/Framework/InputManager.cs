// Stand-in for Gemini's input manager (Gemini.Framework.Services): only the members kBuilder calls.
// A shortcut is a key binding on the main window that calls the handler's Execute method.
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Gemini.Framework.Services
{
    public interface IInputManager
    {
        void SetShortcut(KeyGesture gesture, object handler);

        void RemoveShortcut(KeyGesture gesture);
    }

    [Export(typeof(IInputManager))]
    public class InputManager : IInputManager
    {
        public void SetShortcut(KeyGesture gesture, object handler)
        {
            RemoveShortcut(gesture);
            var execute = handler.GetType().GetMethod("Execute", Type.EmptyTypes);
            Application.Current?.MainWindow?.InputBindings.Add(new KeyBinding(new RelayCommand(p => execute?.Invoke(handler, null), p => true), gesture));
        }

        public void RemoveShortcut(KeyGesture gesture)
        {
            var bindings = Application.Current?.MainWindow?.InputBindings;
            if (bindings == null)
            {
                return;
            }
            foreach (var binding in bindings.OfType<KeyBinding>().Where(b => b.Gesture is KeyGesture g && g.Key == gesture.Key && g.Modifiers == gesture.Modifiers).ToList())
            {
                bindings.Remove(binding);
            }
        }
    }
}
