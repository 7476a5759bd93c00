// Stands in for Xamarin.Essentials.Launcher: the phone hands the address to another app; here
// one line "[opens] <address>" is written to the output.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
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
