// Stands in for Xamarin.Essentials.MediaPicker: gallery and camera give the file DORRITIA_PICK.
// Unset, the gallery is cancelled (null) and there is no camera (FeatureNotSupportedException).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null)
        {
            return Task.FromResult(FileResult.Picked());
        }

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null)
        {
            var photo = FileResult.Picked();
            if (photo == null)
            {
                throw new FeatureNotSupportedException("This device has no camera.");
            }
            return Task.FromResult(photo);
        }
    }
}
