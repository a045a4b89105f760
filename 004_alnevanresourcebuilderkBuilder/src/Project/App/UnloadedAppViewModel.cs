/*
 * Serves as the tree item and document for an application whose definition could not be loaded,
 * letting the user edit the raw XML file at Path, save it, reload it or remove it from the
 * project. When the view loads, the file is read into the XML editor, and later edits enable
 * saving. Save parses the editor text, rebuilds it through AppLoader, writes the result back as
 * UTF-8 and shows the rebuilt text. A request to select a line is applied at once if an editor is
 * attached; otherwise it is held until the view loads. TryClose detaches the editor and drops the
 * view, so later line requests are held again.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using Caliburn.Micro;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Rendering;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityView;
using alnevan.resourcebuilder.kBuilder.Project.App.Event;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.PortableView;
using alnevan.resourcebuilder.kBuilder.Project.App.Script;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using alnevan.resourcebuilder.kBuilder.Project.App.View;
using alnevan.galnelio;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.datasource;
using alnevan.galnelio.loader;
using alnevan.galnelio.reporting;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
  [LocalizedDisplayName(typeof(UnloadedAppViewModel))]
  public sealed class UnloadedAppViewModel : TreeItemViewModel, IAppViewModel, IDocument, IHandle<XmlEditorSelectLineEventMessage>
  {
    /// <summary>
    /// Set in OnViewLoaded and cleared in TryClose; whether it is null decides if a line request is
    /// applied now or deferred.
    /// </summary>
    private IXmlView _xmlView;
    /// <summary>
    /// Line to select once the view loads; -1 means no request is pending.
    /// </summary>
    private int _openLineNumber = -1;

    #region Constructor.

    /// <summary>
    /// Both menu entries hand this item to the nearest ancestor ProjectViewModel to act on.
    /// </summary>
    public UnloadedAppViewModel() : base(false)
    {
      TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Label = "Reload",
        ExecuteAction = ReloadApplication
      });
      TreeMenuItems.Add(new TreeItemMenuViewModel()
      {
        Label = "Remove Application",
        ExecuteAction = RemoveApplication
      });
    }

    #endregion // Constructor.

    #region Methods.

    /// <summary>
    /// Saving is disabled for the whole attempt, and folding updates pause until the finally block,
    /// whether the save succeeds or fails.
    /// </summary>
    public async void Save()
    {
      IsSaveEnabled = false;
      _xmlView?.XmlEditor?.StopFoldingTimer();
      string xml = _xmlView.XmlEditor.Text;
      try
      {
        // Parsing, rebuilding and writing run off the UI thread; if parsing or loading throws, the
        // file is not opened for writing.
        await Task.Factory.StartNew(() =>
        {
          XElement xmlApp = XElement.Parse(xml);
          var loader = new AppLoader();
          var app = loader.CreateFromXml(xmlApp);
          // The rebuilt XML replaces the editor text, so what is written to disk and what is shown
          // afterwards are the same.
          xml = loader.CreateXml(app).ToString();
          using (StreamWriter streamWriter = new StreamWriter(Path, false, Encoding.UTF8))
          {
            streamWriter.Write(xml);
          }
        });
        // Setting Text raises TextChanged, which turns saving back on, so the next line turns it
        // off again.
        _xmlView.XmlEditor.Text = xml;
        Error = "Definition saved.";
        IsSaveEnabled = false;
      }
      catch (Exception ex)
      {
        // After a failure, saving stays disabled until the next edit.
        Error = ex.Message;
      }
      finally
      {
        _xmlView?.XmlEditor?.StartFoldingTimer();
      }
    }

    protected override void OnInitializedViewModel()
    {
      // The DisplayName setter appends a suffix, so Name "Sales" is shown as "Sales
      // (Unavailable)".
      DisplayName = Name;
      base.OnInitializedViewModel();
    }
    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
      var builder = base.CreateInspectableObjectBuilder();
      // The Path editor is shown only while DevGroup is null or empty.
      builder.WithCollapsibleGroup(GeneralCategory,
        g => g
          .WithEditor(this, m => m.Path,
            new TextBoxEditorViewModel<string>()
              .WithVisibilityConditional(() => string.IsNullOrEmpty(DevGroup))));
      return builder;
    }

    protected override async void OnViewLoaded(object view)
    {
      base.OnViewLoaded(view);
      _xmlView = view as IXmlView;
      if (_xmlView != null)
      {
        XmlEditor editor = _xmlView.XmlEditor;
        string xml = await FileHelper.ReadContents(Path);
        editor.Text = xml;
        // The handler is attached only after the file text is loaded, so loading the file does not
        // enable saving.
        _xmlView.XmlEditor.TextChanged += XmlEditor_TextChanged;
        // Applies a line request that arrived before the view existed, then clears it so it is not
        // applied again.
        if (_openLineNumber > -1)
        {
          _xmlView.XmlEditor.ScrollToLine(_openLineNumber);
          _xmlView.XmlEditor.SelectLine(_openLineNumber);
          _xmlView.XmlEditor.Focus();
          _openLineNumber = -1;
        }
      }
    }

    /// <summary>
    /// Foldings and the change handler are detached from the editor, and the view reference is
    /// cleared, so later line requests are deferred.
    /// </summary>
    public override void TryClose(bool? dialogResult = null)
    {
      base.TryClose(dialogResult);
      if (_xmlView != null)
      {
        _xmlView.XmlEditor.DisableFoldings();
        _xmlView.XmlEditor.TextChanged -= XmlEditor_TextChanged;
      }
      _xmlView = null;
    }

    /// <summary>
    /// Fires on every edit, including the text replacement made by Save.
    /// </summary>
    private void XmlEditor_TextChanged(object sender, EventArgs e)
    {
      IsSaveEnabled = true;
    }

    private void ReloadApplication()
    {
      this.GetAncestorViewModel<ProjectViewModel>().ReloadApplication(this);
    }

    private void RemoveApplication()
    {
      this.GetAncestorViewModel<ProjectViewModel>().RemoveApplication(this);
    }
    /// <summary>
    /// If several requests arrive before the view loads, only the last line is kept.
    /// </summary>
    Task IHandle<XmlEditorSelectLineEventMessage>.HandleAsync(XmlEditorSelectLineEventMessage message, CancellationToken cancellationToken)
    {
      if (_xmlView != null)
      {
        _xmlView.XmlEditor.ScrollToLine(message.Line);
        _xmlView.XmlEditor.SelectLine(message.Line);
        _xmlView.XmlEditor.Focus();
      }
      else
      {
        _openLineNumber = message.Line;
      }
        return Task.CompletedTask;
    }

    #endregion // Methods.

    #region Properties.

    private string _name;
    [ReadOnly(true)]
    [LocalizedDisplayName(typeof(UnloadedAppViewModel), nameof(Name))]
    [LocalizedDescription(typeof(UnloadedAppViewModel), nameof(Name))]
    public override string Name
    {
      get { return _name; }

      set
      {
        if (_name != value)
        {
          _name = value;
          NotifyOfPropertyChange(nameof(Name));
        }
      }
    }
    /// <summary>
    /// Opening is offered only while the definition file exists on disk.
    /// </summary>
    public override bool CanOpen
    {
      get { return File.Exists(Path); }
    }
    public override string DisplayName
    {
      get
      {
        return base.DisplayName;
      }
      set
      {
        // The suffix is added on every assignment, so the stored name always ends with "
        // (Unavailable)".
        base.DisplayName = value + " (Unavailable)";
      }
    }
    public override Uri IconSource
    {
      get { return ImageSourceHelper.GetResource("Application.png"); }
    }
    private bool _isSaveEnabled;
    [Browsable(false)]
    public bool IsSaveEnabled
    {
      get { return _isSaveEnabled; }
      set
      {
        if (_isSaveEnabled != value)
        {
          _isSaveEnabled = value;
          NotifyOfPropertyChange(nameof(IsSaveEnabled));
        }
      }
    }
    private string _path;
    [Browsable(false)]
    [LocalizedDisplayName(typeof(UnloadedAppViewModel), nameof(Path))]
    [LocalizedDescription(typeof(UnloadedAppViewModel), nameof(Path))]
    public string Path
    {
      get { return _path; }
      set
      {
        if (_path != value)
        {
          _path = value;
          DirtyNotifyOfPropertyChange(nameof(Path), false);
        }
      }
    }
    /// <summary>
    /// Hides the Path editor in the inspector whenever it holds a value.
    /// </summary>
    [Browsable(false)]
    public string DevGroup { get; set; }
    private string _error;
    [Browsable(false)]
    public string Error
    {
      get { return _error; }
      set
      {
        if (_error != value)
        {
          _error = value;
          NotifyOfPropertyChange(nameof(Error));
        }
      }
    }
    [Browsable(false)]
    public string OriginalPath { get; set; }

    CollectionViewModel<ActionViewModel> IAppResourcesViewModel.Actions
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    ICollectionViewModel<IResourceViewModel<DataSourceBase>> IAppResourcesViewModel.DataSources
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<EntityActionListViewModel> IAppResourcesViewModel.EntityActionLists
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<EntityActionViewModel> IAppResourcesViewModel.EntityActions
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<EntityTransformViewModel> IAppResourcesViewModel.EntityTransforms
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<EntityViewViewModel> IAppResourcesViewModel.EntityViews
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<EventViewModel> IAppResourcesViewModel.Events
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<MenuViewModel> IAppResourcesViewModel.Menus
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<PortableViewViewModel> IAppResourcesViewModel.PortableViews
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    ICollectionViewModel<IResourceViewModel<ReportBase>> IAppResourcesViewModel.Reports
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<ScriptViewModel> IAppResourcesViewModel.Scripts
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    CollectionViewModel<ViewViewModel> IAppResourcesViewModel.Views
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    IEnumerable<string> IAppResourcesViewModel.ScriptList
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    IEnumerable<string> IAppResourcesViewModel.ReportList
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    #endregion // Properties.
  }
}
