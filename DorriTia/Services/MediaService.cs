/*
 * Registered with Xamarin.Forms DependencyService as the IMediaService. It decodes image bytes,
 * scales them to the requested size and re-encodes them as JPEG at quality 90.
 */
using DorriTia.Services;
using SkiaSharp;
using Xamarin.Forms;

[assembly: Dependency(typeof(MediaService))]
namespace DorriTia.Services
{
    /// <summary>
    /// Resizes a photo with SkiaSharp and gives it back as JPEG.
    /// </summary>
    public class MediaService : IMediaService
    {
        public byte[] ResizeImage(byte[] imageData, float width, float height)
        {
            // Sizes are cut to int, so 640.9 becomes 640; the aspect ratio is not kept.
            using (var original = SKBitmap.Decode(imageData))
            using (var resized = original.Resize(new SKImageInfo((int)width, (int)height), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear)))
            using (var data = resized.Encode(SKEncodedImageFormat.Jpeg, 90))
            {
                return data.ToArray();
            }
        }
    }
}
