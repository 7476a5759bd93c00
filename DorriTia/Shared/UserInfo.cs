namespace Ixmenia.Shared
{
    /// <summary>
    /// Posted by DataStore.UpdateDeviceId, which no screen calls: no member is read or set.
    /// </summary>
    public class UserInfo
    {
    }
}
