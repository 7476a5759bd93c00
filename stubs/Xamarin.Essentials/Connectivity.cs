// Stands in for Xamarin.Essentials.Connectivity: the device's network access is read from
// DORRITIA_NETWORK at each call (a NetworkAccess name; Internet when unset, Unknown when not a name).
using System;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var value = Environment.GetEnvironmentVariable("DORRITIA_NETWORK");
                if (string.IsNullOrEmpty(value))
                {
                    return NetworkAccess.Internet;
                }
                return Enum.TryParse(value, true, out NetworkAccess access) ? access : NetworkAccess.Unknown;
            }
        }
    }
}
