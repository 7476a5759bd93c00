// Stands in for Shiny's host start, which the Android head calls with `new Startup()`: builds the
// startup's services and, as the push service does when Shiny starts, tells each push delegate
// the device's registration token through OnTokenRefreshed, finished before Init returns.
using Microsoft.Extensions.DependencyInjection;
using Shiny.Push;

namespace Shiny
{
    public static class ShinyHost
    {
        public static void Init(ShinyStartup startup)
        {
            var services = new ServiceCollection();
            startup.ConfigureServices(services, new Platform());
            var provider = services.BuildServiceProvider();
            var token = provider.GetRequiredService<IPushManager>().CurrentRegistrationToken;
            foreach (var pushDelegate in provider.GetServices<IPushDelegate>())
            {
                pushDelegate.OnTokenRefreshed(token).GetAwaiter().GetResult();
            }
        }
    }
}
