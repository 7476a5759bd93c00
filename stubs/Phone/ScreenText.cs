// Part of the phone stand-in (Xamarin.Forms' renderers): draws elements as lines of text and numbers
// what a user can act on; each number's action takes the typed text, or null for a tap.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using SkiaSharp;
using Xamarin.Forms;

namespace Phone
{
    public class ScreenText
    {
        readonly List<string> lines = new List<string>();
        readonly ConditionalWeakTable<ItemsView, List<KeyValuePair<object, View>>> itemViews;

        public ScreenText(ConditionalWeakTable<ItemsView, List<KeyValuePair<object, View>>> itemViews)
        {
            this.itemViews = itemViews;
        }

        public List<Action<string>> Targets { get; } = new List<Action<string>>();

        public override string ToString() => string.Join(Environment.NewLine, lines);

        public void Line(int indent, string text) => lines.Add(new string(' ', indent * 2) + text);

        public int Add(Action<string> act)
        {
            Targets.Add(act);
            return Targets.Count;
        }

        public void Walk(Element element, int indent)
        {
            if (!(element is VisualElement visual) || !visual.IsVisible)
            {
                return;
            }
            switch (element)
            {
                case Label label:
                    var text = WithoutIcons(label.Text);
                    if (Tappable(label))
                    {
                        var icon = string.IsNullOrEmpty(label.Text) ? "" : char.ConvertToUtf32(label.Text, 0).ToString("X");
                        Line(indent, $"[{Add(label, Press(() => Tap(label)))}] {(string.IsNullOrWhiteSpace(text) ? $"(icon {icon})" : text)}");
                    }
                    else if (!string.IsNullOrWhiteSpace(text))
                    {
                        Line(indent, text);
                    }
                    return;
                case Button button:
                    Line(indent, $"[{Add(button, Press(((IButtonController)button).SendClicked))}] [ {button.Text} ]{Off(button)}");
                    return;
                case ImageButton imageButton:
                    Line(indent, $"[{Add(imageButton, Press(((IButtonController)imageButton).SendClicked))}] [ {Name(imageButton.Source)} ]{Off(imageButton)}");
                    return;
                case Image image:
                    // No picture is drawn: a stream source is decoded only for its pixel size, and
                    // other sources show a file name or address.
                    Line(indent, $"(image {(image.Source is StreamImageSource stream ? Size(stream) : Name(image.Source))})");
                    return;
                case Entry entry:
                    Input(entry, entry.Placeholder, entry.IsPassword, indent, entry.SendCompleted);
                    return;
                case Editor editor:
                    Input(editor, editor.Placeholder, false, indent, editor.SendCompleted);
                    return;
                case SearchBar searchBar:
                    Input(searchBar, searchBar.Placeholder, false, indent, ((ISearchBarController)searchBar).OnSearchButtonPressed);
                    return;
                case Picker picker:
                    var choices = string.Join("  ", picker.Items.Select((choice, i) => $"{i + 1}) {choice}"));
                    var chosen = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "-";
                    Line(indent, $"[{Add(picker, t => picker.SelectedIndex = Choice(picker.Items, t))}] {picker.Title}: {chosen}{Off(picker)}   choices: {choices}");
                    return;
                case DatePicker datePicker:
                    Line(indent, $"[{Add(datePicker, t => datePicker.Date = DateTime.Parse(Need(t), CultureInfo.InvariantCulture))}] date: {datePicker.Date.ToString(datePicker.Format)}{Off(datePicker)}");
                    return;
                case TimePicker timePicker:
                    Line(indent, $"[{Add(timePicker, t => timePicker.Time = DateTime.Parse(Need(t), CultureInfo.InvariantCulture).TimeOfDay)}] time: {DateTime.Today.Add(timePicker.Time).ToString(timePicker.Format)}{Off(timePicker)}");
                    return;
                case RadioButton radio:
                    var content = radio.Content is Label radioLabel ? radioLabel.Text : radio.Content;
                    Line(indent, $"[{Add(radio, Press(() => radio.IsChecked = true))}] ({(radio.IsChecked ? "o" : " ")}) {content}{Off(radio)}");
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        Line(indent, "(working...)");
                    }
                    return;
                case WebView webView:
                    // The page is never loaded, only the address of a UrlWebViewSource is shown,
                    // and any other source shows an empty address.
                    Line(indent, $"(web page {(webView.Source as UrlWebViewSource)?.Url})");
                    return;
                case ItemsView itemsView:
                    Items(itemsView, indent);
                    return;
            }
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (element is Grid)
            {
                children = children.OrderBy(c => Grid.GetRow(c)).ThenBy(c => Grid.GetColumn(c));
            }
            if (element is View view && Tappable(view))
            {
                var number = Add(view, Press(() => Tap(view)));
                var start = lines.Count;
                foreach (var child in children.ToList())
                {
                    Walk(child, indent + 1);
                }
                Mark(start, indent, number, "");
                return;
            }
            foreach (var child in children.ToList())
            {
                Walk(child, indent);
            }
        }

