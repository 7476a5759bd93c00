/*
 * Reloads student dues each time this page appears, and its pay command opens a payment page for
 * the chosen due.
 */
using DorriTia.Services;
using Ixmenia.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeeDuePage : ContentPage
    {
        public FeeDuePage()
        {
            InitializeComponent();
            viewModel.PayNow = new Command(async (object e) =>
            {
                // The parameter is cast with "as", so anything other than a StuDue reaches
                // PaynowFee as null.
                var o = e as StuDue;
                await this.Navigation.PushAsync(new PaynowFee(o));
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including the return from the payment page, so the dues
            // list is reloaded then too.
            viewModel.LoadStuduesCommand.Execute(null);
        }

       
    }
}
