/*
 * An Image subclass that adds no members, so it behaves as a plain Image.
 */
using Xamarin.Forms;

namespace DorriTia.Renderers
{
    public class BlurredImage : Image
    {
        public BlurredImage()
        {
        }
    }
}
