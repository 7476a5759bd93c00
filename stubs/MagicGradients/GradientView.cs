// Stands in for MagicGradients.GradientView: holds its gradient source (drawing it is a
// renderer's work and is not rebuilt).
using Xamarin.Forms;

namespace MagicGradients
{
    public class GradientView : View
    {
        public CssGradientSource GradientSource { get; set; }
    }
}
