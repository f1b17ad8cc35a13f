using System.Collections.Generic;

namespace SearchAndReplace
{
    /// <summary>
    /// A row is simply a list of cell strings; all behaviour comes from List&lt;string&gt;.
    /// </summary>
    public class Row : List<string>
    {
        // no implementation needed
    }
}
