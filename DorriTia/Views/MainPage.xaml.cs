/*
 * Serves as the dashboard page. Construction wires the view model's OpenPage command to a
 * key-based navigator, fetches the server's app version and starts loading alerts. Each time the
 * page appears, it shows the stored login name and offers an update when the fetched version
 * differs from the installed build. It then loads the profile and hides most tiles when the
 * profile status is "N". The toolbar handler clears shared values and replaces the application
 * root with a fresh login page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixmenia.Shared;
using System.Threading.Tasks;
using DorriTia.ViewModels;
using DorriTia.Models;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// These hold the most recently created attendance and profile pages; each matching
        /// navigation replaces them with a new instance.
        /// </summary>
        MyAtn myatn;
        MyProfile profile;
        public Command OpenPage { get; set; }
        public MainPage()
        {
            InitializeComponent();
            // Tiles bound to the view model's OpenPage pass a key string as the command parameter,
            // and ExecuteOpenPage dispatches on that key.
            this.viewModel.OpenPage = new Command(async (e) => await ExecuteOpenPage(e));
            // Blocks the constructor until the version arrives; Task.Run keeps the awaited
            // continuation off the UI thread that .Result is blocking. OnAppearing compares
            // against this value, so it must be set first.
            DorriTia.Models.MyUtils.AppVersion = Task.Run(async () => await viewModel.dataStore.GetAppVersion()).Result;
            this.viewModel.Profile = new DStudents();
            viewModel.LoadAlerts.Execute(null);
        }

        private async Task ExecuteOpenPage(object e)
        {
            // Keys match exactly and case-sensitively. An unknown key falls to default and does
            // nothing, and a null parameter throws at ToString.
            switch (e.ToString())
            {
                case "profile":
                    // IsBusy brackets each navigation so bound busy indicators show while the push
                    // is awaited.
                    IsBusy = true;
                    profile = new MyProfile();
                    await Navigation.PushAsync(profile);
                    IsBusy = false;
                    break;
                case "alumni":
                    IsBusy = true;
                    profile = new MyProfile();
                    await Navigation.PushAsync(new Alumniform());
                    IsBusy = false;
                    break;
                case "leave":
                    IsBusy = true;
                    await Navigation.PushAsync(new MyLeaves());
                    IsBusy = false;
                    break;
                case "alerts":
                    IsBusy = true;
                    await Navigation.PushAsync(new MyAlerts());
                    IsBusy = false;
                    break;
                case "atn":
                    IsBusy = true;
                    myatn = new MyAtn();
                    await Navigation.PushAsync(myatn);
                    IsBusy = false;
                    break;

                case "fee":
                    IsBusy = true;
                    await Navigation.PushAsync(new FeeMain());
                    IsBusy = false;
                    break;

                case "file":
                    IsBusy = true;
                    await Navigation.PushAsync(new DocList());
                    IsBusy = false;
                    break;

                case "links":
                    IsBusy = true;
                    await Navigation.PushAsync(new LearnMain());
                    IsBusy = false;
                    break;
                case "feedback":
                    IsBusy = true;
                    await Navigation.PushAsync(new FeedbackMain());
                    IsBusy = false;
                    break;

                case "complaint":
                    IsBusy = true;
                    await Navigation.PushAsync(new Feedback());
                    IsBusy = false;
                    break;

                case "timetable":
                    IsBusy = true;
                    await Navigation.PushAsync(new timetablePage());
                    IsBusy = false;
                    break;

                case "notes":
                    IsBusy = true;
                    await Navigation.PushAsync(new myNotes());
                    IsBusy = false;
                    break;

                case "noc":
                    IsBusy = true;
                    await Navigation.PushAsync(new applynoc());
                    IsBusy = false;
                    break;

                case "elib":
                    IsBusy = true;
                    // The URL is fetched from the data store at tap time and opened in an external
                    // app rather than pushed as a page; a malformed string makes the Uri
                    // constructor throw.
                    await Xamarin.Essentials.Launcher.OpenAsync(new System.Uri(await this.viewModel.dataStore.GetEliburl()));
                    IsBusy = false;
                    break;

                case "lang":
                    IsBusy = true;
                    await Xamarin.Essentials.Launcher.OpenAsync(new System.Uri(await this.viewModel.dataStore.GetLangurl()));
                    IsBusy = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// This is async void because the framework override cannot return a Task, so exceptions
        /// thrown here never reach a caller.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Falls back to the literal "Ward Name" when no login name has been stored.
            lblwardname.Text = Xamarin.Essentials.Preferences.Get("loginname", "Ward Name");
            // Any difference counts, not only an older install: a server value of "12" against
            // build "13" still prompts.
            if (DorriTia.Models.MyUtils.AppVersion != Xamarin.Essentials.VersionTracking.CurrentBuild)
            {
                if (await DisplayAlert("Update Avaliable", "IXMENIA recommends that you update to the latest version.", "Update Now", "Later"))
                {
                    await Xamarin.Essentials.Launcher.OpenAsync(new System.Uri(@"https://play.google.com/store/apps/details?id=com.example.studentapp"));
                }
            }
            // Runs only after the update alert is dismissed, because the alert is awaited first.
            ValidateDash();
        }

        /// <summary>
        /// Only hides tiles. When Status is anything other than "N", nothing is made visible again,
        /// so tiles hidden on one appearance stay hidden on later ones.
        /// </summary>
        private void ValidateDash()
        {
            viewModel.LoadProfile.Execute(null);
            if (viewModel.Profile.Status == "N")
            {
                b2.IsVisible = false;
                b3.IsVisible = false;
                b4.IsVisible = false;
                b5.IsVisible = false;
                b6.IsVisible = false;
                b7.IsVisible = false;
                b8.IsVisible = false;
                b9.IsVisible = false;
                b10.IsVisible = false;
                b11.IsVisible = false;
                b12.IsVisible = false;
                b13.IsVisible = false;
                lib.IsVisible = false;
                b8b.IsVisible = false;
            }
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Clears shared values in MyUtils first. Assigning MainPage then discards the whole
            // navigation stack, so Back cannot return to the dashboard.
            MyUtils.Reset();            
            Application.Current.MainPage = new NavigationPage(new StartLogin());
        }
    }
}
