/*
 * Registers a Firebase push delegate with Shiny, so that each push entry, received notification or
 * token refresh copies the push manager's current registration token into MyUtils.Deviceid.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Shiny;
using Shiny.Push;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

using DorriTia.Models;

namespace DorriTia
{
    public class MyPushDelegate : IPushDelegate
    {
        /// <summary>
        /// Supplied through the constructor and read by Insert on every push callback.
        /// </summary>
        readonly Shiny.Push.IPushManager pushManager;
        public MyPushDelegate(Shiny.Push.IPushManager pushManager)
        {
            this.pushManager = pushManager;
        }
        public async Task OnEntry(PushNotification push)
        {
            await Insert("PUSH ENTRY");
        }

        public async Task OnReceived(PushNotification push)
        {         
            await Insert("PUSH RECEIVED");
        }

        public async Task OnTokenRefreshed(string token)
        {
            await Insert("TOKEN REFRESH");
        }
        /// <summary>
        /// Overwrites MyUtils.Deviceid with whatever token the push manager reports at call time,
        /// for all three callbacks.
        /// </summary>
        async Task Insert(string info)
        {
            MyUtils.Deviceid = pushManager.CurrentRegistrationToken;
        }
    }

    public class Startup : ShinyStartup
    {
        public Action<IServiceCollection, IConfiguration> RegisterPlatform { get; set; }

        public override void ConfigureServices(IServiceCollection services, IPlatform platform)
        {
            // Makes MyPushDelegate the handler type for Firebase push events.
            services.UseFirebaseMessaging<MyPushDelegate>(null);
        }
    }
}
