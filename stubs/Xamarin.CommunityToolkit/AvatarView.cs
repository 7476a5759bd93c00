// Stands in for Xamarin.CommunityToolkit.UI.Views.AvatarView: shows its Text in a Label, in
// TextColor on Color; CornerRadius is held (shaping is a renderer's work).
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// Unlike the toolkit's AvatarView, which can also show an image from its Source, this stub has
    /// no image and shows only the Text.
    /// </summary>
    public class AvatarView : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(AvatarView), null, propertyChanged: (b, o, n) => ((AvatarView)b).label.Text = (string)n);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(AvatarView), Color.Default, propertyChanged: (b, o, n) => ((AvatarView)b).label.BackgroundColor = (Color)n);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AvatarView), Color.Default, propertyChanged: (b, o, n) => ((AvatarView)b).label.TextColor = (Color)n);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(AvatarView), -1d);

        readonly Label label = new Label();

        public AvatarView()
        {
            Content = label;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
