// Stand-in for the sub-namespaces of the vendor's display library that callers import
// (VELVIVEX.ADL.Foundation, VELVIVEX.ADL.Private, VELVIVEX.ADLQuadVPU). The callers use nothing from
// them, so each holds only an empty marker type that makes the namespace exist.
namespace VELVIVEX.ADL.Foundation
{
    internal static class NamespaceMarker
    {
    }
}

namespace VELVIVEX.ADL.Private
{
    internal static class NamespaceMarker
    {
    }
}

namespace VELVIVEX.ADLQuadVPU
{
    internal static class NamespaceMarker
    {
    }
}
