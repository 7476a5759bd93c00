/*
 * Loads the profile on construction, disables btn1 when it has no route code, and on click opens
 * StuStopage with that profile.
 */
using DorriTia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyProfile : ContentPage
    {
        public MyProfile()
        {
            InitializeComponent();
            viewModel.LoadProfile.Execute(null);
            // Reads Profile right after LoadProfile runs, so Profile must already be set here.
            if (viewModel.Profile.Routecode == null)
            {
                btn1.IsEnabled = false;
            }
          
        }
        private void Button_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new StuStopage(viewModel.Profile));

        }
    }
}
