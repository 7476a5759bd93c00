// Stands in for Shiny's platform object: the plain IPlatform that ShinyHost.Init hands to the
// startup.
namespace Shiny
{
    class Platform : IPlatform
    {
    }
}
