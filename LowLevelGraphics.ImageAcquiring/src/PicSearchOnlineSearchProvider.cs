/*
 * Image search provider for picsearch; it only chooses the host and a display name, and
 * downloading runs entirely in OnlineSearchProvider.
 */
namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Search class for picsearch
    /// </summary>
    public class PicSearchOnlineSearchProvider : OnlineSearchProvider
    {
        public PicSearchOnlineSearchProvider() : base()
        {
            // Assigned after base(), so this host overrides any default the base constructor set.
            Host = "www.picsearch.com";
        }

        public override void DownloadFiles(string _sSearch, bool _bUseWebClient)
        {
            base.DownloadFiles(_sSearch, _bUseWebClient);
        }

        public override string ToString()
        {
            return "PicSearch";
        }
    }
}
