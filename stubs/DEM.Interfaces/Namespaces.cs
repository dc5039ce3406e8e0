// The callers import these namespaces of the outside driver-settings library beside VELVIVEX.DEM.Graphics
// but use nothing from them; a namespace exists in an assembly only through a type, so each holds one.
namespace VELVIVEX.DEM.Graphics.I0601 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I0706 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I0712 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I0804 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I0805 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I0812 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I0906 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I0912 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I1010 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.I1011 { internal static class Namespace { } }
namespace VELVIVEX.DEM.Graphics.Library { internal static class Namespace { } }
namespace VELVIVEX.DEM.CLT.Graphics.Dashboard.Controls { internal static class Namespace { } }
