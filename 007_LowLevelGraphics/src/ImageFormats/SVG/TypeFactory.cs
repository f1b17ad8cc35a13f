namespace LowLevelGraphics.ImageFormats.SVG
{
}
