// Stands in for Xamarin.Essentials.PhoneDialer: the phone hands the number to the dialer; here
// one line "[dials] <number>" is written to the output.
using System;

namespace Xamarin.Essentials
{
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            Console.Out.WriteLine("[dials] " + number);
        }
    }
}
