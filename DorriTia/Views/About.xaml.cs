/*
 * Code-behind for an about page whose tap handlers each pass one fixed contact target to a
 * Xamarin.Essentials service, opening the phone dialer, the browser, a map location or a mail
 * client.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class About : ContentPage
    {
        public About()
        {
            // Builds the controls declared in the page's XAML layout.
            InitializeComponent();
        }

        void TapGestureRecognizer_phone1(object sender, System.EventArgs e)
        {
            PhoneDialer.Open("+91-5550100001");
        }

        void TapGestureRecognizer_phone2(object sender, System.EventArgs e)
        {
            PhoneDialer.Open("+91-5550100002");
        }

        void TapGestureRecognizer_web(object sender, System.EventArgs e)
        {
            Browser.OpenAsync("http://society.example/");
        }

        void TapGestureRecognizer_address(object sender, System.EventArgs e)
        {
            // Launcher opens the map address with the platform's default handler for the link.
            Launcher.OpenAsync("https://www.google.com/maps?ll=10.000000,20.000000&z=16&t=m&hl=en-US&gl=IN");
        
        }
        void TapGestureRecognizer_email(object sender, System.EventArgs e)
        {
            // The mailto scheme makes the launcher open a mail client with the address filled in.
            Launcher.OpenAsync(new Uri("mailto:info@society.example"));
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            // Dials the same number as TapGestureRecognizer_phone1.
            Xamarin.Essentials.PhoneDialer.Open("+91-5550100001");
        }
    }
}
