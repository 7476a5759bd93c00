// Stands in for Xamarin.Essentials.FileSystem: the device's folder is DORRITIA_HOME (read at each
// call; unset, a "dorritia" folder in the temp folder).
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        internal static string Home
        {
            get
            {
                var home = Environment.GetEnvironmentVariable("DORRITIA_HOME");
                return string.IsNullOrEmpty(home) ? Path.Combine(Path.GetTempPath(), "dorritia") : home;
            }
        }
    }
}
