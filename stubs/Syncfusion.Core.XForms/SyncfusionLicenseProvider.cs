// Stands in for Syncfusion.Licensing.SyncfusionLicenseProvider: the licence check stays in force.
// No key is taken as valid; the first registration says once that the controls are unlicensed,
// and they go on working, as unlicensed ones do.
using System;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static bool told;

        public static void RegisterLicense(string licenseKey)
        {
            if (!told)
            {
                told = true;
                Console.Out.WriteLine("[syncfusion] no valid license key: the Syncfusion controls are unlicensed");
            }
        }
    }
}
