// Stands in for Xamarin.Plugin.Calendar.Interfaces.IPersonalizableDayEvent: a day's events that
// carry their own colours.
using Xamarin.Forms;

namespace Xamarin.Plugin.Calendar.Interfaces
{
    public interface IPersonalizableDayEvent
    {
        Color? EventIndicatorColor { get; set; }
        Color? EventIndicatorSelectedColor { get; set; }
        Color? EventIndicatorTextColor { get; set; }
        Color? EventIndicatorSelectedTextColor { get; set; }
    }
}
