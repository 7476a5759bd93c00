// Stands in for MagicGradients.CssGradientSource: holds the CSS gradient the XAML gives.
namespace MagicGradients
{
    public class CssGradientSource
    {
        public string Stylesheet { get; set; }
    }
}
