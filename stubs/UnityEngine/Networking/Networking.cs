// Stand-in for UnityEngine.Networking (UnityWebRequest) (there is no network here): src only
// imports the namespace (UserProfileMultiplayer.cs) and calls nothing in it, so it holds one unused
// internal placeholder type, which C# needs for the `using` to resolve.
namespace UnityEngine.Networking
{
    internal static class NetworkingNamespacePlaceholder
    {
    }
}
