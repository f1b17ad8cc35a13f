/*
 * Carries one interpreter notification: an error flag, a flag asking the receiver to throw, a
 * message text and an arbitrary tag object. Every constructor except the parameterless one chains
 * to the four-argument one, filling the values it does not take with false, an empty string or
 * null. RuntimeInterpreter raises these with IsError true for failures such as a missing file or
 * an unknown filter, and with IsError false for progress messages.
 */
using System;

namespace Scripter.Interpreter
{
  public class RunTimeInterpreterEventArgs : EventArgs
  {
    #region members
    protected bool m_bIsError = false;
    protected bool m_bThrowException = false;
    protected string m_sText = string.Empty;
    protected object m_Tag = null;
    #endregion

    #region ctors
    /// <summary>
    /// Leaves every value at its field initializer: both flags false, empty text and null tag.
    /// </summary>
    public RunTimeInterpreterEventArgs()
      : base()
    { }
    public RunTimeInterpreterEventArgs(string _sText)
      : this(false, false, _sText, null)
    { }

    public RunTimeInterpreterEventArgs(bool _bIsError, bool _bThrowException)
      : this(_bIsError, _bThrowException, string.Empty, null)
    { }
    
    public RunTimeInterpreterEventArgs(object _oTag)
      : this(false,false,string.Empty,_oTag)
    { }
    
    public RunTimeInterpreterEventArgs(bool _bIsError, bool _bThrowException, string _sText)
      :this(_bIsError,_bThrowException,_sText,null)
    { }
    
    public RunTimeInterpreterEventArgs(bool _bIsError, bool _bThrowException, string _sText, object _tag):base()
    {
      m_bIsError = _bIsError;
      m_bThrowException = _bThrowException;
      m_sText = _sText;
      m_Tag = _tag;
    }
    #endregion

    #region properties
    public bool IsError
    {
      get { return m_bIsError; }
      set { m_bIsError = value; }
    }

    public bool ThrowException 
    {
      get { return m_bThrowException; }
      set { m_bThrowException = value; }
    }


    public string Text
    {
      get { return m_sText; }
      set { m_sText = value; }
    }

    public object Tag
    {
      get { return m_Tag; }
      set { m_Tag = value; }
    }

    #endregion

    #region methods

    #region Members
    /// <summary>
    /// Returns the text as a string
    /// </summary>
    /// <returns>the principal text</returns>
    public override string ToString()
    {
      // Returning the message lets a handler log the event args directly, e.g. "Filter X
      // executed." rather than the type name.
      return this.m_sText;
    }
    #endregion

    #endregion
  }
}
