// Stands in for Xamarin.Plugin.Calendar.Models.EventCollection: each day's events, keyed by date;
// Add and Clear tell the calendar showing it to redraw.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xamarin.Plugin.Calendar.Models
{
    public class EventCollection : Dictionary<DateTime, ICollection>
    {
        internal event EventHandler Changed;

        public new void Add(DateTime date, ICollection events)
        {
            base.Add(date, events);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public new void Clear()
        {
            base.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
