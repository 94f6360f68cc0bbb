// Stand-in for the phone itself: it launches the app's MainLauncher activity as Android does,
// runs taps, async continuations and animation frames on one UI thread, answers the app's alerts
// and action sheets, and tells when the app is idle again. The terminal phone and the tests both
// start the app through it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

public static class PhoneRuntime
{
    private static readonly UiContext Ui = new UiContext();
    private static readonly TimeSpan HangTimeout = TimeSpan.FromSeconds(30);
    private static Thread _uiThread;
    private static Page _shown;

    internal static string AssetFolder { get; private set; }

    internal static string PrivateFolder { get; private set; }

    public static Xamarin.Forms.Application App { get; internal set; }

    /// <summary>
    /// What the phone showed besides the page (alerts, sheets, overlays, opened addresses),
    /// oldest first; whoever reads it clears it.
    /// </summary>
    public static List<string> Lines { get; } = new List<string>();

    /// <summary>
    /// The busy overlay's text while it shows, else null.
    /// </summary>
    public static string Overlay { get; private set; }

    /// <summary>
    /// Answers an action sheet: given its title and choices, returns the chosen text.
    /// </summary>
    public static Func<string, IList<string>, string> Choose { get; set; }

    public static bool IsUiThread => Thread.CurrentThread == _uiThread;

    /// <summary>
    /// The page on top of the navigation stack, under the side menu.
    /// </summary>
    public static Page Page => ((App?.MainPage as FlyoutPage)?.Detail as NavigationPage)?.CurrentPage ?? App?.MainPage;

    /// <summary>
    /// Starts the assembly's MainLauncher activity with its assets beside the assembly and its
    /// preferences and files in privateFolder, which outlasts the run.
    /// </summary>
    public static void Launch(Assembly app, string privateFolder)
    {
        PrivateFolder = Directory.CreateDirectory(privateFolder).FullName;
        AssetFolder = Path.Combine(Path.GetDirectoryName(app.Location), "Assets");
        Android.App.Application.Context = new Context();

        MessagingCenter.Subscribe<Page, AlertArguments>(Ui, Page.AlertSignalName, (page, args) =>
        {
            Print($"[alert] {args.Title}: {args.Message} [{args.Cancel}]");
            args.SetResult(false);
        });
        MessagingCenter.Subscribe<Page, ActionSheetArguments>(Ui, Page.ActionSheetSignalName, (page, args) =>
        {
            var choices = args.Buttons.Concat(new[] { args.Destruction, args.Cancel }).Where(x => x != null).ToList();
            Print($"[sheet] {args.Title}: {string.Join(" | ", choices)}");
            args.SetResult(Choose?.Invoke(args.Title, choices) ?? args.Cancel);
        });

        var launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        var activity = (Activity)Activator.CreateInstance(launcher);
        Run(() => activity.Create(new Bundle()));
    }

    /// <summary>
    /// Runs the action on the UI thread, then keeps the thread going until no async handler is
    /// pending and the page on screen has had its Appearing.
    /// </summary>
    public static void Run(Action action)
    {
        var previous = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(Ui);
        _uiThread = Thread.CurrentThread;
        try
        {
            action();
            while (true)
            {
                if (Ui.TryTake(out var work, TimeSpan.Zero))
                {
                    work();
                    continue;
                }
                if (Ui.Pending > 0)
                {
                    if (!Ui.TryTake(out work, HangTimeout))
                        throw new TimeoutException("The app did not become idle.");
                    work();
                    continue;
                }
                var leaf = Leaf(Page);
                if (leaf == _shown)
                    break;
                // A page on screen has its platform, so its alerts are sent at once.
                foreach (var page in new[] { App.MainPage, Page, leaf })
                    ((IVisualElementController)page).IsPlatformEnabled = true;
                _shown?.SendDisappearing();
                _shown = leaf;
                leaf.SendAppearing();
            }
        }
        finally
        {
            _uiThread = null;
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }

    /// <summary>
    /// Draws a label through the renderer the app registered for labels.
    /// </summary>
    public static LabelRenderer Draw(Label label)
    {
        var renderer = (LabelRenderer)Activator.CreateInstance(Registrar.Registered.GetHandlerType(typeof(Label)));
        renderer.SetElement(label);
        return renderer;
    }

    internal static void Post(Action action)
    {
        Ui.Post(_ => action(), null);
    }

    internal static void Print(string line)
    {
        lock (Lines)
        {
            Lines.Add(line);
        }
    }

    internal static void ShowOverlay(string text)
    {
        if (text != null)
            Print("[busy] " + text);
        Overlay = text;
    }

    private static Page Leaf(Page page)
    {
        return page is TabbedPage tabbed ? tabbed.CurrentPage : page;
    }

    private sealed class UiContext : SynchronizationContext
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private int _pending;

        /// <summary>
        /// Async void methods, the app's handlers among them, started and not yet finished.
        /// </summary>
        public int Pending => Volatile.Read(ref _pending);

        public override void Post(SendOrPostCallback d, object state)
        {
            _queue.Add(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (!IsUiThread)
                throw new InvalidOperationException("Send is only used on the UI thread.");
            d(state);
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref _pending);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref _pending);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public bool TryTake(out Action work, TimeSpan timeout)
        {
            return _queue.TryTake(out work, timeout);
        }
    }
}
