// Stand-in for Gemini's shell services (Gemini.Framework.Services): only the members kBuilder calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Gemini.Modules.ToolBars;

namespace Gemini.Framework.Services
{
    public interface IShell : IConductActiveItem, IGuardClose
    {
        event EventHandler ActiveDocumentChanging;

        event EventHandler ActiveDocumentChanged;

        bool ShowFloatingWindowsInTaskbar { get; set; }

        IToolBars ToolBars { get; }

        ILayoutItem ActiveLayoutItem { get; set; }

        IDocument ActiveItem { get; }

        IObservableCollection<IDocument> Documents { get; }

        IObservableCollection<ITool> Tools { get; }

        void ShowTool<TTool>() where TTool : ITool;

        void ShowTool(ITool model);

        void OpenDocument(IDocument model);

        void CloseDocument(IDocument document);

        void Close();

        void ResetToolsLayout();
    }

    public interface IMainWindow : Caliburn.Micro.IActivate
    {
        WindowState WindowState { get; set; }

        double Width { get; set; }

        double Height { get; set; }

        string Title { get; set; }

        ImageSource Icon { get; set; }

        IShell Shell { get; }
    }


}
