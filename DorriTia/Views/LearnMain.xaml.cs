/*
 * Gives the view model an OpenPage command that takes a string key and pushes the matching page
 * onto the navigation stack: LinkList for "links", LecplansView for "learn".
 */
using System;
using System.Threading.Tasks;
using DorriTia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LearnMain : ContentPage
    {
        public LearnMain()
        {
            InitializeComponent();

            viewModel.OpenPage = new Command(async (e) => await ExecuteOpenPage(e));
        }

        private async Task ExecuteOpenPage(object e)
        {
            // A parameter that isn't a string becomes null and, like any unknown key, leaves
            // navigation unchanged.
            switch (e as string)
            {
                case "links":
                    await Navigation.PushAsync(new LinkList());
                    break;
                case "learn":
                    await Navigation.PushAsync(new LecplansView());
                    break;
                default:
                    break;
            }
        }
    }
}
