/*
 * Each time the page appears, it runs the view model's LoadLinks command and shows its Links
 * newest first by Cdate; choosing an item opens that link's Linkurl through the platform launcher.
 */
using Ixmenia.Shared;
using DorriTia.ViewModels;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkList : ContentPage
    {
        StuViewModel viewModel;
        public LinkList()
        {
            InitializeComponent();

            // One view model lives as long as the page, so every OnAppearing reloads into the same
            // instance.
            viewModel = new StuViewModel();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            viewModel.LoadLinks.Execute(null);
            // OrderByDescending is deferred, so the sort runs when the list enumerates its source.
            dlist.ItemsSource = viewModel.Links.OrderByDescending(o => o.Cdate);
        }

        private async void dlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection != null && e.CurrentSelection.Count > 0)
            {
                // Only the first selected item is opened.
                await Launcher.OpenAsync((e.CurrentSelection[0] as Links).Linkurl);
            }
        }
    }
}
