/*
 * Shows a page that asks its view model to load fee receipts whenever it appears.
 */
using DorriTia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeeRecePage : ContentPage
    {
        public FeeRecePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so the receipts reload each time the user comes back
            // to the page.
            viewModel.LoadFeeReceiptsCommand.Execute(null);
        }
    }
}
