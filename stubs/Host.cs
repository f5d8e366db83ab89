// The start, doing the plug-in's part: each argument pair drops a list name at a page point "x,y".
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication1;

App app = new();
app.Start();
MainPage page = (MainPage)app.RootVisual;
Console.WriteLine("list: " + string.Join(", ", page.listBox1.Items.Select(item => ((ListBoxItem)item).Content)));
for (int i = 0; i + 1 < args.Length; i += 2)
{
    FrameworkElement item = page.listBox1.Items.First(candidate => (string)((ListBoxItem)candidate).Content == args[i]);
    string[] xy = args[i + 1].Split(',');
    app.Run(() => item.RaiseEvent(FrameworkElement.MouseLeftButtonDownEvent, new()));
    app.Run(() => item.RaiseEvent(FrameworkElement.MouseLeftButtonUpEvent, new() { Position = new(double.Parse(xy[0]), double.Parse(xy[1])) }));
}
foreach (FrameworkElement child in page.canvas1.Children)
{
    Console.WriteLine(child.GetType().Name + " at " + child.GetValue(Canvas.LeftProperty) + "," + child.GetValue(Canvas.TopProperty));
}
app.Stop();
