namespace LowLevelGraphics.VideoFormats
{
	/// <summary>
	/// Marks the video format classes.
	/// </summary>
	public interface IVideoFormat
	{
	}
}
