// Stand-ins for three namespaces that the game's scripts name only in using lines and never call:
// Unity's scene manager, the DOTween tweening library and the Boo language runtime. One empty type
// each, just enough for those lines to compile.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace DG.Tweening
{
    public static class DOTween { }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices { }
}
