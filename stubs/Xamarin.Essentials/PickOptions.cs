// Stands in for Xamarin.Essentials.PickOptions (the app passes none).
namespace Xamarin.Essentials
{
    public class PickOptions
    {
    }
}
