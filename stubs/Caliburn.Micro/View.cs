// Stand-in for Caliburn.Micro's View and Message attached properties (WPF part): only what
// kBuilder's markup sets. View.Model shows the model's located view inside the host element,
// binding it only when new: a view the model holds is shown as it is, taken out of its former host;
// Message.Attach calls the named view model method when the element's default event is raised.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Caliburn.Micro
{
    public static class View
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.RegisterAttached(
            "Model", typeof(object), typeof(View), new PropertyMetadata(null, OnModelChanged));

        public static readonly DependencyProperty ContextProperty = DependencyProperty.RegisterAttached(
            "Context", typeof(object), typeof(View), new PropertyMetadata(null));

        public static object GetModel(DependencyObject d) => d.GetValue(ModelProperty);

        public static void SetModel(DependencyObject d, object value) => d.SetValue(ModelProperty, value);

        public static object GetContext(DependencyObject d) => d.GetValue(ContextProperty);

        public static void SetContext(DependencyObject d, object value) => d.SetValue(ContextProperty, value);

        private static void OnModelChanged(DependencyObject targetLocation, DependencyPropertyChangedEventArgs args)
        {
            if (targetLocation is not ContentControl host)
            {
                return;
            }
            if (args.NewValue == null)
            {
                host.Content = null;
                return;
            }
            var context = GetContext(targetLocation);
            var view = ViewLocator.LocateForModel(args.NewValue, targetLocation, context);
            // A view the model already holds was bound and attached when it was first shown.
            if (args.NewValue is not IViewAware viewAware || viewAware.GetView(context) != view)
            {
                ViewModelBinder.Bind(args.NewValue, view, context);
            }
            if (view is FrameworkElement { Parent: ContentControl previous } && previous != host)
            {
                previous.Content = null;
            }
            host.Content = view;
        }
    }

    public static class Message
    {
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject d) => (string)d.GetValue(AttachProperty);

        public static void SetAttach(DependencyObject d, string value) => d.SetValue(AttachProperty, value);

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FrameworkElement element || e.NewValue is not string text)
            {
                return;
            }
            var match = System.Text.RegularExpressions.Regex.Match(text, @"^\s*(\[\s*Event\s+(?<event>\w+)\s*\]\s*=\s*)?\[?\s*(Action\s+)?(?<action>\w+)");
            var eventName = match.Groups["event"].Success ? match.Groups["event"].Value : (element is ButtonBase ? "Click" : "Loaded");
            var methodName = match.Groups["action"].Value;
            var eventInfo = element.GetType().GetEvent(eventName);
            if (eventInfo == null || methodName.Length == 0)
            {
                return;
            }
            System.Action<object, System.EventArgs> invoke = (sender, args) =>
            {
                var target = element.DataContext;
                target?.GetType().GetMethod(methodName, System.Type.EmptyTypes)?.Invoke(target, null);
            };
            eventInfo.AddEventHandler(element, System.Delegate.CreateDelegate(eventInfo.EventHandlerType, invoke.Target, invoke.Method));
        }
    }
}
