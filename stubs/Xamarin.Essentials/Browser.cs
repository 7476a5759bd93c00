// Stands in for Xamarin.Essentials.Browser: the phone hands the address to the browser; here
// one line "[opens] <address>" is written to the output.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Console.Out.WriteLine("[opens] " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri)
        {
            return OpenAsync(uri.OriginalString);
        }
    }
}
