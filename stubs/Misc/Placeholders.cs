// Stands in for DOTween (DG.Tweening), SLua and the voice SDK's Imsdk namespace: the code only names
// them in using directives, so each namespace holds one internal placeholder type and nothing else.
namespace DG.Tweening
{
    internal static class Placeholder
    {
    }
}

namespace SLua
{
    internal static class Placeholder
    {
    }
}

namespace Imsdk
{
    internal static class Placeholder
    {
    }
}
