// Stand-in for PlayMaker (HutongGames.PlayMaker): the game only imports the namespace and calls
// nothing in it, so the namespace is all there is.
namespace HutongGames.PlayMaker
{
    internal static class Namespace
    {
    }
}
