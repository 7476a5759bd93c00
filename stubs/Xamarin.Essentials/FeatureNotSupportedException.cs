// Stands in for Xamarin.Essentials.FeatureNotSupportedException.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        /// <summary>
        /// Only the message constructor here; Xamarin.Essentials also has a parameterless one and
        /// one that takes an inner exception.
        /// </summary>
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }
}
