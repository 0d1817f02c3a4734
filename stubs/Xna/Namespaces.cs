// Stand-in for the XNA 3.x namespaces that Trace360 names in `using` lines but takes no type from.
// A namespace is only seen in another assembly when it holds a type, so each holds one placeholder.
namespace Microsoft.Xna.Framework.Audio { internal class Placeholder { } }
namespace Microsoft.Xna.Framework.Content { internal class Placeholder { } }
namespace Microsoft.Xna.Framework.GamerServices { internal class Placeholder { } }
namespace Microsoft.Xna.Framework.Input { internal class Placeholder { } }
namespace Microsoft.Xna.Framework.Media { internal class Placeholder { } }
