// Stand-in for the IgniteTween library: the game only imports the namespace with `using` and calls nothing,
// so it holds one empty placeholder that lets the `using` resolve.
namespace IgniteTween
{
    internal static class NamespacePlaceholder
    {
    }
}
