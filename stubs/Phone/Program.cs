// Stand-in for the phone's screen and touch: starts the Android head's MainLauncher activity
// through PhoneRuntime, prints the page on screen as text and reads typed taps from standard
// input. An optional argument names the app's private folder (default: ~/.local/share/KeyToSteel).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;

// Stands in for the phone's screen and touch with a terminal. After launch it prints the page on
// top and numbers each visible entry, picker, switch, button and list as it prints them. Each
// typed command acts on a control by that number through PhoneRuntime.Run. After a command that
// did not fail, the page is printed again and the numbers are handed out afresh.
var folder = args.Length > 0
    ? args[0]
    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KeyToSteel");
var controls = new List<View>();

PhoneRuntime.Choose = (title, choices) =>
{
    Flush();
    for (var i = 0; i < choices.Count; i++)
        Console.WriteLine($"  {i + 1}. {choices[i]}");
    Console.Write("choose> ");
    var line = Console.ReadLine()?.Trim();
    Console.WriteLine();
    // A real action sheet answers only with one of its buttons, but here any typed text that is
    // not a listed number is passed back as the answer.
    return int.TryParse(line, out var n) && n >= 1 && n <= choices.Count ? choices[n - 1] : line;
};

PhoneRuntime.Launch(typeof(Syvavo.KeyToSteel.Droid.MainActivity).Assembly, folder);
Show();

while (true)
{
    Console.Write("> ");
    var line = Console.ReadLine();
    if (line == null || line.Trim() == "quit")
        break;
    Console.WriteLine();
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    try
    {
        if (!Do(words))
            Console.WriteLine("commands: menu [N], type N TEXT, pick N CHOICE, toggle N, tap N, select N ROW, tab N, back, quit");
    }
    catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException || e is InvalidCastException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("no such control or choice: " + line);
        continue;
    }
    Show();
}

bool Do(string[] words)
{
    var root = (FlyoutPage)PhoneRuntime.App.MainPage;
    int Number(int i) => int.Parse(words[i]);
    View Control(int i) => controls[Number(i) - 1];
    string Rest(int i) => words.Length > i ? words[i] : "";

    switch (words[0])
    {
        case "menu":
            var menu = root.Flyout.FindByName<ListView>("MenuListView");
            var items = menu.ItemsSource.Cast<object>().ToList();
            if (words.Length == 1)
            {
                Console.WriteLine($"== {root.Flyout.Title} ==");
                for (var i = 0; i < items.Count; i++)
                    Console.WriteLine($"  {i + 1}. {string.Join(" ", Texts(Row(menu, items[i])))}");
                return true;
            }
            PhoneRuntime.Run(() => menu.SelectedItem = items[Number(1) - 1]);
            return true;
        case "type":
            PhoneRuntime.Run(() => ((Entry)Control(1)).Text = Rest(2));
            return true;
        case "pick":
            var picker = (Picker)Control(1);
            var choice = Rest(2);
            var index = int.TryParse(choice, out var n) ? n - 1 : picker.Items.IndexOf(choice);
            if (index < 0 || index >= picker.Items.Count)
                throw new ArgumentOutOfRangeException();
            PhoneRuntime.Run(() => picker.SelectedIndex = index);
            return true;
        case "toggle":
            var toggle = (Switch)Control(1);
            PhoneRuntime.Run(() => toggle.IsToggled = !toggle.IsToggled);
            return true;
        case "tap":
            var button = (Button)Control(1);
            if (button.IsEnabled)
                PhoneRuntime.Run(() => ((IButtonController)button).SendClicked());
            return true;
        case "select":
            var list = (ListView)Control(1);
            var item = list.ItemsSource.Cast<object>().ElementAt(Number(2) - 1);
            PhoneRuntime.Run(() => list.SelectedItem = item);
            return true;
        case "tab":
            var tabbed = (TabbedPage)PhoneRuntime.Page;
            PhoneRuntime.Run(() => tabbed.CurrentPage = tabbed.Children[Number(1) - 1]);
            return true;
        case "back":
            var navigation = (NavigationPage)root.Detail;
            if (navigation.StackDepth > 1)
                PhoneRuntime.Run(() => navigation.PopAsync());
            return true;
    }
    return false;
}

void Flush()
{
    lock (PhoneRuntime.Lines)
    {
        foreach (var line in PhoneRuntime.Lines)
            Console.WriteLine(line);
        PhoneRuntime.Lines.Clear();
    }
}

void Show()
{
    Flush();
    controls.Clear();
    var page = PhoneRuntime.Page;
    Console.WriteLine($"== {page.Title} ==");
    if (page is TabbedPage tabbed)
    {
        Console.WriteLine("tabs: " + string.Join("  ", tabbed.Children.Select((c, i) =>
            c == tabbed.CurrentPage ? $"[{i + 1}. {c.Title}]" : $"{i + 1}. {c.Title}")));
        page = tabbed.CurrentPage;
    }
    Print(page, "");
    Console.WriteLine();
}

void Print(Element element, string indent)
{
    if (element is VisualElement visual && !visual.IsVisible)
        return;
    switch (element)
    {
        case Label label:
            var text = PhoneRuntime.Draw(label).Control.Text;
            if (!string.IsNullOrWhiteSpace(text))
                Console.WriteLine(indent + text.Replace(Environment.NewLine, Environment.NewLine + indent));
            return;
        case Entry entry:
            controls.Add(entry);
            Console.WriteLine($"{indent}#{controls.Count} [entry] {entry.Text}");
            return;
        case Picker picker:
            controls.Add(picker);
            Console.WriteLine($"{indent}#{controls.Count} [picker] {picker.SelectedItem} ({picker.Items.Count} choices)");
            return;
        case Switch toggle:
            controls.Add(toggle);
            Console.WriteLine($"{indent}#{controls.Count} [switch] {(toggle.IsToggled ? "on" : "off")}");
            return;
        case Button button:
            controls.Add(button);
            Console.WriteLine($"{indent}#{controls.Count} [button] {button.Text}{(button.IsEnabled ? "" : " (disabled)")}");
            return;
        case ListView list:
            controls.Add(list);
            var items = list.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            Console.WriteLine($"{indent}#{controls.Count} [list] {items.Count} rows");
            for (var i = 0; i < items.Count; i++)
            {
                var row = Row(list, items[i]);
                var dimmed = row.Descendants().OfType<VisualElement>().Any(v => v.Opacity < 1) ? " (dimmed)" : "";
                Console.WriteLine($"{indent}  {i + 1}. {string.Join(" | ", Texts(row))}{dimmed}");
            }
            return;
    }
    foreach (var child in ((IElementController)element).LogicalChildren)
        Print(child, indent);
}

View Row(ListView list, object item)
{
    var cell = (ViewCell)list.ItemTemplate.CreateContent();
    cell.BindingContext = item;
    return cell.View;
}

IEnumerable<string> Texts(View row)
{
    return row.Descendants().OfType<Label>().Where(l => l.IsVisible)
        .Select(l => PhoneRuntime.Draw(l).Control.Text).Where(t => !string.IsNullOrWhiteSpace(t))
        .Select(t => t.Replace(Environment.NewLine, " "));
}
