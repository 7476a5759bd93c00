// Stands in for Xamarin.Essentials.MediaPickerOptions.
namespace Xamarin.Essentials
{
    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }
}
