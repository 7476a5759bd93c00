// Stands in for Shiny.ShinyStartup: the app's startup registers its services here.
using Microsoft.Extensions.DependencyInjection;

namespace Shiny
{
    public abstract class ShinyStartup
    {
        public abstract void ConfigureServices(IServiceCollection services, IPlatform platform);
    }
}
