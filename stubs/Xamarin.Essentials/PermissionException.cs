// Stands in for Xamarin.Essentials.PermissionException (the app catches it; nothing here throws it).
using System;

namespace Xamarin.Essentials
{
    public class PermissionException : UnauthorizedAccessException
    {
    }
}
