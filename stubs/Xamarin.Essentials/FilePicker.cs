// Stands in for Xamarin.Essentials.FilePicker: the file picked is DORRITIA_PICK; unset, the pick
// is cancelled (null).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            return Task.FromResult(FileResult.Picked());
        }
    }
}
