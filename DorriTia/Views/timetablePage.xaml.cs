/*
 * Reloads the timetable sessions through the view model each time the page appears, so returning
 * to it fetches them again.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class timetablePage : ContentPage
    {
        public timetablePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.LoadSessionsCommand.Execute(null);
        }
    }
}
