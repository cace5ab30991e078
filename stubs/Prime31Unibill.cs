// Stand-ins for the Prime31 and Unibill plug-ins: empty, so that the FuseSDK_* components compile.
namespace Prime31 { }
namespace UnibillSupport { }

namespace Unibill.Impl
{
	public class Purchase { }
}
