/*
 * Shows the chosen teacher, loads the feedback items through the view model, and on confirmation
 * posts them with the typed comments, then returns to the previous page.
 */
using Ixmenia.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentFeedback : ContentPage
    {
        Teachers teachers;

        public StudentFeedback(Teachers rs)
        {
            InitializeComponent();

            teachers = rs;
            viewModel.Teacher = rs;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            viewModel.LoadStudentFeedbackCommand.Execute(null);

            lbltname.Text = teachers.EmNm;
        }

        async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Answering NO leaves the page open with nothing sent; YES posts, and the page pops
            // only after the post has finished.
            if (await DisplayAlert(Title, "Send Feedback", "YES", "NO"))
            {
                await viewModel.dataStore.PostStudentFeedback(teachers.EmCd, viewModel.StudentFeedback, txtcomments.Text);
                await Navigation.PopAsync();
            }
        }
    }
}
