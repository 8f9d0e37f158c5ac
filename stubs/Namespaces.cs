// Stand-ins for outside namespaces that src/ only names in `using` lines: nothing in them is used, a
// namespace only exists across assemblies while it holds a type, hence the one marker each.
namespace NetMessage { internal static class Namespace { } }
namespace ClientNet { internal static class Namespace { } }
namespace ZenviFen { internal static class Namespace { } }
namespace AssetBundles { internal static class Namespace { } }
namespace JsonFx.Json { internal static class Namespace { } }
namespace CodeStage.AntiCheat.ObscuredTypes { internal static class Namespace { } }
namespace Pathfinding.RVO { internal static class Namespace { } }
namespace Pathfinding.Serialization { internal static class Namespace { } }
namespace Pathfinding.Util { internal static class Namespace { } }
