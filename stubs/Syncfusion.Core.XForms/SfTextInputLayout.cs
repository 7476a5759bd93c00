// Stands in for Syncfusion.XForms.TextInputLayout.SfTextInputLayout: a ContentView whose content
// is its Entry; it holds the properties the XAML sets (floating hint, colours, counter).
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public class SfTextInputLayout : ContentView
    {
        public string Hint { get; set; }

        public string HelperText { get; set; }

        public int CharMaxLength { get; set; }

        public bool ShowCharCount { get; set; }

        public bool EnablePasswordVisibilityToggle { get; set; }

        public Color FocusedColor { get; set; }

        public Color UnfocusedColor { get; set; }
    }
}
