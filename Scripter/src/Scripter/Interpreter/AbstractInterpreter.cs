/*
 * Base for script interpreters: holds the script as a sequence of lines, which subclasses assign
 * to m_aLine and callers read through Lines.
 */
using System.Collections.Generic;
using LowLevelGraphics;
using LowLevelGraphics.Filter;

namespace Scripter.Interpreter
{
  public class AbstractInterpreter
  {
    #region Fields
    protected IEnumerable<string> m_aLine = null;
    #endregion
    #region ctors
    public AbstractInterpreter()
    { }
    #endregion

    #region Properties
    public IEnumerable<string> Lines
    {
      get { return m_aLine; }
    }
    #endregion
  }
}
