/*
 * A reusable view of social links: each tap handler ignores its arguments and opens one fixed web
 * page in the system browser through Xamarin.Essentials, with no state shared between handlers.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Social : ContentView
    {
        public Social()
        {
            // Loads the XAML-defined layout for this view.
            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Browser.OpenAsync("https://www.facebook.com/exampleorg");
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            Browser.OpenAsync("https://twitter.com/exampleorg");
        }

        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            Browser.OpenAsync("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?view_as=subscriber");
        }

        /// <summary>
        /// Unlike the other three handlers, this one opens the site's home page rather than a
        /// specific account page.
        /// </summary>
        private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            Browser.OpenAsync("https://www.instagram.com/");
        }
    }
}
