// Stand-in for the Android platform's animation ticker: ticks on the phone's main thread.
using System;
using System.Threading;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class PhoneTicker : Ticker
    {
        readonly PhoneLoop loop;
        Timer timer;

        public PhoneTicker(PhoneLoop loop)
        {
            this.loop = loop;
        }

        protected override void EnableTimer()
        {
            timer = new Timer(_ => loop.Post(__ => SendSignals(), null), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
