/*
 * A generic list that the calendar plugin can treat as a personalizable day event, so a day's
 * items are kept together with optional indicator colors. The four constructors mirror List<T>
 * construction, with one extra that sets only the two indicator colors.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace DorriTia.Models
{
    public class DayEventCollection<T> : List<T>, Xamarin.Plugin.Calendar.Interfaces.IPersonalizableDayEvent
    {
        public DayEventCollection() : base()
        { }

        /// <summary>
        /// This overload starts with an empty list and leaves both text colors null.
        /// </summary>
        public DayEventCollection(Color? eventIndicatorColor, Color? eventIndicatorSelectedColor)
        {
            EventIndicatorColor = eventIndicatorColor;
            EventIndicatorSelectedColor = eventIndicatorSelectedColor;
        }

        public DayEventCollection(IEnumerable<T> collection) : base(collection)
        { }

        public DayEventCollection(int capacity) : base(capacity)
        { }

        public Color? EventIndicatorColor { get; set; }
        public Color? EventIndicatorSelectedColor { get; set; }
        public Color? EventIndicatorTextColor { get; set; }
        public Color? EventIndicatorSelectedTextColor { get; set; }
    }
}
