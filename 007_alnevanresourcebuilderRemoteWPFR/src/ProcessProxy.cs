/*
 * Runs the report designer's WPF application inside this domain and connects it to the host. Run
 * creates the Application with explicit shutdown, queues Launch on the dispatcher and then blocks
 * in the message loop, so Launch executes on the UI thread once the loop starts. Launch opens the
 * named-pipe gRPC client, hosts the designer control in a child HwndSource, starts the
 * EventService reader, sends the window handle to the host and sets the "<name>.Ready" event,
 * which the host must already have created. Out of process, the parent's exit calls Shutdown,
 * which disposes the EventService and posts the application shutdown to the UI thread.
 */
using Caliburn.Micro;
using GrpcDotNetNamedPipes;
using RemoteWpf;
using static RemoteWpf.RemoteWpfService;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace alnevan.resourcebuilder.RemoteWPF.RemoteReportProcess
{
  public sealed class ProcessProxy : alnevan.resourcebuilder.RemoteWPF.RemoteWPFCore.IProcessProxy
  {
    #region Variables

    /// <summary>
    /// UI-thread dispatcher captured in Run; Shutdown posts through it because Process.Exited is
    /// raised on a pool thread.
    /// </summary>
    private Dispatcher _dispatcher;
    private Process _parentProcess;
    /// <summary>
    /// Set on the first Shutdown call, so repeated calls return early.
    /// </summary>
    private bool _shuttingDown;
    private HwndSource _hwndSource;
    private EventService _eventService;

    #endregion

    #region Properties

    /// <summary>
    /// One aggregator per domain, shared by EventService and ReportDesigner; its publications are
    /// how the two exchange messages.
    /// </summary>
    public static EventAggregator EventAggregator { get; } = new EventAggregator();
    
    public IntPtr Handle
    {
      get;
      private set;
    }

    #endregion

    #region Methods

    internal void Run(string name, int processId)
    {
      if (Program.IsOutOfProcess)
      {
        _parentProcess = Process.GetProcessById(processId);

        if (_parentProcess == null)
        {
          return;
        }
      }
      var app = new Application();
      // With the default mode, closing the last designer dialog, which is a Window, would end the
      // application, because the designer itself lives in an HwndSource.
      app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
      // Every unhandled UI exception is marked handled, so the message loop keeps running after
      // it.
      app.DispatcherUnhandledException += (s, a) => { a.Handled = true; };

      _dispatcher = Dispatcher.CurrentDispatcher;


      Dispatcher.CurrentDispatcher.BeginInvoke(new Action<string>(Launch), name);
      if (Program.IsOutOfProcess)
      {
        // Exited is only raised once EnableRaisingEvents is set.
        _parentProcess.EnableRaisingEvents = true;
        _parentProcess.Exited += (s, a) => Shutdown();
      }

      Application.Current.Run();
      
    }

    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    private static extern int SetWindowLong32(HandleRef hWnd, WindowLongFlags nIndex, uint dwNewLong);
    [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
    private static extern IntPtr SetWindowLongPtr64(HandleRef hWnd, WindowLongFlags nIndex, uint dwNewLong);

    /// <summary>
    /// Pointer size picks the entry point: 64-bit processes call SetWindowLongPtr and 32-bit ones
    /// call SetWindowLong.
    /// </summary>
    private static IntPtr SetWindowLongPtr(HandleRef hWnd, WindowLongFlags nIndex, uint dwNewLong)
    {
      if (IntPtr.Size == 8)
        return SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
      else
        return new IntPtr(SetWindowLong32(hWnd, nIndex, dwNewLong));
    }

    private enum WindowLongFlags : int
    {
      GWL_EXSTYLE = -20,
      GWLP_HINSTANCE = -6,
      GWLP_HWNDPARENT = -8,
      GWL_ID = -12,
      GWL_STYLE = -16,
      GWL_USERDATA = -21,
      GWL_WNDPROC = -4,
      DWLP_USER = 0x8,
      DWLP_MSGRESULT = 0x0,
      DWLP_DLGPROC = 0x4
    }

    [DllImport("PresentationNative_v0400.dll", EntryPoint = "EnableWindowWrapper", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
    public static extern bool EnableWindow(HandleRef hWnd, bool enable); 

    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindow(IntPtr hWnd); 

    private static IntPtr HWND_MESSAGE = new IntPtr(-3);

    /// <summary>
    /// Can be reached from a pool thread, so only the flag and the disposal run here; the
    /// Application shutdown itself is posted to the dispatcher.
    /// </summary>
    public void Shutdown(int exitCode = 0)
    {

      if (_shuttingDown)
      {
        return;
      }
      _shuttingDown = true;

      _eventService.Dispose();
      _eventService = null;

      _dispatcher.BeginInvoke((Action)(() =>
      {
        Application.Current.Shutdown(exitCode);
      }));
    }

    private void Launch(string name)
    {
      // The Caliburn platform provider must be set before EventService publishes with
      // PublishOnUIThreadAsync, which relies on it to reach the UI thread.
      PlatformProvider.Current = new XamlPlatformProvider();
      
      // "." addresses the local machine; the pipe is the one named by name.
      var channel = new NamedPipeChannel(".", name, new NamedPipeChannelOptions()
      {
        /// Some fix for a windows security authenticaton error. The problems is that the rights of the device are not sufficient to produce the separation of the REPorter BUILDer from its DesigneR
        /// However, so that the program can still start on user devices, we enabled this setting.
        /// Source: https://github.com/grpc/grpc/issues/15652
        ImpersonationLevel = TokenImpersonationLevel.Impersonation,
      });

      var client = new RemoteWpfServiceClient(channel);

      var designer = new ReportDesigner();

      // Every Window loaded in this domain, such as a designer dialog, becomes owned by the host
      // window while the host is disabled, so the dialog behaves modally over it. On closing, the
      // host is re-enabled and brought to the foreground, and the designer is refreshed, which
      // publishes the report if one has loaded.
      EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent,
        new RoutedEventHandler((o, a) =>
        {
          if (a.Source is Window window)
          {
            var handle = new WindowInteropHelper(window).Handle;
            var hw = new HandleRef(window, handle);
            var ph = new HandleRef(window, designer.MainWindowHandle);
            EnableWindow(ph, false);
            // GWLP_HWNDPARENT on a top-level window sets its owner rather than a parent.
            SetWindowLongPtr(hw, WindowLongFlags.GWLP_HWNDPARENT, (uint)designer.MainWindowHandle.ToInt32());
            window.Closing += (co, ca) =>
            {
              EnableWindow(ph, true);
              SetForegroundWindow(designer.MainWindowHandle);
              designer.OnRefreshDesigner(this, EventArgs.Empty);
            };
            EnableWindow(hw, true);
          }
        })
      );

      var control = designer.CreateControl();

      var parameters = new HwndSourceParameters
      {
        ParentWindow = HWND_MESSAGE, // HACK: Don't show the control until it's parented properly on client
        WindowStyle = 0x40000000 // WS_CHILD
      };
      // The handle of this source is what Start sends to the host, which then parents it into its
      // own window.
      _hwndSource = new HwndSource(parameters);
      _hwndSource.RootVisual = control;
      _hwndSource.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.White;
      // Manual sizing leaves the window size to whoever parents it, not to the control's content.
      _hwndSource.SizeToContent = SizeToContent.Manual;

      // The duplex call is opened and its reader started before Start and the ready signal, so the
      // reader is already running when the host learns of the window.
      var duplexStreaming = client.ReportEventMessages();
      _eventService = new EventService(EventAggregator, duplexStreaming, Program.IsOutOfProcess);
      Task.Run(_eventService.Start);

      client.Start(new StartRequest() { Handle = _hwndSource.Handle.ToInt64() });

      // Inform parent we're started
      EventWaitHandle.OpenExisting($"{name}.Ready").Set();
    }
    #endregion
  }
}
