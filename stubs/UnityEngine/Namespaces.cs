// The namespaces that the converted UnityScript files name in their using lines (engine stand-in).
// A namespace reaches another assembly only through a type, so each holds an empty internal one.
namespace Boo.Lang { internal static class Namespace { } }
namespace Boo.Lang.Runtime { internal static class Namespace { } }
namespace UnityScript.Lang { internal static class Namespace { } }
