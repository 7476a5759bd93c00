/*
 * Picks the first page when the app is built: with no internet access it shows Nointernet;
 * otherwise it registers a Syncfusion license and opens StartLogin inside a NavigationPage, or
 * AppShell if a login id is stored. OnStart turns on App Center crash reporting.
 */
using DorriTia.Services;
using DorriTia.Views;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;


namespace DorriTia
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            DependencyService.Register<DataStore>();
            // Connectivity is checked only once, at construction; the empty OnResume never checks
            // it again.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                MainPage = new Nointernet();
            }else{
                DependencyService.Register<DataStore>();
                Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
                // A missing loginid preference reads as "-1", which counts as not logged in.
                if (Preferences.Get("loginid", "-1").Equals("-1"))
                {
                    MainPage = new NavigationPage(new StartLogin());
                }
                else
                {
                    MainPage = new AppShell();
                }
            }
            

        }

        protected override void OnStart()
        {
            AppCenter.Start("android={Your Android App secret here};" +
                  "uwp={Your UWP App secret here};" +
                  "ios={Your iOS App secret here};" +
                  "macos={Your macOS App secret here};",
                  typeof(Crashes));
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
