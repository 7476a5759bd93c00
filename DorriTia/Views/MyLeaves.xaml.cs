/*
 * Shows leaves from the view model and reloads and rebinds the list each time the page appears.
 * The view model's OpenAttach command opens the attachment page, and the toolbar item opens the
 * leave-application page.
 */
using DorriTia.Models;
using DorriTia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyLeaves : ContentPage
    {
        public MyLeaves()
        {
            InitializeComponent();
            viewModel.OpenAttach = new Command((e) => ExecuteOpenAttach(e));

        }

        void ExecuteOpenAttach(object e)
        {
            // Parameters that are not a Stuleave2 are ignored, so nothing opens.
            if (e is Stuleave2 std)
            {
                Navigation.PushAsync(new viewAtch(std));
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so returning from ApplyLeave reloads the list.
            viewModel.LoadLeaves.Execute(null);

            // Clearing the source first makes the list rebind even when Leaves is still the same
            // collection instance.
            dlist.ItemsSource = null;
            dlist.ItemsSource = viewModel.Leaves;
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ApplyLeave());
        }
    }
}
