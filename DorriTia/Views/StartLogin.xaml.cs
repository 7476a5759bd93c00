/*
 * Shows a start page that, on each appearance, asks its view model to load campus entries and
 * binds them to a list, then opens a login page for the entry tapped.
 */
using DorriTia.ViewModels;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartLogin : ContentPage
    {
        private LoginViewModel viewModel;

        public StartLogin()
        {
            InitializeComponent();
            viewModel = new LoginViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.LoadCampus.Execute(null);
            dlist.ItemsSource = viewModel.MyCampus;
        }
        private async void dlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection != null)
            {
                // Only the first selected item is used. The as cast yields null for any other
                // type.
                var s = (e.CurrentSelection)[0] as Ixmenia.Shared.Macompanies;
                await Navigation.PushAsync(new LoginPage(s));
            }
        }
    }
}
