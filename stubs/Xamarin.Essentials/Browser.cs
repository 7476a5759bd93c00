// Stands in for Xamarin.Essentials.Browser: the phone hands a web address (http, https) to the
// browser, as the Launcher stand-in does; the in-app browser shows web pages only, so any other
// address fails and nothing opens.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            return OpenAsync(new Uri(uri));
        }

        public static Task OpenAsync(Uri uri)
        {
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                return Task.FromException(new NotSupportedException("Only HTTP and HTTPS addresses open in the browser."));
            }
            return Launcher.OpenAsync(uri);
        }
    }
}
