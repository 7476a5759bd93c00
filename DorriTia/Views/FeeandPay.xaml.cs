/*
 * Shows a fee statement web page for the logged-in user inside a web view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DorriTia.Models;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeeandPay : ContentPage
    {
        public FeeandPay()
        {
            InitializeComponent();


        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Set on every appearance rather than in the constructor, so the query always carries
            // the current login id.
            webv.Source = "https://203.0.113.10:8080/ords/ixmenia/r/gnesapp/feestatement?P62_REGNO=" + MyUtils.LoginId;


        }

    }
}
