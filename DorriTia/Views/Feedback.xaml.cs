/*
 * Validates and submits a feedback form held by viewModel, stamping it with today's date and the
 * login id, then alerts the user and returns to the previous page on success.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DorriTia.Models;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Feedback : ContentPage
    {
        public Feedback()
        {
            InitializeComponent();
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // A blank subject or blank comments stops submission before any field is stamped or
            // sent.
            if (string.IsNullOrEmpty(viewModel.Feedback.Subject) || string.IsNullOrEmpty(viewModel.Feedback.Comments))
            {
                await DisplayAlert("Info", "All columns must be fill.", "ok");
                return;
            }
            viewModel.Feedback.Fdate = DateTime.Now.Date;
            viewModel.Feedback.Regno = MyUtils.LoginId;
            // Date and registration number are set first so the command sends them; an empty
            // Response afterwards counts as failure.
            viewModel.PostFeedback.Execute(null);
            if (string.IsNullOrEmpty(viewModel.Response))
            {
                await DisplayAlert("Error", "Error occured.try again.", "ok");
                return;
            }
            await DisplayAlert("Info", "Thanks for your valuable feedback.we get back you soon.", "ok");
            
            // Runs only after the thanks alert is dismissed.
            await Navigation.PopAsync();

        }


    }
}
