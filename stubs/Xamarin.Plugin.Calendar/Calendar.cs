// Stands in for Xamarin.Plugin.Calendar.Controls.Calendar: the plainest calendar a user can read.
// For each day of the shown Month and Year that has events, it shows the day's number (in the
// day's own indicator colour, else EventIndicatorColor) and the day's events drawn through
// EventTemplate. It redraws when Month, Year or Events change, or when Events is added to or
// cleared. The other properties the XAML sets are held.
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Plugin.Calendar.Interfaces;
using Xamarin.Plugin.Calendar.Models;

namespace Xamarin.Plugin.Calendar.Controls
{
    public class Calendar : ContentView
    {
        public static readonly BindableProperty MonthProperty =
            BindableProperty.Create(nameof(Month), typeof(int), typeof(Calendar), DateTime.Today.Month, propertyChanged: Redraw);

        public static readonly BindableProperty YearProperty =
            BindableProperty.Create(nameof(Year), typeof(int), typeof(Calendar), DateTime.Today.Year, propertyChanged: Redraw);

        public static readonly BindableProperty EventsProperty =
            BindableProperty.Create(nameof(Events), typeof(EventCollection), typeof(Calendar), null, propertyChanged: EventsChanged);

        public static readonly BindableProperty EventTemplateProperty =
            BindableProperty.Create(nameof(EventTemplate), typeof(DataTemplate), typeof(Calendar), null, propertyChanged: Redraw);

        public static readonly BindableProperty EventIndicatorColorProperty =
            BindableProperty.Create(nameof(EventIndicatorColor), typeof(Color), typeof(Calendar), Color.Default, propertyChanged: Redraw);

        public Calendar()
        {
            Content = new StackLayout();
        }

        public int Month
        {
            get => (int)GetValue(MonthProperty);
            set => SetValue(MonthProperty, value);
        }

        public int Year
        {
            get => (int)GetValue(YearProperty);
            set => SetValue(YearProperty, value);
        }

        public EventCollection Events
        {
            get => (EventCollection)GetValue(EventsProperty);
            set => SetValue(EventsProperty, value);
        }

        public DataTemplate EventTemplate
        {
            get => (DataTemplate)GetValue(EventTemplateProperty);
            set => SetValue(EventTemplateProperty, value);
        }

        public Color EventIndicatorColor
        {
            get => (Color)GetValue(EventIndicatorColorProperty);
            set => SetValue(EventIndicatorColorProperty, value);
        }

        /// <summary>
        /// Plain properties, unlike the plugin's bindable ones: they hold the values the XAML sets,
        /// cannot be binding targets, and drawing ignores them.
        /// </summary>
        public Color DaysTitleColor { get; set; }

        public bool CalendarSectionShown { get; set; }

        public bool FooterArrowVisible { get; set; }

        public bool ShowMonthPicker { get; set; }

        public bool ShowYearPicker { get; set; }

        static void EventsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var calendar = (Calendar)bindable;
            if (oldValue is EventCollection oldEvents)
            {
                oldEvents.Changed -= calendar.OnEventsChanged;
            }
            if (newValue is EventCollection newEvents)
            {
                newEvents.Changed += calendar.OnEventsChanged;
            }
            calendar.Draw();
        }

        static void Redraw(BindableObject bindable, object oldValue, object newValue)
        {
            ((Calendar)bindable).Draw();
        }

        void OnEventsChanged(object sender, EventArgs e)
        {
            Draw();
        }

        void Draw()
        {
            var days = new StackLayout();
            if (Events != null)
            {
                foreach (var day in Events.Where(d => d.Key.Year == Year && d.Key.Month == Month).OrderBy(d => d.Key))
                {
                    var colour = (day.Value as IPersonalizableDayEvent)?.EventIndicatorColor ?? EventIndicatorColor;
                    // The day's number is the only date text drawn. No month title, weekday names,
                    // navigation arrows or selection are drawn, and days without events are left
                    // out.
                    days.Children.Add(new Label { Text = day.Key.Day.ToString(), FontAttributes = FontAttributes.Bold, TextColor = colour });
                    foreach (var item in day.Value)
                    {
                        days.Children.Add(DrawEvent(item));
                    }
                }
            }
            Content = days;
        }

        View DrawEvent(object item)
        {
            if (EventTemplate == null)
            {
                return new Label { Text = item?.ToString() };
            }
            var view = (View)EventTemplate.CreateContent();
            view.BindingContext = item;
            return view;
        }
    }
}
