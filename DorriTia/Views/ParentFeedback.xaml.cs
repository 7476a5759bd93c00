/*
 * Shows parent feedback for one teacher: the constructor passes the teacher to the view model,
 * each appearance reloads feedback and shows the name, and a confirmed toolbar tap posts the
 * feedback and comments, then leaves the page.
 */
using Ixmenia.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParentFeedback : ContentPage
    {
        Teachers teachers;
        public ParentFeedback(Teachers rs)
        {
            InitializeComponent();
            teachers = rs;
            viewModel.Teacher = rs;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.LoadParentFeedbackCommand.Execute(null);
            lbltname.Text = teachers.EmNm;
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Choosing NO keeps the page open and sends nothing.
            if (await DisplayAlert(Title, "Send Feedback", "YES", "NO"))
            {
                await viewModel.dataStore.PostParentFeedback(teachers.EmCd, viewModel.ParentFeedback, txtcomments.Text);
                // The page closes only after the post has finished.
                await Navigation.PopAsync();
            }
        }
    }
}
