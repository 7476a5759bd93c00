/*
 * Shows a page that keeps an expected one-time code and login id from its caller. On button press
 * it compares the typed text with that code, then opens the password-change page for that login or
 * shows an error.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtpInput : ContentPage
    {
        string _otp;
        string _loginid;

        public OtpInput(string otp, string loginId)
        {
            InitializeComponent();
            _otp = otp;
            _loginid = loginId;
        }
        private async void Button_Clicked(object sender, EventArgs e)
        {
            // Exact, case-sensitive string comparison with no trimming.
            if (otptext.Text == _otp)
            {
                // The new page is pushed onto the stack, so going back returns here.
                await Navigation.PushAsync(new ChPassword(true,_loginid));
            }
            else
            {
                await DisplayAlert("Error", "You entered wrong OTP number.", "Ok");
            }
        }
    }
}
