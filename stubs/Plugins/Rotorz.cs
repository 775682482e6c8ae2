// Stand-in for Rotorz.Games.Collections (Rotorz's reorderable list): the game only imports the namespace with
// `using` and calls nothing, so it holds one empty placeholder that lets the `using` resolve.
namespace Rotorz.Games.Collections
{
    internal static class NamespacePlaceholder
    {
    }
}
