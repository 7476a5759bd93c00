/*
 * Page that reloads its notes through the view model each time it appears, and opens a
 * StuDailyNotes page from a toolbar item.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DorriTia.Models;
using DorriTia.ViewModels;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class myNotes : ContentPage
    {
        public myNotes()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so notes reload after returning from the pushed page.
            viewModel.LoadNotes.Execute(null);
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Pushes onto this page's navigation stack; popping back triggers OnAppearing.
            Navigation.PushAsync(new StuDailyNotes());
        }
    }
}
