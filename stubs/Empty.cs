// Stand-in for the Soomla store and Unity IAP namespaces, which src names in usings only. A
// namespace exists once it holds a type, so each holds one unused internal placeholder.
namespace Soomla.Store
{
	internal static class NamespacePlaceholder { }
}

namespace UnityEngine.Purchasing
{
	internal static class NamespacePlaceholder { }
}
