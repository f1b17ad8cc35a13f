/*
 * Runs a line-based image-processing script against filter classes found by reflection in a
 * supplied assembly. Each line is split on spaces; a first token found in the command table runs
 * its handler, and any other token is taken as the simple name of a class in the
 * LowLevelGraphics.Filter namespace, which is created, configured from name=value tokens and
 * executed on the current bitmap. The loaded bitmap in m_Bitmap is the state all steps share, so a
 * load line has to come before filter or save lines. Display shows that bitmap in a form on its
 * own thread, later filter runs refresh it, and progress and errors go out through
 * RuntimeInterpreterEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LowLevelGraphics;
using System.Drawing;
using System.IO;
using LowLevelGraphics.Filter;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Scripter.Interpreter;
using System.CodeDom.Compiler;
using System.CodeDom;

namespace Scripter.Interpreter
{
  public class RuntimeInterpreter : AbstractInterpreter
  {
    protected List<string> m_aAllowedCommand =
      new List<string> { 
        "load",
        "reload",
        "display",
        "save",
        "begin macro",
        "end macro",
        "parameter"};

    #region Fields
    /// <summary>
    /// Dispatch table keyed by the lowercased first token of a line; InterpretLine checks it before
    /// falling back to filter lookup.
    /// </summary>
    protected Dictionary<string, VoidDelegate> aCommand = new Dictionary<string, VoidDelegate>();

    UnsafeBitmap m_Bitmap = null;
    protected Assembly m_Assembly = null;
    /// <summary>
    /// Static, so every interpreter instance shares one form; Display replaces it, and until then
    /// it is an empty form with no PictureBox for filter runs to update.
    /// </summary>
    public static Form m_Form = new Form();
    
    /// <summary>
    /// Path recorded by the last Load that got past its checks; the reload command loads it again.
    /// </summary>
    string m_sLastLoaded = string.Empty;

    protected Type[] m_aType = null;
    #endregion

    #region Members
    /// <summary>
    /// Result of the last built-in command handler; InterpretLine does not return it.
    /// </summary>
    bool bExecutionSuccess = false;

    #endregion

    #region Events
    public event RuntimeInterpreterEventHandler RuntimeInterpreterEvent;
    #endregion


    #region ctors
    public RuntimeInterpreter(Assembly _assembly)
      : this(new List<string> { string.Empty }, _assembly)
    { }//interpret nothing...

    /// <summary>
    /// Splits the script on Environment.NewLine, so lines separated by a different newline
    /// convention stay joined in one line.
    /// </summary>
    public RuntimeInterpreter(string _sScript, Assembly _assembly)
      :this(Regex.Split(_sScript,Environment.NewLine),_assembly)
    { 

    }

    public RuntimeInterpreter(IEnumerable<string> _aLine, Assembly _assembly)
      : base()
    {
      this.m_aLine = _aLine;
      m_Assembly = _assembly;

      m_aType = m_Assembly.GetTypes();

      // The assembly is handed to TypeCreationFactory here, before any lookup through
      // TypeCreationFactory.GetType in ExecuteFilter or FilterParameter runs.
      TypeCreationFactory.AddAssemblyTypes(_assembly);

      aCommand.Add("load", (_aElement) =>
      {
        bExecutionSuccess = Load(_aElement);
      });

      aCommand.Add("reload", (_aElement) =>
      {
        // Builds a two-element array so Load takes its path branch with the remembered path
        // instead of opening a file dialog.
        bExecutionSuccess = Load(new string[] { "reload", m_sLastLoaded });
      });

      aCommand.Add("display", (_aElement) =>
      {
        bExecutionSuccess = Display(_aElement);
      });


      aCommand.Add("save", (_aElement) =>
      {
        bExecutionSuccess = Save(_aElement);
      });

      aCommand.Add("begin macro", (_aElement) => { });
      aCommand.Add("end macro", (_aElement) => { });

      aCommand.Add("parameter", (_aElement) =>
      {
        bExecutionSuccess = FilterParameter(_aElement);
      });

    }
    #endregion

    #region Properties
    public List<string> AllowedCommands
    {
      get
      {
        return this.m_aAllowedCommand;
      }
      set
      {
        this.m_aAllowedCommand = value;
      }
    }
    public void AddAllowedCommands(IEnumerable<string> _aString)
    {
      AddAllowedCommands(_aString, true);
    }

    public void AddAllowedCommands(IEnumerable<string> _aString, bool _bCheck)
    {
      foreach (string sString in _aString)
      {
        if (!m_aAllowedCommand.Contains(sString))
        {
          m_aAllowedCommand.Add(sString);
        }
        else
        {
          m_aAllowedCommand.Add(sString);
        }
      }
    }

    public System.Reflection.Assembly Assembly
    {
      get
      {
        return m_Assembly;
      }
      set
      {
        m_Assembly = value;
      }
    }

    public UnsafeBitmap Bitmap
    {
      get { return m_Bitmap; }
      set { m_Bitmap = value; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Reads line one by one
    /// execution itself
    /// </summary>
    public void Interpret()
    {

      // Lines run strictly in order, because each filter works on whatever bitmap the preceding
      // load or filter lines left in m_Bitmap.
      foreach (string sLine in m_aLine)
      {
        InterpretLine(sLine);
      }

      // The bitmap is disposed once every line has run, so it should not be used through Bitmap
      // after Interpret returns.
      if (m_Bitmap != null)
      {
        m_Bitmap.Dispose();
      }

    }

    public bool InterpretLine(string _sLine)
    {
      // Splits on each single space, so two adjacent spaces yield an empty token; ExecuteFilter
      // stops reading arguments at the first such token.
      string[] aElement = Regex.Split(_sLine, " ");

      string sCommand = aElement[0].Trim().ToLower();

      bool bFilterSuccess = false;

      // Built-in commands record their outcome in bExecutionSuccess, so for them this method
      // returns false; only the filter path returns a real result.
      if (aCommand.ContainsKey(sCommand))
      {
        aCommand[sCommand].Invoke(aElement);
      }
      else
      {
        bFilterSuccess = ExecuteFilter(aElement);
      }

      return bFilterSuccess;
    }

    bool FilterParameter(string[] aElement)
    {
      if (aElement.Length < 2)
      {
        OnEvent(new RunTimeInterpreterEventArgs(true,false,"please specify a filter name"));
        return false;
      }
      // The second token is the filter's simple class name, qualified with the
      // LowLevelGraphics.Filter namespace before lookup.
      string sTrimmed = string.Format("LowLevelGraphics.Filter.{0}", aElement[1].Trim());

      Type type = TypeCreationFactory.GetType(m_Assembly.FullName, sTrimmed);

      if (type != null)
      {
        BaseImageFilter imagefilter = (BaseImageFilter)Activator.CreateInstance(type);

        string sParam = string.Empty;

        // The listing is repeated once per token after the command, so "parameter X" prints it
        // once and "parameter X Y" prints it twice.
        for (int iParam = 1; iParam < aElement.Length; iParam++)
        {
          ConstructorInfo[] cInfos = imagefilter.GetType().GetConstructors();
          System.Console.WriteLine("");
          System.Console.WriteLine("");
          System.Console.WriteLine("Property infos");
          System.Console.WriteLine("==============");

          foreach (PropertyInfo pInfo in type.GetProperties(BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance))
          {
            // Keeps only the last dot-separated segment of the type name, e.g. System.Int32 prints
            // as Int32.
            string[] a = pInfo.PropertyType.ToString().Split('.');
            System.Console.WriteLine(a.Last() + " " + pInfo.Name + " ");
          }

          System.Console.WriteLine("");
          System.Console.WriteLine("");
          System.Console.WriteLine("Constructor infos");
          System.Console.WriteLine("=================");
          foreach (ConstructorInfo cInfo in cInfos)
          {
            ParameterInfo[] pInfos = cInfo.GetParameters();
            foreach (ParameterInfo pInfo in pInfos)
            {
              string[] a = pInfo.ParameterType.ToString().Split('.');
              System.Console.Write(a.Last() + " " + pInfo.Name + " ");
            }
            System.Console.WriteLine("");
            System.Console.WriteLine("");
            System.Console.WriteLine("");
            System.Console.WriteLine("");
          }
        }

        // True only means the filter type was found and listed; an unknown name returns false
        // without raising an event.
        return true;
      }
      return false;
    }

    bool Load(string[] aElement)
    {
      string sImagePath = string.Empty;
      // A bare "load" line asks for the file interactively; cancelling the dialog returns false
      // without raising an event.
      if (aElement.Length == 1)
      {
        System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
          return false;
        }
        sImagePath = dialog.FileName;
      }
      else
      {
        sImagePath = aElement[1].Trim();
        if (!File.Exists(sImagePath))
        {
          OnEvent(new RunTimeInterpreterEventArgs(true, false,string.Format("Couldn't load {0}", sImagePath)));
          return false;
        }
      }


      // Recorded before Image.FromFile, so reload uses this path even if decoding the image then
      // throws.
      m_sLastLoaded = sImagePath;
      Image image = Image.FromFile(sImagePath);
      m_Bitmap = new UnsafeBitmap(image);
      
      return true;
    }

    bool ExecuteFilter(string[] aElement)
    {
      // The first token names the filter, e.g. "X A=5" looks up LowLevelGraphics.Filter.X.
      string sTrimmed = string.Format("LowLevelGraphics.Filter.{0}", aElement[0].Trim());

      Type type = TypeCreationFactory.GetType(m_Assembly.FullName, sTrimmed);
      if (type != null)
      {
        BaseImageFilter imagefilter = (BaseImageFilter)Activator.CreateInstance(type);

        string sParam = string.Empty;
        string[] aArgument = null;
        int iElementCount = aElement.Length;
        for (int iParam = 1; iParam < aElement.Length; iParam++)
        {
          sParam = aElement[iParam];
          if (string.IsNullOrEmpty(sParam))
          {
            Debug.WriteLine(sParam);
            break;
          }
          // Each argument is split at '=' into a property name and a value, e.g. "A=5" gives name
          // A and text "5".
          aArgument = sParam.Split(new char[] { '=' });
          string sMethodName = aArgument[0];
          string sValue = aArgument[1];

          PropertyBinder binder = new PropertyBinder(imagefilter, sMethodName);

          // The target type comes from the property's current value, so the property has to hold a
          // non-null value before it is assigned.
          Type classtype = TypeCreationFactory.GetType(binder.Value.GetType().AssemblyQualifiedName);

          object obj = null;
          if (classtype != typeof(String))
          {
            // For non-string properties a default instance of the type is created only so its type
            // can pick the conversion below; e.g. an int property gets 0 here, then
            // Convert.ToInt32("5") gives 5.
            obj = Activator.CreateInstance(classtype);
          }
          else
          {
            obj = sValue;
          }

          if (obj.GetType() == typeof(byte))
          {
            obj = Convert.ToByte(sValue);
          }
          else if (obj.GetType() == typeof(int))
          {
            obj = Convert.ToInt32(sValue);
          }
          else if (obj.GetType() == typeof(float))
          {
            obj = (float)Convert.ToDouble(sValue);
          }
          else if (obj.GetType() == typeof(double))
          {
            obj = Convert.ToDouble(sValue);
          }
          else if (obj.GetType() == typeof(char))
          {
            obj = Convert.ToChar(sValue);
          }

          // Types other than byte, int, float, double, char and string are assigned the freshly
          // created default instance rather than a value parsed from the text.
          binder.Value = obj;

        }


        // Without a loaded bitmap the filter is still created and configured but not run, and only
        // a non-error message is raised.
        if (m_Bitmap != null)
        {
          imagefilter.Execute(m_Bitmap);
          OnEvent(new RunTimeInterpreterEventArgs(false, false, string.Format("Filter {0} executed.", imagefilter.ToString())));
        }
        else
        {
          OnEvent(new RunTimeInterpreterEventArgs(false, false, string.Format("No picture loaded. Can't execute any filter.", imagefilter.ToString())));
        }

        #region Update form
        // Only the first PictureBox on the form is refreshed; the loop breaks after it.
        if (m_Form != null && m_Bitmap != null)
        {
          foreach (Control control in m_Form.Controls)
          {
            PictureBox pBox = control as PictureBox;
            if (pBox != null)
            {
              m_Bitmap.UnlockImage();
              // The picture box receives a clone, so later filters working on m_Bitmap do not
              // change the image it already shows.
              Image image = (Bitmap)m_Bitmap.InternalBitmap.Clone();
              m_Bitmap.LockImage();

              // Display runs m_Form on its own thread, so the update is marshalled with Invoke
              // when the caller is on a different thread.
              if (pBox.InvokeRequired)
              {
                pBox.Invoke((MethodInvoker)(() =>
                {
                  pBox.BackgroundImage = image;
                  pBox.Invalidate();
                }));
              }
              else
              {
                pBox.BackgroundImage = image;
                pBox.Invalidate();
              }
              break;
            }
          }
        }
        #endregion
        return true;
      }
      else
      {
        // An unknown filter name raises an error event with empty text.
        OnEvent(new RunTimeInterpreterEventArgs(true, false));
      }
      return false;

    }

    bool FilterList()
    {
      return false;
    }

    bool Save(string[] aElement)
    {
      // The output path is the second token of the save line, and a bitmap must already be loaded.
      string sImagePath = aElement[1].Trim();
      this.m_Bitmap.InternalBitmap.Save(sImagePath);
      OnEvent(new RunTimeInterpreterEventArgs(false, false));
      return true;
    }

    bool Display()
    {
      // Display does not read its argument, so this overload behaves the same as the command.
      return Display(null);
    }

    bool Display(string[] _aElement)
    {
      // Each call creates a new form and stores it in the shared static field, so later filter
      // runs update the most recently displayed window.
      m_Form = new Form();
      m_Form.TopMost = true;
      PictureBox pBox = new PictureBox();
      pBox.DoubleClick += (sender, blub) =>
      {
        System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
          return;
        }
        // Double-clicking replaces the working bitmap with a chosen file; the picture box keeps
        // its old image until the next filter run refreshes it.
        m_Bitmap = new UnsafeBitmap(Image.FromFile(dialog.FileName));
      };
      pBox.Parent = m_Form;
      if (m_Bitmap != null)
      {
        m_Bitmap.UnlockImage();
        pBox.BackgroundImage = (Image)m_Bitmap.InternalBitmap.Clone();
        m_Bitmap.LockImage();
      }
      pBox.BackgroundImageLayout = ImageLayout.Zoom;
      pBox.Dock = DockStyle.Fill;
      Thread thread = new Thread(() =>
      {
        Application.Run(m_Form);
      });
      // Application.Run and the file dialog need a single-threaded apartment, so the form thread
      // is set to STA before it starts.
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();

      // The event fires right after the thread starts; the method does not wait for the window to
      // appear or close.
      OnEvent(new RunTimeInterpreterEventArgs(false, false));

      return true;
    }
    #endregion

    #region Events
    /// <summary>
    /// Raises the event only when a handler is attached; being virtual, it lets a subclass
    /// intercept notifications.
    /// </summary>
    protected virtual void OnEvent(RunTimeInterpreterEventArgs e)
    {
      if (RuntimeInterpreterEvent != null)
      {

        RuntimeInterpreterEvent.Invoke(this, e);
      }
    }

    public delegate void RuntimeInterpreterEventHandler(object sender, RunTimeInterpreterEventArgs e);

    #endregion
  }
}
