/*
 * Gives every Xamarin.Forms Label on Android a bundled asset font, picked each time the renderer
 * attaches to a new element.
 */
using Android.Graphics;
using Syvavo.KeyToSteel.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Label), typeof(CustomLabelRenderer))]
namespace Syvavo.KeyToSteel.Droid.Renderers
{
    public class CustomLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // A detached label leaves no element to pick a font for.
            if (e.NewElement == null)
                return;

            // Only the Bold flag counts: Bold or Bold with Italic loads the bold file, while
            // Italic alone or no attributes loads the light one.
            var fontFile = Element.FontAttributes.HasFlag(FontAttributes.Bold) ? "IRANSans-Bold-web.ttf" : "IRANSans-Light-web.ttf";

            Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, fontFile);
        }
    }
}
