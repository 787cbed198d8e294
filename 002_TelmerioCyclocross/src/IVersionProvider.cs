/*
 * Exposes a version string and a free-edition flag for callers.
 */
namespace Telmerio.Cyclocross
{
    public interface IVersionProvider
    {
        string Version { get; }
        bool IsFree { get; }
    }
}
