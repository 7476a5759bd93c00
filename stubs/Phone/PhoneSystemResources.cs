// Stand-in for the Android platform's system resources (Device.Styles), which the Application asks for.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class PhoneSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
