/*
 * Declares one image resize operation over raw bytes and target dimensions.
 */
namespace DorriTia.Services
{
    public interface IMediaService
    {
        byte[] ResizeImage(byte[] imageData, float width, float height);
    }
}
