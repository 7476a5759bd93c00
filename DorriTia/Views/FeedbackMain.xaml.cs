/*
 * Offers two feedback routes, each opening SelectTeacher with a different number.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackMain : ContentPage
    {
        public FeedbackMain()
        {
            InitializeComponent();


        }

        private void parentbtn_Clicked(object sender, EventArgs e)
        {
            // The argument 1 marks this route; the student button passes 2.
            Navigation.PushAsync(new SelectTeacher(1));
        }

        private void stubtn_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new SelectTeacher(2));
        }
    }
}
