/*
 * Two matching choices, with NORMAL_CORRELATION as 0 and so the default.
 */
namespace LowLevelGraphics.Filter
{
    public enum EXHAUSTIVE_TEMPLATE_MATCH_MODE
    {
        NORMAL_CORRELATION,
        DISPLACED_FRAME_DIFFERENCE,
    }
}
