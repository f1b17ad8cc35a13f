/*
 * Declares Flv, GIF, MOV and MPG, which add no members, plus the abstract VideoFormat base; each
 * implements IVideoFormat.
 */
namespace LowLevelGraphics.VideoFormats
{
	public class Flv : IVideoFormat
	{
		public Flv()
		{
		}
	}

	public class GIF : IVideoFormat
	{
		public GIF()
		{
		}
	}

	public class MOV : IVideoFormat
	{
		public MOV()
		{
		}
	}

	public class MPG : IVideoFormat
	{
		public MPG()
		{
		}
	}

	public abstract class VideoFormat : IVideoFormat
	{
		public VideoFormat()
		{
		}
	}
}
