namespace LowLevelGraphics.ImageFormats
{
  /// <summary>
  /// Save reports its outcome as a bool, so callers must check the result.
  /// </summary>
  public interface IImageFormat
  {

    /// <summary>
    /// Gets the extension of that file type (with a dot . at the beginning).
    /// </summary>
    string Extension
    {
      get;
    }

    /// <summary>
    /// Saves the file to the specified filename.
    /// </summary>
    /// <param name="_sFileName">Name of the _s file.</param>
    /// <returns></returns>
    bool Save(string _sFileName);
  }
}
