// Stand-in for the namespaces GameController, Polyperfect.People and LorvaVex (art and controller
// assets whose code src only imports and never calls): empty namespaces. C# resolves a `using`
// only for a namespace that holds something, so each holds one unused internal placeholder type.
namespace GameController
{
    internal static class GameControllerNamespacePlaceholder
    {
    }
}

namespace Polyperfect.People
{
    internal static class PolyperfectPeopleNamespacePlaceholder
    {
    }
}

namespace LorvaVex
{
    internal static class LorvaVexNamespacePlaceholder
    {
    }
}
