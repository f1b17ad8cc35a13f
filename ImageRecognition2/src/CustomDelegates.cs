namespace ImageRecognition2
{
    /// <summary>
    /// The event handler type for getting information
    /// when a file has been encoded
    /// </summary>
    public delegate void BinaryCcodedEventHandler(object sender, CodeEventArgs e);
}
