/*
 * Lets a student post a daily note and shows today's date each time the page appears. The toolbar
 * handler checks the note's length, stamps the login id on the view model's record, runs its post
 * command and reads the command's Response to pick an error or success alert.
 */
using DorriTia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StuDailyNotes : ContentPage
    {
        public StuDailyNotes()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Day, abbreviated month name and four-digit year, formatted in the current culture.
            txtdate.Text = "Date: " + DateTime.Now.ToString("dd-MMM-yyyy");
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Save the note and show an alert to the user
            if ((viewModel.DailyNotesRecord.Stunotes?.Length ?? 0) < 10)
            {
                // A null note counts as length 0, so null or anything under 10 characters (e.g. 9)
                // lands here.
                await DisplayAlert("Alert", "Please enter a note.", "OK");
            }
            else
            {
                // Set before Execute so the posted record carries the logged-in id.
                viewModel.DailyNotesRecord.Stuno = Models.MyUtils.LoginId;
                viewModel.PostNotes.Execute(null);
                // Null or empty Response means failure, and the page stays open.
                if (string.IsNullOrEmpty(viewModel.Response))
                {
                    await DisplayAlert("Error", "Error occured.try again.", "OK");
                    return;
                }

                await DisplayAlert("Success", "Note posted successfully.", "OK");
                // Closes the page only after a successful post.
                await Navigation.PopAsync();
            }
        }
    }
}
