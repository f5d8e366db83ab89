// Plain stand-in for the Silverlight plug-in and its page: the members that src/ and its XAML use.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using Portable.Xaml;
using Portable.Xaml.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Shapes")]

namespace System.Windows
{
    public record struct Point(double X, double Y);

    public class DependencyProperty { }

    public class RoutedEvent { }

    public class RoutedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
        public Point Position { get; set; } // of the mouse, in root coordinates
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class FrameworkElement : INameScope
    {
        public static readonly RoutedEvent MouseLeftButtonDownEvent = new();
        public static readonly RoutedEvent MouseLeftButtonUpEvent = new();

        private readonly Dictionary<DependencyProperty, object> values = new();
        private readonly List<(RoutedEvent, Delegate)> handlers = new();

        public double Width { get; set; }
        public double Height { get; set; }
        public FrameworkElement Parent { get; internal set; }

        /// <summary>
        /// An unset property gives null here, whereas Silverlight returns the property's default
        /// value, which is 0 for Canvas.Left and Canvas.Top, so callers must supply the 0
        /// themselves.
        /// </summary>
        public object GetValue(DependencyProperty property) => values.GetValueOrDefault(property);

        public void SetValue(DependencyProperty property, object value) => values[property] = value;

        public void AddHandler(RoutedEvent routedEvent, Delegate handler) => handlers.Add((routedEvent, handler));

        public void RaiseEvent(RoutedEvent routedEvent, RoutedEventArgs e)
        {
            for (FrameworkElement element = this; element != null && !e.Handled; element = element.Parent)
            {
                foreach ((RoutedEvent _, Delegate handler) in element.handlers.Where(registered => registered.Item1 == routedEvent))
                {
                    handler.Method.Invoke(handler.Target, BindingFlags.DoNotWrapExceptions, null, [element, e], null);
                }
            }
        }

        // To the root (null) only.
        public GeneralTransform TransformToVisual(FrameworkElement visual)
        {
            // Only Canvas.Left and Canvas.Top of the element and its ancestors are summed, unlike
            // Silverlight, which uses the laid-out position including margins, alignment and
            // render transforms.
            GeneralTransform transform = new();
            for (FrameworkElement element = this; element != null; element = element.Parent)
            {
                transform.Offset.X += (double)(element.GetValue(Canvas.LeftProperty) ?? 0.0);
                transform.Offset.Y += (double)(element.GetValue(Canvas.TopProperty) ?? 0.0);
            }
            return transform;
        }

        public object FindName(string name) => Field(name).GetValue(this);

        public void RegisterName(string name, object scopedElement) => Field(name).SetValue(this, scopedElement);

        public void UnregisterName(string name) { }

        protected void InitializeComponent() => Application.LoadComponent(this);

        // A name is the field that the XAML compiler would have written.
        private FieldInfo Field(string name) => GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
    }

    // Sets the Parent of each element added.
    public class UIElementCollection(FrameworkElement owner) : Collection<FrameworkElement>
    {
        protected override void InsertItem(int index, FrameworkElement item)
        {
            // The parent is overwritten even when the element already has one, whereas Silverlight
            // throws when an element that is already a child elsewhere is added.
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new();

        /// <summary>
        /// The action runs only after the current Application.Run work finishes, not asynchronously
        /// on a UI thread as in Silverlight.
        /// </summary>
        public void BeginInvoke(Action action) => Queue.Enqueue(action);
    }

    public class Deployment
    {
        public static readonly Deployment Current = new();

        public Dispatcher Dispatcher { get; } = new();
    }

    public class Application
    {
        public FrameworkElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component)
        {
            XamlSchemaContext context = new();
            Type type = component.GetType();
            XamlServices.Transform(new XamlXmlReader(type.Assembly.GetManifestResourceStream(type.Name + ".xaml"), context), new XamlObjectWriter(context,
                new XamlObjectWriterSettings { RootObjectInstance = component, ExternalNameScope = component as INameScope, RegisterNamesOnExternalNamescope = true }));
        }

        // The plug-in's part: runs the work, reports what escapes, then what was queued.
        public void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new() { ExceptionObject = exception };
                UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                {
                    throw;
                }
            }
            while (Deployment.Current.Dispatcher.Queue.TryDequeue(out Action queued))
            {
                queued();
            }
        }

        public void Start() => Run(() => Startup?.Invoke(this, new()));

        public void Stop() => Run(() => Exit?.Invoke(this, EventArgs.Empty));

        protected void InitializeComponent() => LoadComponent(this);
    }
}

namespace System.Windows.Controls
{
    [ContentProperty("Children")]
    public class Canvas : FrameworkElement
    {
        public static readonly DependencyProperty LeftProperty = new();
        public static readonly DependencyProperty TopProperty = new();

        public Canvas() => Children = new(this);

        public UIElementCollection Children { get; }

        public static void SetLeft(FrameworkElement element, double length) => element.SetValue(LeftProperty, length);

        public static void SetTop(FrameworkElement element, double length) => element.SetValue(TopProperty, length);
    }

    [ContentProperty("Items")]
    public class ItemsControl : FrameworkElement
    {
        public ItemsControl() => Items = new(this);

        public UIElementCollection Items { get; }
    }

    public class ListBox : ItemsControl { }

    public class TreeView : ItemsControl { }

    public class TreeViewItem : ItemsControl { }

    [ContentProperty("Content")]
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl { }

    public class ListBoxItem : ContentControl { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}

namespace System.Windows.Media
{
    public class GeneralTransform
    {
        internal Point Offset;

        public Point Transform(Point point) => new(point.X + Offset.X, point.Y + Offset.Y);
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement { }

    public class Rectangle : FrameworkElement { }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// The script is written to standard error instead of being run in the browser page.
        /// </summary>
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}
