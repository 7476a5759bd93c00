// Stands in for Firebase messaging's push manager: the device's registration token is made once
// (random) and kept in push-token.txt in the device's folder DORRITIA_HOME (unset, a "dorritia"
// folder in the temp folder, as the Xamarin.Essentials stand-in uses).
using System;
using System.IO;

namespace Shiny.Push
{
    class FirebasePushManager : IPushManager
    {
        public string CurrentRegistrationToken
        {
            get
            {
                var home = Environment.GetEnvironmentVariable("DORRITIA_HOME");
                home = string.IsNullOrEmpty(home) ? Path.Combine(Path.GetTempPath(), "dorritia") : home;
                var path = Path.Combine(home, "push-token.txt");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(home);
                    File.WriteAllText(path, Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(path);
            }
        }
    }
}
