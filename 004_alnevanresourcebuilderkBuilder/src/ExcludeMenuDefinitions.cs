/*
 * Exports exclusion definitions that take Gemini's built-in File New, File Open, Toolbox, History,
 * Undo, Redo and document-list menu items out of the shell menus.
 */
namespace alnevan.resourcebuilder.kBuilder
{
    using System.ComponentModel.Composition;
    using Gemini.Framework.Menus;
    using Gemini.Modules.Output.Pads;
    using Gemini.Modules.Shell;
    using Gemini.Modules.Toolbox;
    using Gemini.Modules.UndoRedo;

    public static class ExcludeMenuDefinitions
    {
        /// <summary>
        /// Each field is a static MEF export, so the composition container finds these without any
        /// instance of the class.
        /// </summary>
        [Export]
        public static ExcludeMenuItemDefinition FileNewMenuItem = new ExcludeMenuItemDefinition(Gemini.Modules.Shell.MenuDefinitions.FileNewMenuItem);

        [Export]
        public static ExcludeMenuItemDefinition FileOpenMenuItem = new ExcludeMenuItemDefinition(Gemini.Modules.Shell.MenuDefinitions.FileOpenMenuItem);

        [Export]
        public static ExcludeMenuItemDefinition ViewToolboxMenuItem = new ExcludeMenuItemDefinition(Gemini.Modules.Toolbox.MenuDefinitions.ViewToolboxMenuItem);

        [Export]
        public static ExcludeMenuItemDefinition ViewHistoryMenuItem = new ExcludeMenuItemDefinition(Gemini.Modules.UndoRedo.MenuDefinitions.ViewHistoryMenuItem);

        /// <summary>
        /// Undo and Redo menu items are excluded even though the bootstrapper binds an
        /// IUndoRedoManager.
        /// </summary>
        [Export]
        public static ExcludeMenuItemDefinition EditUndoMenuItem = new ExcludeMenuItemDefinition(Gemini.Modules.UndoRedo.MenuDefinitions.EditUndoMenuItem);

        [Export]
        public static ExcludeMenuItemDefinition EditRedoMenuItem = new ExcludeMenuItemDefinition(Gemini.Modules.UndoRedo.MenuDefinitions.EditRedoMenuItem);

        /// <summary>
        /// The Shell definition is named WindowDocumentList, without the MenuItem suffix used by
        /// the others.
        /// </summary>
        [Export]
        public static ExcludeMenuItemDefinition WindowDocumentListMenuItem = new ExcludeMenuItemDefinition(Gemini.Modules.Shell.MenuDefinitions.WindowDocumentList);
    }
}
