/*
 * Lets the user choose how much of a student due to pay, writes that amount into the due's
 * PaidAmt, then opens the URL that viewModel builds with the device's default handler.
 */
using Ixmenia.Shared;
using DorriTia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaynowFee : ContentPage
    {
        /// <summary>
        /// This constructor sets no due and no option on viewModel.
        /// </summary>
        public PaynowFee()
        {
            InitializeComponent();
        }

        public PaynowFee(StuDue due)
        {
            InitializeComponent();
            viewModel.SelectedStuDue = due;
            // Option "1" is preselected, so the full amount is the default choice.
            viewModel.Option = "1";
        }

        async void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            // With no option chosen, nothing is assigned and no URL is opened.
            if (viewModel.Option == null)
            {
                await DisplayAlert("Alert", "Please select an option", "OK");
                return;
            }
            // "1" pays Amount, "2" Half and "3" Minimum; any other non-null value keeps the
            // existing PaidAmt but still opens the URL.
            if (viewModel.Option == "1")
            {
                viewModel.SelectedStuDue.PaidAmt = viewModel.SelectedStuDue.Amount;
            }
            if (viewModel.Option == "2")
            {
                viewModel.SelectedStuDue.PaidAmt = viewModel.SelectedStuDue.Half;
            }
            if(viewModel.Option == "3")
            {
                viewModel.SelectedStuDue.PaidAmt = viewModel.SelectedStuDue.Minimum;
            }
            // The URL is built only after PaidAmt has been assigned.
            await Xamarin.Essentials.Launcher.OpenAsync(viewModel.GetURL());
        }
    }
}
