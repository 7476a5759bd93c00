// Stands in for Xamarin.Forms.PancakeView.PancakeView: a ContentView that holds its corner radius
// and gradient stops (drawing them is a renderer's work and is not rebuilt).
using Xamarin.Forms;

namespace Xamarin.Forms.PancakeView
{
    public class PancakeView : ContentView
    {
        public CornerRadius CornerRadius { get; set; }

        public GradientStopCollection BackgroundGradientStops { get; set; }
    }
}
