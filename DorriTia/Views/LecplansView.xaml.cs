/*
 * Xamarin.Forms page that builds its compiled XAML layout, then has its view model load lecplans
 * when shown.
 */
using DorriTia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LecplansView : ContentPage
    {
        public LecplansView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            // Runs on every appearance, so returning to the page loads again; the page itself is
            // the command parameter.
            viewModel.LoadLecPlansCommand.Execute(this);
        }
    }
}
