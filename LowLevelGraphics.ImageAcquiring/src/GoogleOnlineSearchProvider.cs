/*
 * Online image search provider that only sets its host name and passes downloads unchanged to the
 * base OnlineSearchProvider.
 */
namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Search class for google
    /// </summary>
    public class GoogleOnlineSearchProvider : OnlineSearchProvider
    {
        public GoogleOnlineSearchProvider() : base()
        {
            // Set after base() has run, so this host replaces any value the base constructor sets.
            Host = "images.google.de";
        }

        public override void DownloadFiles(string _sSearch, bool _bUseWebClient)
        {
            base.DownloadFiles(_sSearch, _bUseWebClient);
        }

        public override string ToString()
        {
            return "Google";
        }
    }
}
