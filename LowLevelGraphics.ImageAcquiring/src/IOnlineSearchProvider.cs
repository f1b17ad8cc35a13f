using System;

namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Interface of an online picture search provider
    /// </summary>
    public interface IOnlineSearchProvider
    {
        /// <summary>
        /// Occurs when a file was downloaded. The sender contains the stream of the downloaded file
        /// </summary>
        event EventHandler FileDownloaded;

        /// <summary>
        /// Downloads the files found for the search text (thread start signature).
        /// </summary>
        void DownloadFiles(object _sSearch);

        /// <summary>
        /// Downloads the files found for the search text.
        /// </summary>
        void DownloadFiles(string _sSearch, bool _bUseWebClient);

        /// <summary>
        /// Goes to the next result page.
        /// </summary>
        void PageIncrement();

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        string Host { get; set; }

        /// <summary>
        /// Gets or sets the referrer.
        /// </summary>
        string Referrer { get; set; }
    }
}
