// Stand-in for UnityEngine.Networking (UnityWebRequest) (there is no network here): src only
// imports the namespace (UserProfileMultiplayer.cs) and calls nothing in it, so it is declared
// empty, which is enough for the `using` to resolve in the same assembly.
namespace UnityEngine.Networking
{
}
