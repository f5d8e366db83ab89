/*
 * Drives the App through its Start and Run entry points and checks the page it builds. It checks
 * the list and the empty canvas after start, where list names dropped at given points end up, and
 * how an exception escaping Run is written out. xUnit makes a new instance of the class for each
 * test, so every test gets a fresh App, and the constructor has already started it before any
 * assertion runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication1;
using Xunit;

public class AppTests
{
    private readonly App app = new();

    public AppTests() => app.Start();

    private MainPage Page => (MainPage)app.RootVisual;

    [Fact]
    public void StartShowsTheNamesAndAnEmptyCanvas()
    {
        Assert.Equal("TreeView Ellipse Book Rectangle Triangle", string.Join(" ", Page.listBox1.Items.Select(item => ((ListBoxItem)item).Content)));
        Assert.Empty(Page.canvas1.Children);
    }

    [Fact]
    public void ANameDroppedOnTheCanvasPlacesItsControlThere()
    {
        // Ellipse, Triangle (no control has its name), then Book onto the list.
        foreach ((int index, double x, double y) in new[] { (1, 300.0, 200.0), (4, 150, 80), (2, 50, 50) })
        {
            FrameworkElement item = Page.listBox1.Items[index];
            // Press and release are separate Run calls, so anything the page queues on the
            // dispatcher during the press has already run before the release is raised.
            app.Run(() => item.RaiseEvent(FrameworkElement.MouseLeftButtonDownEvent, new()));
            app.Run(() => item.RaiseEvent(FrameworkElement.MouseLeftButtonUpEvent, new() { Position = new(x, y) }));
        }

        Assert.Equal("EllipseUserControl Ellipse 200,150 GenericUserControl TextBlock 50,30", string.Join(" ", Page.canvas1.Children.Select(child =>
            child.GetType().Name + " " + ((UserControl)child).Content.GetType().Name + " " + child.GetValue(Canvas.LeftProperty) + "," + child.GetValue(Canvas.TopProperty))));
    }

    [Fact]
    public void AnUncaughtExceptionIsReportedToThePage()
    {
        StringWriter page = new();
        // Console.SetError is process-wide and is not restored here, so later standard-error
        // output in the same run also lands in this writer.
        Console.SetError(page);
        app.Run(() => throw new Exception("say \"no\"\r\nnow"));

        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application say 'no'\\nnow", page.ToString());
    }
}
