/*
 * Contract with one parameterless Download operation, which implementations define.
 */
namespace Telmerio.Cyclocross
{
    public interface IDownloader
    {
        void Download();
    }
}
