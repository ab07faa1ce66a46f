// Stand-in for the namespaces GameController, Polyperfect.People and LorvaVex (art and controller
// assets whose code src only imports and never calls): empty namespaces. An empty namespace
// declaration is enough for a `using` in the same assembly to resolve, so they hold no types.
namespace GameController
{
}

namespace Polyperfect.People
{
}

namespace LorvaVex
{
}
