/*
 * Each time this page appears, it asks the data store for an address and opens that address with
 * the platform launcher.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Alumniform : ContentPage
    {
        public Alumniform()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var dataStore = new Services.DataStore();
            // The address is awaited before the Uri is built, and the Uri constructor throws if
            // the returned string is not a well-formed absolute address.
            await Xamarin.Essentials.Launcher.OpenAsync(new Uri(await dataStore.AlumniForm()));
        }
    }
}
