namespace LowLevelGraphics.ImageAcquiring
{
    /// <summary>
    /// Kind of flickr search, sent as the "m" query parameter
    /// </summary>
    public enum FlickrSearchType
    {
        None,
        Tags,
        Text
    }
}
