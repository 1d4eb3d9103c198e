/*
 * Sets the name, display name and validity once at construction from the caller's arguments.
 */
namespace PlatformAPI.Desktop.NoDRM
{
    internal class UserDesktop : User
    {
        internal UserDesktop(string name, string displayName, bool isValid)
        {
            SetUser(name, displayName, isValid);
        }
    }
}
