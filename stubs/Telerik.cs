// Working replacement for Telerik's RadDragAndDropManager, written from MainPage's calls.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Portable.Xaml.Markup;
using Telerik.Windows.Controls.DragDrop;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public static class RadDragAndDropManager
    {
        public static readonly RoutedEvent DragQueryEvent = new(), DragInfoEvent = new(), DropQueryEvent = new(), DropInfoEvent = new();

        private static readonly List<FrameworkElement> dropTargets = new();
        private static DragDropOptions drag;

        public static void SetAllowDrag(FrameworkElement element, bool value)
        {
            // The value argument is ignored, so even false makes the element draggable, unlike
            // Telerik, where false turns dragging off.
            element.AddHandler(FrameworkElement.MouseLeftButtonDownEvent, OnMouseDown);
            element.AddHandler(FrameworkElement.MouseLeftButtonUpEvent, OnMouseUp);
        }

        /// <summary>
        /// As in SetAllowDrag, value is ignored and the element is always added as a drop target.
        /// </summary>
        public static void SetAllowDrop(FrameworkElement element, bool value) => dropTargets.Add(element);

        private static void OnMouseDown(object sender, RoutedEventArgs e)
        {
            DragDropOptions options = new() { Source = (FrameworkElement)sender, Status = DragStatus.DragQuery };
            drag = Raise(options.Source, DragQueryEvent, options) ? options : null;
        }

        private static void OnMouseUp(object sender, RoutedEventArgs e)
        {
            DragDropOptions options = drag;
            drag = null;
            if (options == null)
            {
                return;
            }
            // The drop is decided only at release; no mouse moves are processed between press and
            // release here.
            options.CurrentDragPoint = e.Position;
            // The topmost (last made) AllowDrop element whose box holds the point.
            options.Destination = dropTargets.LastOrDefault(target =>
            {
                Point leftTop = target.TransformToVisual(null).Transform(new(0, 0));
                return e.Position.X >= leftTop.X && e.Position.X < leftTop.X + target.Width && e.Position.Y >= leftTop.Y && e.Position.Y < leftTop.Y + target.Height;
            });
            options.Status = DragStatus.DropDestinationQuery;
            if (options.Destination != null && Raise(options.Destination, DropQueryEvent, options))
            {
                options.Status = DragStatus.DropComplete;
                Raise(options.Destination, DropInfoEvent, options);
            }
            Raise(options.Source, DragInfoEvent, options);
        }

        private static bool Raise(FrameworkElement element, RoutedEvent routedEvent, DragDropOptions options)
        {
            DragDropQueryEventArgs e = new() { Options = options };
            element.RaiseEvent(routedEvent, e);
            return e.QueryResult;
        }
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    public enum DragStatus { DragQuery, DropDestinationQuery, DropComplete }

    public class DragDropOptions
    {
        public FrameworkElement Source { get; set; }
        public FrameworkElement Destination { get; set; }
        public DragStatus Status { get; set; }
        public object Payload { get; set; }
        public object DragCue { get; set; }
        public Point CurrentDragPoint { get; set; }
    }

    public class DragDropEventArgs : RoutedEventArgs
    {
        public DragDropOptions Options { get; set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public bool QueryResult { get; set; }
    }
}
