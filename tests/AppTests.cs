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
}
