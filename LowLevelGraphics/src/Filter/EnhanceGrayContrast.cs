namespace LowLevelGraphics.Filter
{
    /// <summary>
    /// Will suppress Background gray in favour of Contour gray.
    /// </summary>
    public class EnhanceGrayContrast : MacroFilter
    {
        /// <summary>
        ///
        /// </summary>
        public EnhanceGrayContrast()
        {
            // The mask is set to gray and global mode before it is added. Invert is added after
            // it, so it follows it in the list.
            ContrastMask l_pContrastFilter = new ContrastMask();
            l_pContrastFilter.GrayMode = true;
            l_pContrastFilter.GlobalContrastMode = true;
            FilterList.Add(l_pContrastFilter);
            this.FilterList.Add(new Invert());
        }
    }
}
