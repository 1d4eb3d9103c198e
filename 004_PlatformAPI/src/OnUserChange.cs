/*
 * Handler that receives the User object passed as the new user.
 */
namespace PlatformAPI
{
	public delegate void OnUserChange(User newUser);
}
