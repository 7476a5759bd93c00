// Stands in for Xamarin.Essentials.Browser: the phone hands the address to the browser, as the
// Launcher stand-in does.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            return Launcher.OpenAsync(uri);
        }

        public static Task OpenAsync(Uri uri)
        {
            return Launcher.OpenAsync(uri);
        }
    }
}
