/*
 * Hosts the report designer control and keeps its report in step with the host process. The
 * constructor sets process-wide designer options: it hides the file, open, save and close
 * commands, turns off auto-save, chooses the theme and registers an embedded font. CreateControl
 * then builds the control and subscribes this instance to the shared aggregator. Messages from the
 * host arrive through EventService on the UI thread: a load replaces the report, while the three
 * data-dictionary messages edit data sources, publish the saved report as a
 * ReportModifiedEventMessage that EventService writes back to the host, and redraw the data tree.
 * OnRefreshDesigner publishes the same way whenever the designer refreshes after a successful
 * load.
 */
using Caliburn.Micro;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.RemoteWPF.RemoteWPFCore;
using RemoteWpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.QuickButtons;
using Stimulsoft.Report.Wpf;
using Stimulsoft.Report.WpfDesign;
using alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess.Properties;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess
{
  public sealed class ReportDesigner : RemoteBase
                                       , IHandle<LoadReportEventMessage>
                                       , IHandle<GenerateEntityAttributesEventMessage>
                                       , IHandle<GenerateDataSourceEventMessage>
                                       , IHandle<AddEntityAttributeEventMessage>
                                       , IHandle<ShutdownEventMessage>
  {
    StiWpfDesignerControl? _designer;
    EventService _eventService;
    /// <summary>
    /// True only after a LoadReport succeeded; OnRefreshDesigner sends nothing while it is false.
    /// </summary>
    bool _isLoaded = false;

    /// <summary>
    /// Host window handle taken from the latest LoadReport; ProcessProxy makes dialogs owned by it
    /// and re-enables it when they close.
    /// </summary>
    public IntPtr MainWindowHandle { get; private set; }

    public ReportDesigner()
    {
      StiLicense.LoadFromString("YOUR-STIMULSOFT-LICENSE-KEY");
      StiOptions.Designer.DontAskSaveReport = true;
      StiOptions.Designer.SaveReportWhenDontAskSaveReport = false;
      StiOptions.Designer.Ribbon.ShowMainMenuNew = false;
      StiOptions.Designer.CanDesignerChangeReportFileName = false;
      StiOptions.Designer.Ribbon.ShowMainMenuExit = false;
      StiOptions.Designer.Ribbon.ShowMainMenuClose = false;
      StiOptions.Designer.Ribbon.ShowMainMenuOptions = false;
      StiOptions.Designer.Ribbon.ShowAbout = false;
      StiOptions.Designer.Ribbon.ShowMainMenuRecentFiles = false;
      StiOptions.Designer.MainMenu.ShowFile = false;
      StiOptions.Designer.Ribbon.ShowMainMenuReportOpen = false;
      StiOptions.Designer.Ribbon.ShowMainMenuReportSave = false;
      StiOptions.Designer.Ribbon.ShowMainMenuReportSaveAs = false;
      StiOptions.Designer.Ribbon.ShowQuickReportOpen = false;
      StiOptions.Designer.Ribbon.ShowQuickReportSave = false;
      StiOptions.Designer.Ribbon.ShowOfficeButton = false;
      StiOptions.Designer.ShowRibbonWindowTitleInWpf = false;
      StiOptions.Designer.ShowQuickButtons = StiQuickButtonVisibility.NoVisible;
      StiOptions.Designer.MainMenu.ShowFileRecentFiles = false;
      StiOptions.Designer.Toolbars.StandardToolbar.ShowClose = false;
      StiOptions.Designer.Toolbars.StandardToolbar.ShowReportNew = false;
      StiOptions.Designer.Toolbars.StandardToolbar.ShowReportOpen = false;
      StiOptions.Designer.Toolbars.StandardToolbar.ShowReportSave = false;
      // An empty interval list leaves no auto-save interval.
      StiOptions.Designer.AutoSaveIntervals = new int[] { };
      StiOptions.Wpf.CurrentTheme = StiOptions.Wpf.Themes.Office2013Theme;
      StiThemesHelper.SetOffice2013ThemeInfo(Stimulsoft.Report.Wpf.StiOffice2013Theme.Blue, Stimulsoft.Report.Wpf.StiOffice2013ThemeStyle.Light);
      // Registers the embedded Noto Sans Display TTF resource, so reports can use the font without
      // it being installed.
      StiFontCollection.AddResourceFont("Noto Sans Display", Resources.NotoSansDisplay_Regular, "ttf", "NotoSansDisplay");
    }

    public FrameworkElement CreateControl()
    {
      // Hooked here because Application.Current exists only after ProcessProxy.Run has created the
      // Application.
      Application.Current.Exit += Application_Exit;

      // The theme is loaded into the application before the control is created.
      StiThemesHelper.LoadTheme(Application.Current);

      // NOTE: WPF designer sadly doesn't have a proper constructor for embedding either so we're hacking around the stimulsoft implementation
      _designer = new StiWpfDesignerControl();
      _designer.InitializeComponent();
      // HACK: We're not able to style the WPF designer like the one used in WinForms designer. 
      // Just hide the window title since we're using WPF styling anyway.
      ((FrameworkElement)_designer.FindName("ribbonWindowTitle")).Visibility = Visibility.Collapsed;
      // Designer refreshes, as well as dialog closings handled in ProcessProxy, route to
      // OnRefreshDesigner.
      _designer.RefreshDesigner += OnRefreshDesigner;

      // Subscribing only now, after _designer exists, keeps host messages from reaching handlers
      // that dereference it while it is still null.
      ProcessProxy.EventAggregator.Subscribe(this);

      return _designer;
    }

    public void OnRefreshDesigner(object sender, EventArgs e)
    {
      // Nothing is sent before a successful load or after a failed one, so an empty report never
      // overwrites the host's copy.
      if (this._designer.Report == null || !this._isLoaded)
      {
        return;
      }

      string xmlStr = this._designer.Report.SaveToString();

      // The exact declaration plus CRLF is cut off, so the content begins at the report element;
      // LoadReport puts a declaration back on content that does not start with "<?xml ".
      if (xmlStr.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\r\n"))
      {
        xmlStr = xmlStr.Substring("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\r\n".Length);
      }

      // Not awaited; EventService, subscribed to the same aggregator, stamps the SourceId and
      // writes the message to the host.
      ProcessProxy.EventAggregator.PublishOnCurrentThreadAsync(new ReportModifiedEventMessage()
      {
        Info = new EventMessageInfo(),
        Content = xmlStr
      });
    }


    void Application_Exit(object sender, ExitEventArgs e)
    {
      _eventService?.Dispose();
      _eventService = null;

      // Unhooked so the handler does not run again and Application.Current no longer holds a
      // reference to this instance.
      Application.Current.Exit -= Application_Exit;
    }

    /// <summary>
    /// Dots are removed from the column name, so "a.b" becomes "ab", while the Contains checks in
    /// callers use the raw key. Unmapped types default to string; Double maps to double and
    /// Decimal to decimal.
    /// </summary>
    void AddStiColumn(StiDataTableSource stiDataSource, RemoteWpf.DataType dataType, string attributeName)
    {
      string columnName = attributeName.Replace(".", string.Empty);
      var type = typeof(string);
      switch (dataType)
      {
        case RemoteWpf.DataType.DateTime:
          type = typeof(DateTime);
          break;
        case RemoteWpf.DataType.Double:
          type = typeof(double);
          break;
        case RemoteWpf.DataType.Decimal:
          type = typeof(decimal);
          break;
        // Long maps to long.
        case RemoteWpf.DataType.Long:
          type = typeof(long);
          break;
      }

      // The dot-free name serves as both the column's name and its alias.
      stiDataSource.Columns.Add(columnName, columnName, type);
    }

    void Refresh()
    {
      // HACK: We're not able to refresh the data sources item, so we're fiddling it loosing the item state.
      //  ALERT: If this breaks the reference to _dataSourceItem gets lost permantently because of changes in the stimulsoft control structure...
      var dataSourceItemControl = (TreeView)LogicalTreeHelper.FindLogicalNode(_designer!, "tvData");
      if (dataSourceItemControl == null)
      {
        return;
      }

      try
      {
        // Invoke the refresh button
        var peer = UIElementAutomationPeer.CreatePeerForElement(LogicalTreeHelper.GetChildren(LogicalTreeHelper.GetParent(LogicalTreeHelper.GetParent(LogicalTreeHelper.GetParent(dataSourceItemControl)))).OfType<LinkButton>().First());
        var invokeProv = (System.Windows.Automation.Provider.IInvokeProvider)peer.GetPattern(PatternInterface.Invoke);
        invokeProv.Invoke();
      }
      catch { }

      // Collapsing and re-expanding the first item tagged "DataSources" makes it rebuild its child
      // items.
      foreach (StiTreeViewItem dataSourceItem in dataSourceItemControl.Items)
      {

        // NOTE: We can't use attachedProperties to get the tag because somone thought it would be a good idea to internal it..
        if ((string)dataSourceItem.InternalTag == "DataSources")
        {
          dataSourceItem.IsExpanded = false;
          dataSourceItem.IsExpanded = true;
          break;
        }
      }

    }

    /// <summary>
    /// MainWindowHandle is the host window that dialogs get parented to. Content that fails to
    /// parse leaves an empty report shown but clears _isLoaded, so the host keeps its report.
    /// </summary>
    async Task IHandle<LoadReportEventMessage>.HandleAsync(LoadReportEventMessage message, CancellationToken cancellationToken)
    {
      // Stored before parsing, so dialogs are owned by the new host window even when the content
      // fails to load.
      MainWindowHandle = new IntPtr(message.Handle);

      StiReport report = new StiReport();

      var content = message.Content;

      // Empty or null content keeps the new blank report and sets _isLoaded, so later refreshes do
      // send that report to the host.
      if (!string.IsNullOrEmpty(content))
      {
        string standardXmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>";

        // Content without a declaration, such as the text OnRefreshDesigner publishes, gets the
        // standard declaration and a newline in front.
        if (!content.StartsWith("<?xml "))
        {
          content = standardXmlHeader + Environment.NewLine + content;
        }

        try
        {
          report.LoadFromString(content);
        }
        catch
        {
          // Cleared before the empty report is shown, so no refresh sends it back over the host's.
          _isLoaded = false;
          _designer!.Report = report;
          return;
        }
      }

      _designer!.Report = report;
      _isLoaded = true;
    }

    async Task IHandle<GenerateEntityAttributesEventMessage>.HandleAsync(GenerateEntityAttributesEventMessage generateEntityAttributes, CancellationToken cancellationToken)
    {
      // The dequalified linked-entity name must match a data source name exactly; when none
      // matches, a source is created under that name.
      var dataSourceName = ObjectNameHelper.DequalifyIfNecessary(generateEntityAttributes.LinkedEntityDefName);

      // As in GenerateDataSource, the source is named by the full name and only its name in
      // source has the "alnevan_" prefix stripped.
      var answerComponentDataSource = _designer!.Report.DataSources.Items.OfType<StiDataTableSource>().FirstOrDefault(ds => ds.Name == dataSourceName);
      if (answerComponentDataSource is null)
      {
        answerComponentDataSource = new StiDataTableSource("Result." + dataSourceName.Replace("alnevan_", string.Empty), dataSourceName, dataSourceName);
        _designer.Report.DataSources.Add(answerComponentDataSource);
      }

      // Each attribute becomes a column unless its dot-free key is already present, so repeating
      // the message adds no duplicates.
      foreach (var attribute in generateEntityAttributes.Attributes)
      {
        var nameHelper = ObjectNameHelper.GetObjectNameFromCompositeName(generateEntityAttributes.AttributeName);
        var compositeName = ObjectNameHelper.CreateCompositeObjectName(nameHelper, attribute.Key);
        if (!answerComponentDataSource.Columns.Contains(attribute.Key.Replace(".", string.Empty)))
        {
          AddStiColumn(answerComponentDataSource, attribute.Value, attribute.Key);
        }
      }

      // The parent is found by the object name of ParentEntityDef; without it, only the linked
      // source is sorted and published.
      var parentDataSource = _designer.Report.DataSources.Items.OfType<StiDataTableSource>().FirstOrDefault(ds => ds.Name == ObjectNameHelper.GetObjectNameFromCompositeName(generateEntityAttributes.ParentEntityDef));
      if (parentDataSource != null)
      {

        // The parent's column for this attribute, matched by its dequalified, dot-free name, is
        // removed if present.
        var column = parentDataSource.Columns.OfType<StiDataColumn>()
          .FirstOrDefault(c => c.Name == ObjectNameHelper.DequalifyMultiplePartName(generateEntityAttributes.AttributeName, null).Replace(".", string.Empty));
        if (column != null)
        {
          parentDataSource.Columns.Remove(column);
        }

        // One-to-one cardinality links the sources by parent "<Attribute>_Id" to child "Id", and the
        // relation is named "<Parent>_<Attribute>_Relation".
        if (generateEntityAttributes.Cardinality == RemoteWpf.Cardinality.OneToOne)
        {
          // Each Contains check lets the same one-to-one message run again without adding the Id
          // column, the link column or the relation twice.
          if (!answerComponentDataSource.Columns.Contains("Id"))
          {
            answerComponentDataSource.Columns.Add("Id", "Id", typeof(long));
          }

          var linkedFieldName = generateEntityAttributes.AttributeName + "_Id";
          if (!parentDataSource.Columns.Contains(linkedFieldName))
          {
            parentDataSource.Columns.Add(linkedFieldName, linkedFieldName, typeof(long));
          }

          var relationName = $"{ObjectNameHelper.GetObjectNameFromCompositeName(generateEntityAttributes.ParentEntityDef)}_{generateEntityAttributes.AttributeName}_Relation";
          if (!_designer.Report.Dictionary.Relations.Contains(relationName))
          {
            // The linked source supplies the key column Id and the parent source the matching
            // "<Attribute>_Id" column; for example, parent "Order" and attribute "Customer" give
            // "Customer_Id" and "Order_Customer_Relation".
            var relation = new StiDataRelation(relationName, generateEntityAttributes.AttributeName,
              generateEntityAttributes.AttributeName, answerComponentDataSource, parentDataSource, new string[] { "Id" }, new string[] { linkedFieldName });
            _designer.Report.Dictionary.Relations.Add(relation);
          }
        }

        // Sorting after the removal and additions keeps the parent's columns in ascending order.
        parentDataSource.Columns.Sort(StiSortOrder.Ascending);
      }

      answerComponentDataSource.Columns.Sort(StiSortOrder.Ascending);

      // Awaited before Refresh: the aggregator runs EventService's write, and a failed write ends
      // this handler before the tree is redrawn.
      await ProcessProxy.EventAggregator.PublishOnCurrentThreadAsync(new ReportModifiedEventMessage()
      {
        Info = new EventMessageInfo(),
        Content = _designer.Report.SaveToString()
      });

      Refresh();

    }

    async Task IHandle<GenerateDataSourceEventMessage>.HandleAsync(GenerateDataSourceEventMessage message, CancellationToken cancellationToken)
    {
      // Only the name in source drops the prefix: "alnevan_Order" yields "Result.Order", while the
      // name and alias stay "alnevan_Order".
      var dataSourceName = message.Name.Replace("alnevan_", string.Empty);

      var answerComponentDataSource = new StiDataTableSource("Result." + dataSourceName, message.Name, message.Name);
      _designer!.Report.DataSources.Add(answerComponentDataSource);

      foreach (var attribute in message.Attributes)
      {
        // Each attribute becomes a dot-free column typed from its DataType by AddStiColumn.
        AddStiColumn(answerComponentDataSource, attribute.Value, attribute.Key);
      }

      await ProcessProxy.EventAggregator.PublishOnCurrentThreadAsync(new ReportModifiedEventMessage()
      {
        Info = new EventMessageInfo(),
        Content = _designer.Report.SaveToString()
      });
      Refresh();

    }

    async Task IHandle<AddEntityAttributeEventMessage>.HandleAsync(AddEntityAttributeEventMessage addEntityAttribute, CancellationToken cancellationToken)
    {
      // The source must match DataSourceName exactly; when none does, the message is ignored and
      // nothing is published.
      var dataSource = _designer!.Report.DataSources.Items.OfType<StiDataTableSource>().FirstOrDefault(i => i.Name == addEntityAttribute.DataSourceName);
      if (dataSource != null)
      {
        // Checked by the dot-free name that AddStiColumn would create, so an existing column is
        // kept and the source is only sorted and republished.
        if (!dataSource.Columns.Contains(addEntityAttribute.AttributeName.Replace(".", string.Empty)))
        {
          AddStiColumn(dataSource, addEntityAttribute.DataType, addEntityAttribute.AttributeName);
        }

        dataSource.Columns.Sort(StiSortOrder.Ascending);

        await ProcessProxy.EventAggregator.PublishOnCurrentThreadAsync(new ReportModifiedEventMessage()
        {
          Info = new EventMessageInfo(),
          Content = _designer.Report.SaveToString()
        });
        Refresh();
      }
    }

    async Task IHandle<ShutdownEventMessage>.HandleAsync(ShutdownEventMessage message, CancellationToken cancellationToken)
    {
      // Shutting down raises Exit, which runs Application_Exit, and lets ProcessProxy.Run return
      // so that Launcher can unload the domain.
      System.Windows.Application.Current.Shutdown();
    }
  }
}
