// Stands in for Microsoft.AppCenter.Crashes.Crashes: crash reporting is not rebuilt; the app only
// names the type when it starts AppCenter.
namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
