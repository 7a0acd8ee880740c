// Stand-ins for two namespaces that the game's scripts name only in using lines and never call:
// Unity's scene manager and the DOTween tweening library. One empty type each, just enough for those
// lines to compile.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace DG.Tweening
{
    public static class DOTween { }
}
