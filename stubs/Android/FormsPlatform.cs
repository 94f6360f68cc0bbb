// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init, the application activity, renderer
// export and the label renderer. Forms.Init hands Xamarin.Forms this phone's services and
// registers the renderers and dependencies that the app's assemblies export.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new PhonePlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                // Gives an empty dictionary, so Device.Styles keys find no style here; the Android
                // platform fills them with its text styles.
                return new ResourceDictionary();
            }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application)
        {
            // Only records the app: no renderers are built and OnStart is not raised, both of
            // which the Android activity does as it starts.
            PhoneRuntime.App = application;
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    /// <summary>
    /// Draws a Label as a TextView holding its text.
    /// </summary>
    public class LabelRenderer
    {
        public Label Element { get; private set; }

        public global::Android.Widget.TextView Control { get; private set; }

        public void SetElement(Label element)
        {
            var oldElement = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<Label>(oldElement, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            if (Control == null)
                Control = new global::Android.Widget.TextView();
            Control.Text = e.NewElement?.Text;
        }
    }
}
