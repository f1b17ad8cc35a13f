/*
 * Search provider whose only own behaviour is its host and display name; every download call goes
 * straight to OnlineSearchProvider.
 */
namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Search class for picasa
    /// </summary>
    public class PicasaOnlineSearchProvider : OnlineSearchProvider
    {
        public PicasaOnlineSearchProvider() : base()
        {
            // Runs after the base constructor, so this host wins over any base default.
            Host = "picasaweb.google.com";
        }

        public override void DownloadFiles(string _sSearch, bool _bUseWebClient)
        {
            base.DownloadFiles(_sSearch, _bUseWebClient);
        }

        public override string ToString()
        {
            return "Picasa";
        }
    }
}
