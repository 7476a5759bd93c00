/*
 * Code-behind for an alert list page. Each time the page appears it runs the view model's load
 * command, shows its alerts, then awaits a data store update. Typed search text filters the shown
 * alerts, and the reply command opens a reply page for one alert.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DorriTia.ViewModels;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAlerts : ContentPage
    {
        public MyAlerts()
        {
            InitializeComponent();
            viewModel.ReplyCommand = new Command(ExecuteReply);
        }
        void ExecuteReply(object e)
        {
            // A parameter that is not an AlertList becomes null, and that null is passed to
            // ReplyAlert.
            var x = e as Ixmenia.Shared.AlertList;            
            Navigation.PushAsync(new ReplyAlert(x));

        }
 
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            viewModel.LoadAlerts.Execute(null);
            // The full collection is bound here; the search handler later swaps in a filtered
            // copy.
            dlist.ItemsSource = viewModel.AlertLists;
            await viewModel.dataStore.UpdateAlerts();
        }

        private void txtsearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            var text = e.NewTextValue ?? "";
            // Matching ignores case and treats a null title or message as empty, so "rain" matches
            // the title "Heavy Rain" and empty text matches every alert. The result is a snapshot
            // list, so later changes to AlertLists don't show until the text changes again.
            dlist.ItemsSource = viewModel.AlertLists.Where(w => (w.Title ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                || (w.Msg ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }
    }
}
