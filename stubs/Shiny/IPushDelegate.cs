// Stands in for Shiny.Push.IPushDelegate: what the app does with push events.
using System.Threading.Tasks;

namespace Shiny.Push
{
    public interface IPushDelegate
    {
        Task OnEntry(PushNotification push);
        Task OnReceived(PushNotification push);
        Task OnTokenRefreshed(string token);
    }
}
