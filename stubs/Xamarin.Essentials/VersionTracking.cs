// Stands in for Xamarin.Essentials.VersionTracking: the installed app's build is the Build part
// of the running Xamarin.Forms application's assembly version (1.0.12 gives "12").
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        public static string CurrentBuild => Application.Current.GetType().Assembly.GetName().Version.Build.ToString(CultureInfo.InvariantCulture);
    }
}
