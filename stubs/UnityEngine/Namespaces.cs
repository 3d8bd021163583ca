// Stand-in for the UnityEngine.UI and UnityEngine.SceneManagement namespaces: two files name them in a using
// but use none of their members, so each holds only a placeholder type.
namespace UnityEngine.UI
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.SceneManagement
{
    internal static class NamespacePlaceholder
    {
    }
}
