/*
 * Lists teachers and, when one is selected, pushes a feedback page for that teacher, the kind of
 * page chosen by the feedbackType fixed at construction.
 */
using Ixmenia.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectTeacher : ContentPage
    {
        int feedbackType;

        /// <summary>
        /// feedbackType 1 opens the parent's feedback, 2 the student's.
        /// </summary>
        public SelectTeacher(int feedbackType)
        {
            InitializeComponent();
            this.feedbackType = feedbackType;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearing, so the list reloads also when the user comes back from a
            // feedback page.
            viewModel.LoadTeachersCommand.Execute(null);
        }

        private async void dlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection != null && e.CurrentSelection.Count > 0)
            {
                // A selected item that is not a Teachers becomes null here and is passed on to the
                // page as is.
                var teacher = e.CurrentSelection[0] as Teachers;
                // Values other than 1 and 2 match neither branch, so the selection then opens
                // nothing.
                if (feedbackType == 1)
                {
                    await Navigation.PushAsync(new ParentFeedback(teacher));
                }
                if (feedbackType == 2)
                {
                    await Navigation.PushAsync(new StudentFeedback(teacher));
                }
            }
        }
    }
}
