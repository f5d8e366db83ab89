/*
 * Lets the user drag entries from listBox1 onto canvas1, where each drop creates a matching
 * control. RadDragAndDropManager drives it: OnDragQuery puts the list item's content in the
 * payload, OnDropQuery lets the canvas accept the drop, and OnDropInfo turns the payload text into
 * a control placed at the drop point.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        internal Canvas canvas1;
        internal ListBox listBox1;

        private Point mousePosition;

        public MainPage()
        {
            InitializeComponent();

            canvas1.AddHandler(RadDragAndDropManager.DropQueryEvent, new EventHandler<DragDropQueryEventArgs>(this.OnDropQuery));
            canvas1.AddHandler(RadDragAndDropManager.DropInfoEvent, new EventHandler<DragDropEventArgs>(this.OnDropInfo));

            listBox1.AddHandler(RadDragAndDropManager.DragInfoEvent, new EventHandler<DragDropEventArgs>(this.OnDragInfo));
            listBox1.AddHandler(RadDragAndDropManager.DragQueryEvent, new EventHandler<DragDropQueryEventArgs>(this.OnDragQuery));
        }

        private void OnDropInfo(object sender, DragDropEventArgs e)
        {
            FrameworkElement destination = e.Options.Destination;

            // Info events arrive for several statuses; a control is added only when a drop onto a
            // Canvas completes.
            if (e.Options.Status == DragStatus.DropComplete && destination is Canvas)
            {
                // The payload is the dragged item's content set in OnDragQuery, so a text item
                // supplies its own name here.
                string userControlName = e.Options.Payload.ToString();
                UserControl userControl = GetDesiredUserControl(userControlName);
                canvas1.Children.Add(userControl);

                // The drag point is treated as root-relative, so subtracting the canvas origin
                // gives a canvas position: a canvas at (50, 20) and a drag point of (130, 70) give
                // Left 80 and Top 50.
                GeneralTransform transform = canvas1.TransformToVisual(null);
                Point leftTop = transform.Transform(new Point(0, 0));
                Point loc = new Point();
                loc.X = e.Options.CurrentDragPoint.X - leftTop.X;
                loc.Y = e.Options.CurrentDragPoint.Y - leftTop.Y;

                userControl.SetValue(Canvas.LeftProperty, loc.X);
                userControl.SetValue(Canvas.TopProperty, loc.Y);
            }
        }

        /// <summary>
        /// Names match exactly and case-sensitively; any other name, including an empty one, gets a
        /// GenericUserControl.
        /// </summary>
        private UserControl GetDesiredUserControl(string userControlName)
        {
            if (userControlName == "TreeView")
            {
                return new TreeViewUserControl();
            }
            if (userControlName == "Ellipse")
            {
                return new EllipseUserControl();
            }
            if (userControlName == "Book")
            {
                return new BookUserControl();
            }
            if (userControlName == "Rectangle")
            {
                return new RectangleUserControl();
            }
            return new GenericUserControl();
        }

        private void OnDropQuery(object sender, DragDropQueryEventArgs e)
        {
            FrameworkElement destination = e.Options.Destination;

            // Only a destination query aimed at a Canvas is accepted.
            if (e.Options.Status == DragStatus.DropDestinationQuery && destination is Canvas)
            {
                e.QueryResult = true;
                e.Handled = true;
            }
        }

        private void OnDragInfo(object sender, DragDropEventArgs e)
        {
        }

        private void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            if (e.Options.Status == DragStatus.DragQuery)
            {
                ListBoxItem source = e.Options.Source as ListBoxItem;
                e.Options.DragCue = source.Content;
                e.Options.Payload = source.Content;
            }

            // QueryResult is set for every status, so any drag that starts in the list is allowed.
            e.QueryResult = true;
            e.Handled = true;
        }
    }
}
