// Stand-in for the DOTween tween library: the plugin namespaces that game files open with `using` but take nothing from.
namespace DG.Tweening.Plugins { internal static class Unused { } }
namespace DG.Tweening.Plugins.Options { internal static class Unused { } }
namespace DG.Tweening.Plugins.Core.PathCore { internal static class Unused { } }
