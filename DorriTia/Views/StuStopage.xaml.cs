/*
 * Shows a student's route stops: the constructor puts the route name in the title and the profile
 * in the view model, and each appearance runs the load command and binds the stops.
 */
using DorriTia.ViewModels;
using Ixmenia.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StuStopage : ContentPage
    {
        public StuStopage(DStudents _profile)
        {
            InitializeComponent();
            Title = _profile.Routename;
            viewModel.Profile = _profile;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.LoadStopage.Execute(null);
            // Rebound on every appearance, after the load command has run.
            dlist.ItemsSource = viewModel.Stopages;
        }
    }
}
