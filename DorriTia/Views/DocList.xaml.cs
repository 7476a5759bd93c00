/*
 * Shows documents sorted by title and opens the chosen one's download link outside the app. Each
 * time the page appears, its view model loads documents before the sorted list is bound; a
 * selection joins the data store's base address with the document's id.
 */
using DorriTia.ViewModels;
using Ixmenia.Shared;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocList : ContentPage
    {
        StuViewModel viewModel;
        public DocList()
        {
            InitializeComponent();
            viewModel = new StuViewModel();
            BindingContext = viewModel;

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.LoadDocs.Execute(null);
            // OrderBy is deferred, so the list reads Docs when it enumerates, not here.
            dlist.ItemsSource = viewModel.Docs.OrderBy(o => o.Title);
        }
        async void dlist_SelectionChanged(System.Object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection != null && e.CurrentSelection.Count > 0)
            {
                var se = e.CurrentSelection[0] as Downloads;
                // For id 5, this gives the base address followed by /student/downloadfile?id=5.
                await Launcher.OpenAsync(string.Format("{0}/student/downloadfile?id={1}", viewModel.dataStore.RestUrl, se.Id));
            }
        }
    }
}
