// Stands in for Microsoft.AppCenter.AppCenter: crash reporting is a service not rebuilt; Start
// does nothing.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}
