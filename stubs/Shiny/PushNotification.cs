// Stands in for Shiny.Push.PushNotification: a push message (the app reads nothing of it).
namespace Shiny.Push
{
    public class PushNotification
    {
    }
}
