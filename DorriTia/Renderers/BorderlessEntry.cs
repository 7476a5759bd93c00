/*
 * An Entry subclass that adds no members, so it behaves as a plain Entry.
 */
using Xamarin.Forms;

namespace DorriTia.Renderers
{
    public class BorderlessEntry: Entry
    {
        public BorderlessEntry()
        {
        }
    }
}
