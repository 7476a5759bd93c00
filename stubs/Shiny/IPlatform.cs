// Stands in for Shiny.IPlatform: the platform Shiny runs on (the app asks nothing of it).
namespace Shiny
{
    public interface IPlatform
    {
    }
}
