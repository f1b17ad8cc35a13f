/*
 * A search provider that differs from its base only in the fixed host name it sets and the display
 * name ToString returns; DownloadFiles hands both of its arguments unchanged to the base
 * implementation.
 */
namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Search class for bilderspeicher
    /// </summary>
    public class BilderSpeicherOnlineSearchProvider : OnlineSearchProvider
    {
        public BilderSpeicherOnlineSearchProvider() : base()
        {
            Host = "www.bilderspeicher.de";
        }

        public override void DownloadFiles(string _sSearch, bool _bUseWebClient)
        {
            base.DownloadFiles(_sSearch, _bUseWebClient);
        }

        public override string ToString()
        {
            return "Bilderspeicher";
        }
    }
}
