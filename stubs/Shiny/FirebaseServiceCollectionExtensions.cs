// Stands in for Shiny.Push.FirebaseMessaging's UseFirebaseMessaging: registers the app's push
// delegate and the Firebase stand-in's push manager.
using Microsoft.Extensions.DependencyInjection;
using Shiny.Push;

namespace Shiny
{
    public static class FirebaseServiceCollectionExtensions
    {
        public static void UseFirebaseMessaging<TDelegate>(this IServiceCollection services, object config) where TDelegate : class, IPushDelegate
        {
            services.AddSingleton<IPushDelegate, TDelegate>();
            services.AddSingleton<IPushManager, FirebasePushManager>();
        }
    }
}
