// Stands in for Shiny.Push.IPushManager: the device's push registration token.
namespace Shiny.Push
{
    public interface IPushManager
    {
        string CurrentRegistrationToken { get; }
    }
}
