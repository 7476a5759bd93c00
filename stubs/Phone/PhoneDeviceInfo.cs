// Stand-in for the Android platform's screen information (Device.Info): a 360x640 phone.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class PhoneDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }
}
