// Stand-in for the Unity engine: the UnityEngine.Audio namespace, imported by the scripts though nothing in it is used.
namespace UnityEngine.Audio
{
    internal static class AudioNamespace { }
}
