namespace LowLevelGraphics.ImageFormats
{
  #region StatusCode
  /// <summary>
  /// NoError is 4, so default(StatusCode), 0, is OpenError, not success.
  /// </summary>
  public enum StatusCode
  {
    OpenError,
    ReadError,
    NoNumber,
    EndOfFile,
    NoError
  };
  #endregion
}