        void Items(ItemsView itemsView, int indent)
        {
            var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (items.Count == 0)
            {
                if (itemsView.EmptyView is View emptyView)
                {
                    Walk(emptyView, indent);
                }
                else if (itemsView.EmptyView != null)
                {
                    Line(indent, itemsView.EmptyView.ToString());
                }
                return;
            }
            var selectable = itemsView as SelectableItemsView;
            foreach (var item in items)
            {
                // An item press sets SelectedItem even when SelectionMode is Multiple, and only
                // SelectedItem earns the "* " mark, whereas Xamarin.Forms in Multiple mode keeps
                // the choice in SelectedItems.
                var number = selectable != null && selectable.SelectionMode != SelectionMode.None ? Add(selectable, Press(() => selectable.SelectedItem = item)) : 0;
                var start = lines.Count;
                var view = ItemView(itemsView, item);
                if (view == null)
                {
                    Line(indent + 1, item?.ToString());
                }
                else
                {
                    Walk(view, indent + 1);
                }
                if (number > 0)
                {
                    Mark(start, indent, number, Equals(selectable.SelectedItem, item) ? "* " : "");
                }
            }
        }

        View ItemView(ItemsView itemsView, object item)
        {
            var views = itemViews.GetOrCreateValue(itemsView);
            foreach (var pair in views)
            {
                if (Equals(pair.Key, item))
                {
                    return pair.Value;
                }
            }
            // Each item gets its own template view, kept for as long as the ItemsView lives,
            // whereas Android's CollectionView renderer recycles a few template views across the
            // items as they scroll.
            var view = itemsView.ItemTemplate?.CreateContent() as View;
            if (view != null)
            {
                view.BindingContext = item;
                view.Parent = itemsView;
                views.Add(new KeyValuePair<object, View>(item, view));
            }
            return view;
        }

        void Mark(int start, int indent, int number, string prefix)
        {
            if (lines.Count == start)
            {
                Line(indent, $"[{number}] {prefix}(tap)");
            }
            else
            {
                lines[start] = new string(' ', indent * 2) + $"[{number}] {prefix}" + lines[start].TrimStart();
            }
        }

        void Input(InputView input, string placeholder, bool password, int indent, Action enter)
        {
            var text = string.IsNullOrEmpty(input.Text) ? "_" : password ? new string('*', input.Text.Length) : input.Text;
            var number = Add(input, t =>
            {
                if (t == null)
                {
                    enter();
                }
                else
                {
                    input.Text = t;
                }
            });
            Line(indent, $"[{number}] {(string.IsNullOrEmpty(placeholder) ? "text" : placeholder)}: {text}{Off(input)}");
        }

        int Add(VisualElement element, Action<string> act)
        {
            return Add(t =>
            {
                if (!element.IsEnabled)
                {
                    throw new InvalidOperationException("that one is disabled");
                }
                act(t);
            });
        }

        /// <summary>An action for a tap only: typed text or a choice is refused.</summary>
        public static Action<string> Press(Action action)
        {
            return text =>
            {
                if (text != null)
                {
                    throw new ArgumentException("that one takes a tap, not text");
                }
                action();
            };
        }

        /// <summary>Drops icon-font glyphs (private-use characters), which show as pictures, not text.</summary>
        static string WithoutIcons(string text)
        {
            return text == null ? null : Regex.Replace(text, @"[\uE000-\uF8FF]|[\uDB80-\uDBFF][\uDC00-\uDFFF]", "");
        }

        static bool Tappable(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        /// <summary>
        /// Every TapGestureRecognizer fires on one tap here, whatever its NumberOfTapsRequired,
        /// while Xamarin.Forms' Android renderers fire a recognizer only when its required count of
        /// taps is reached.
        /// </summary>
        static void Tap(View view)
        {
            foreach (var gesture in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            {
                gesture.SendTapped(view);
            }
        }

        static int Choice(IList<string> choices, string text)
        {
            var index = choices.IndexOf(choices.FirstOrDefault(c => string.Equals(c, Need(text), StringComparison.OrdinalIgnoreCase)));
            if (index < 0 && (!int.TryParse(text, out index) || --index < 0 || index >= choices.Count))
            {
                throw new ArgumentException($"no choice '{text}'");
            }
            return index;
        }

        static string Need(string text) => text ?? throw new ArgumentException("give the choice or text after the number");

        static string Off(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

        /// <summary>The picture's size in pixels, read from its data.</summary>
        static string Size(StreamImageSource source)
        {
            using (var stream = source.Stream(CancellationToken.None).GetAwaiter().GetResult())
            {
                var info = SKBitmap.DecodeBounds(stream);
                return $"{info.Width}x{info.Height}";
            }
        }

        public static string Name(ImageSource source) => source is FileImageSource file ? file.File : source is UriImageSource uri ? uri.Uri?.ToString() : "image";
    }
}
