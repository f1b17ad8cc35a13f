using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Diagnostics;





using CommonLib.Logging.ConverterItems;
using CommonLib.Logging.Outputs;

using System.Text;
using System.Reflection;


namespace CommonLib.Logging {
    /// <summary>
    /// Static logger. All state is held in static fields, so every instance and every caller share
    /// one level, one file name, one message counter and one output list.
    /// </summary>
    public class CDebugLog
    {

        private static bool bShowErrorMessages;
        private static bool bStaticLogDateTime;

        private static bool bStaticUseEventLogWrapper;
        private static bool bStaticWriteParagraph;

        private static long lStaticMessageCount;

        private static int nStaticLogLevel;

        private static string sStaticUserLogDir;
        private static string sStaticFileName;

        private static EventLog staticEventLog;

        private static CEventLogWrapper staticEventLogWrapper;

        private static COutputlist staticOutputlist;

        /// <summary>
        /// The order matters here. sStaticUserLogDir must be set before GetUserLogName runs,
        /// because that method reads it through StaticUserLogDir.
        /// </summary>
        static CDebugLog()
        {

            CDebugLog.bShowErrorMessages = false;
            CDebugLog.bStaticLogDateTime = true;
            CDebugLog.bStaticUseEventLogWrapper = false;
            CDebugLog.bStaticWriteParagraph = false;

            CDebugLog.lStaticMessageCount = 0;

            // With level 5, a message passes Write(String, Int32) only when its level is 4 or
            // lower.
            CDebugLog.nStaticLogLevel = 5;

            CDebugLog.sStaticUserLogDir = "UserLogs" + Path.DirectorySeparatorChar;
            CDebugLog.sStaticFileName = CDebugLog.GetUserLogName();

            CDebugLog.staticEventLog = null;

            CDebugLog.staticEventLogWrapper = null;

            CDebugLog.staticOutputlist = new COutputlist();



            // Initialize overwrites the file name from GetUserLogName with a bare name that has no
            // directory and no ".log" extension.
            Initialize();

 
           
        }

        public CDebugLog()
        {

            // Creating an instance resets the shared counter for all users of the class, not just
            // for this instance.
            CDebugLog.lStaticMessageCount = 0;

        }

        public CDebugLog(bool bWriteParagraph)
        {
            CDebugLog.bStaticWriteParagraph = bWriteParagraph;
        }


        public static void ClearOutputList()
        {
            CDebugLog.Outputs.Clear();
        }

        public static void CopyLogTo(String sNewFileName)
        {
            try
            {
                // File.Copy fails if the target already exists; the error is shown in a message
                // box and is not rethrown.
                File.Copy(CDebugLog.sStaticFileName, sNewFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(GetExceptionMessage(ex), ex.Source);
            }
        } // CopyLogTo(...)

        public static String CreateUserLogDirectory()
        {
            String sUserLogDir = "Logs";

            string ausgabe = "";
            try
            {
                if (!Directory.Exists(sUserLogDir))
                {
                    Directory.CreateDirectory(sUserLogDir);
                }
                ausgabe = sUserLogDir + @"\" + Environment.UserName;
                if (!Directory.Exists(ausgabe))
                {
                    Directory.CreateDirectory(ausgabe);
                }

            }
            catch (Exception ex)
            {
                CDebugLog.WriteLine(ex);
            }

            return ausgabe;

        }

        public static String CreateUserLogFileName(String sSubDir)
        {
            // Colons, spaces and slashes are stripped because colons are not allowed in Windows file
            // names and slashes would split the path.
            // Other characters come from the current culture's date format and stay in the name.
            return sSubDir + @"\" + DateTime.Now.ToString().Replace(":", "").Replace(" ", "").Replace("/", "") + ".log";
        }


        public static Int32 DecreaseLogLevel()
        {
            // No bounds are set, so the level can go to zero or below. At zero or below, every
            // level-filtered write is dropped.
            return (CDebugLog.nStaticLogLevel = CDebugLog.nStaticLogLevel - 1);
        }

        public static void DeleteLog()
        {

            // An empty name is skipped, and a missing file is not an error.
            if ((CDebugLog.sStaticFileName != "") && (File.Exists(CDebugLog.sStaticFileName)))
            {
                File.Delete(CDebugLog.sStaticFileName);
            }
        }

        private static void EventLog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {

            // Each event log entry is echoed through WriteLine, so it also gets a timestamp and
            // counts toward MessageCount.
            CDebugLog.WriteLine(e.Entry.Message);

        }

        public static String GetExceptionMessage(Exception ex)
        {
            return GetExceptionMessage(ex, true);
        }
        public static String GetExceptionMessage(Exception ex, Boolean bWriteToFile)
        {
            String sExceptionMessage = "";

            sExceptionMessage = String.Format("\nMessage ---\n{0}", ex.Message) +
                String.Format("\nHelpLink ---\n{0}", ex.HelpLink) +
                String.Format("\nSource ---\n{0}", ex.Source) +
                String.Format("\nStackTrace ---\n{0}", ex.StackTrace) +
                String.Format("\nTargetSite ---\n{0}", ex.TargetSite);

            // The text goes out through WriteInfos and therefore through WriteLine at level -1, so
            // the current LogLevel does not filter it unless that level is -1 or below.
            if (bWriteToFile)
                WriteInfos(sExceptionMessage);

            return sExceptionMessage;
        }


        /// <summary>
        /// The inner exceptions are listed from the outermost to the innermost, and only their
        /// Message text is kept. Their stack traces are not included.
        /// </summary>
        public static String GetExceptionMessage(Exception ex, Boolean bWriteToFile, Boolean bIncludeInnerExceptionRecursive)
        {
            Exception exTemp = ex.InnerException;

            String sBuffer = "";

            if (exTemp != null)
            {


                sBuffer += "\n" + "\n" + "INNER EXCEPTIONS: " + "\n";


            }

            while (exTemp != null)
            {
               

                sBuffer += "\n" + exTemp.Message + "\n";
                exTemp = exTemp.InnerException;
            }

            // The trailing newline is added only when at least one inner exception was found.
            if (!String.IsNullOrEmpty(sBuffer))
            {
                sBuffer += "\n";
            }

            return GetExceptionMessage(ex, bWriteToFile) + sBuffer;
        }


        public static String GetPreambleMessage()
        {
            System.Reflection.MethodBase methodBase = null;
            string typeName = null;

            StringBuilder sbMethods = new StringBuilder();
            StackTrace st = new StackTrace();

            // разыскиваем первый метод не из System
            int nFrame = 0;
            do
            {
                // Frame 0 is this method itself, so the search starts at frame 1, the direct
                // caller.
                nFrame++;
                methodBase = st.GetFrame(nFrame).GetMethod();
                typeName = methodBase.ReflectedType.FullName;
            }
            while (typeName.StartsWith("System") || typeName.EndsWith("CustomTraceListener"));
            // получение имен класса и метода, выводим без аргументов
            sbMethods.Append(DateTime.Now.ToString());
            sbMethods.Append(": ");
            sbMethods.Append(typeName);
            sbMethods.Append(".");
            sbMethods.Append(methodBase.Name);
            sbMethods.Append("( ");

            // выводим параметры метода
            ParameterInfo[] parameters = methodBase.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                sbMethods.Append(parameters[i].ParameterType.Name);
                sbMethods.Append(" ");
                sbMethods.Append(parameters[i].Name);
                if (i != parameters.Length - 1)
                    sbMethods.Append(", ");
            }
            sbMethods.Append(" ): ");

            // The result looks like "<now>: Ns.Type.Method( Int32 count, String name ): ". A
            // method without parameters gives "( ): ".
            return sbMethods.ToString();
        }
        public static String GetUserLogName()
        {
            String sSubDirectory = null;





            // Prüfen, ob der Pfad bereits besteht, wenn nicht einen Pfad erstellen:
            if (!Directory.Exists(StaticUserLogDir))
            {
                // Versuchen einen Ordner zu anlegen, wenn das nicht klappt, den Pfad
                // auf "", also hinter die .exe legen:
                if (!Directory.CreateDirectory(StaticUserLogDir).Exists)
                {
                    // If the directory is created here, sSubDirectory stays null. Concatenating
                    // null yields an empty string, so the name has no directory part on that run.
                    sSubDirectory = "";
                }
            }
            else // wenn der Ordner bereits besteht, Pfad schon mal an den Dateinamen anhängen:
            {
                sSubDirectory = StaticUserLogDir;
            }



            // The Replace call covers the directory part as well. For example, process 1234 with
            // domain "CORP.LOCAL" and user "user" gives
            // "UserLogs\AppOutput-1234-CORP_LOCAL-user.log".
            return (sSubDirectory +

                String.Format(@"AppOutput-{0}-{1}-{2}",

                Process.GetCurrentProcess().Id, Environment.UserDomainName, Environment.UserName

                )).Replace(".", "_") + ".log";
        }
        public static Int32 IncreaseLogLevel()
        {
            return (CDebugLog.nStaticLogLevel = CDebugLog.nStaticLogLevel + 1);
        }

        /// <summary>
        /// Kapselt den Konstruktor 'CDebugLog()'.
        /// </summary>
        public static void Initialize()
        {
            // The process id makes the name differ for each running instance of the program.
            CDebugLog.sStaticFileName = String.Format(@"AppOutput-{0}-{1}-{2}",
                Process.GetCurrentProcess().Id, Environment.UserDomainName, Environment.UserName
                );
        }


        /// <summary>
        /// Diese Methode schreibt alle Eigenschaften eines übergebenen Objektes in den Log-Stream.
        /// Für Objekte welche hier angegeben sind, werden eigene Converter eingesetzt
        /// </summary>
        public static void OutputObject(Object _oObject)
        {
            CDebugLog.OutputObject(_oObject, -1);
        }
        /// <summary>
        /// Diese Methode schreibt alle Eigenschaften eines übergebenen Objektes in den Log-Stream.
        /// Für Objekte welche hier angegeben sind, werden eigene Converter eingesetzt
        /// </summary>
        public static void OutputObject(Object _oObject, Int32 _nLogLevel)
        {
            CDebugLog.OutputObject(_oObject, true, _nLogLevel);
        }
        /// <summary>
        /// Diese Methode schreibt alle Eigenschaften eines übergebenen Objektes in den Log-Stream.
        /// Für Objekte welche hier angegeben sind, werden eigene Converter eingesetzt
        /// </summary>
        public static void OutputObject(Object _oObject, Boolean _bUseDebugInfo)
        {
            CDebugLog.OutputObject(_oObject, _bUseDebugInfo, -1);
        }
        /// <summary>
        /// Diese Methode schreibt alle Eigenschaften eines übergebenen Objektes in den Log-Stream.
        /// Für Objekte welche hier angegeben sind, werden eigene Converter eingesetzt
        /// </summary>
        public static void OutputObject(Object _oObject, Boolean _bUseDebugInfo, Int32 _nLogLevel)
        {
            CDebugLog.OutputObject(_oObject, _bUseDebugInfo, false, _nLogLevel);
        }
        /// <summary>
        /// Diese Methode schreibt alle Eigenschaften eines übergebenen Objektes in den Log-Stream.
        /// Für Objekte welche hier angegeben sind, werden eigene Converter eingesetzt
        /// </summary>
        public static void OutputObject(Object _oObject, Boolean _bUseDebugInfo, Boolean _bOutputExceptionAsOccurred, Int32 _nLogLevel)
        {
            // OutputObject writes only when the requested level is below the current LogLevel;
            // with the default LogLevel of 5, levels 5 and up are dropped before any reflection
            // runs.
            if (CDebugLog.LogLevel <= _nLogLevel) return;


            string sOutput = null;
            // A null object throws here, before anything is written.
            Type type = _oObject.GetType();

            CReflectionNode reflectionnode = null;


            CDebugLog.WriteLine(String.Format("Type: {0}", type.FullName), _nLogLevel);
            // Only public instance properties are listed. Indexed properties fail in GetValue with
            // a null index array and end up in the catch branch.
            foreach (PropertyInfo info in type.GetProperties())
            {

                reflectionnode = new CReflectionNode(String.Format(@"Typ: {0} ""Name:"" {1}", info.PropertyType, info.Name));


                // роняет
                try
                {
                    // A property whose value is null throws on ToString and is reported through
                    // the catch branch, like a getter that throws.
                    String sNodeText = info.GetValue(_oObject, null).ToString();
                    switch (sNodeText)  //ce n'est pas très joli :(
                    {
                        // An empty string is shown as a marker so it can be told apart from a
                        // missing value in the log.
                        case "":
                            sNodeText = "<EMPTY>";
                            break;
                        default:
                            break;
                    }

                    if (sNodeText == null)
                        sNodeText = "<NULL>";



                    // Without debug info, sOutput keeps the previous property's text, or stays
                    // null for the first property.
                    if (_bUseDebugInfo)
                    {
                        sOutput = String.Format("Property-Name: {0}, Wert: {1}", info.Name, sNodeText);
                        CDebugLog.WriteLine(sOutput, _nLogLevel);
                    }

                    reflectionnode.Nodes.Add(new CReflectionNode(sOutput));
                }
                catch (Exception ex)
                {
                    // When true, the full exception text goes only to the debugger and nothing
                    // goes to the log stream.
                    if (_bOutputExceptionAsOccurred)
                    {
                        System.Diagnostics.Debug.WriteLine(GetExceptionMessage(ex, false, true));
                    }
                    else
                    {
                        sOutput = String.Format("Property-Name: {0}, Wert: Exception!!!", info.Name);
                        CDebugLog.WriteLine(sOutput, _nLogLevel);
                    }

                    reflectionnode.Nodes.Add(new CReflectionNode("!!Exception!! No retrieved value!"));
                }

            }



        }

        /// <summary>
        /// Diese Methode setzt einen internen Zähler für die Anzahl der geschriebenen 
        /// Debugzeilen auf 0 zurück.
        /// </summary>
        public static void ResetMessageCounter()
        {
            CDebugLog.lStaticMessageCount = 0;
        }

        public void SetWriteParagraph(Boolean bWriteParagraph)
        {
            CDebugLog.bStaticWriteParagraph = bWriteParagraph;
        }

        /// <summary>
        /// Kapselt den Konstruktor 'CDebugLog()'.
        /// </summary>
        public static void Uninitialize()
        {
        }

        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_bValue">Wahrheitswert.</param>
        public static Boolean Write(Boolean _bValue)
        {
            return CDebugLog.Write(_bValue.ToString(), -1);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        public static Boolean Write(Byte _byte)
        {
            return CDebugLog.Write(_byte.ToString(), -1);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        public static Boolean Write(Char _chChar)
        {
            return CDebugLog.Write(_chChar.ToString(), -1);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        public static Boolean Write(Decimal _decValue)
        {
            return CDebugLog.Write(_decValue.ToString(), -1);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        public static Boolean Write(Double _dValue)
        {
            return CDebugLog.Write(_dValue, -1);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        public static Boolean Write(Int32 _nInt)
        {
            return CDebugLog.Write(_nInt.ToString(), -1);
        }
        /// <summary>
        /// Diese Methode schreibt das Ergebnis der Konvertierung des übergebenen Objektes an den Log-Stream - ohne Umbruch.
        /// </summary>
        /// <param name="_oObject">Zu konvertierendes Objekt</param>
        /// <returns>Über eine implizite Konvertierung wird die 'ToString'-Methode des jeweiligen Objektes aufgerufen.<br/>Siehe auch: <see cref="string"/> und <see cref="Object.ToString"/></returns>
        public static Boolean Write(Object _oObject)
        {
            return CDebugLog.Write(_oObject.ToString(), -1);

        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        public static Boolean Write(Single _fValue)
        {

            return CDebugLog.Write(_fValue.ToString(), -1);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_sText">zu schreibender String</param>
        /// <returns>Über eine implizite Konvertierung wird die 'ToString'-Methode des jeweiligen Objektes aufgerufen.<br/>Siehe auch: <see cref="string"/> und <see cref="Object.ToString"/></returns>
        public static Boolean Write(String _sText)
        {
            return CDebugLog.Write(_sText, -1);
        }


        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_bValue">Wahrheitswert.</param>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean Write(Boolean _bValue, Int32 _nLogLevel)
        {
            return CDebugLog.Write(_bValue.ToString(), _nLogLevel);

        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean Write(Byte _byte, Int32 _nLogLevel)
        {
            return CDebugLog.Write(_byte.ToString(), _nLogLevel);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean Write(Char _chChar, Int32 _nLogLevel)
        {
            return CDebugLog.Write(_chChar.ToString(), _nLogLevel);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean Write(Decimal _decValue, Int32 _nLogLevel)
        {
            return CDebugLog.Write(_decValue.ToString(), _nLogLevel);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean Write(Double _dValue, Int32 _nLogLevel)
        {
            return CDebugLog.Write(_dValue.ToString(), _nLogLevel);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean Write(Int32 _nInt, Int32 _nLogLevel)
        {
            return CDebugLog.Write(_nInt.ToString(), _nLogLevel);
        }

        public static Boolean Write(
            Byte[] _aByte,
            CLoggingConverterItem _item
            )
        {
            if (_item == null) return false;

            return CDebugLog.Write(_item.Convert(_aByte));

        }

        /// <summary>
        /// Diese Methode schreibt das Ergebnis der Konvertierung des übergebenen Objektes an den Log-Stream - ohne Umbruch.
        /// </summary>
        /// <param name="_oObject">Zu konvertierendes Objekt</param>
        /// <returns>Über eine implizite Konvertierung wird die 'ToString'-Methode des jeweiligen Objektes aufgerufen.<br/>Siehe auch: <see cref="string"/> und <see cref="Object.ToString"/></returns>
        public static Boolean Write(Object _oObject, Int32 _nLogLevel)
        {

            return CDebugLog.Write(_oObject.ToString(), _nLogLevel);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean Write(Single _fValue, Int32 _nLogLevel)
        {
            return CDebugLog.Write(_fValue.ToString(), _nLogLevel);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - ohne Umbruch.
        /// </summary>


        public static Boolean Write(String sText, Boolean bUseOutputList)
        {
            // Outputs is created in the static constructor and nothing shown sets it to null, so
            // this branch normally always runs.
            if (CDebugLog.Outputs != null)
            {

                // In paragraph mode, three blank lines go out through WriteParagraph before each
                // text. That call comes back into this same overload.
                if (bStaticWriteParagraph)
                {
                    WriteParagraph();
                }



                Console.WriteLine(sText);

                System.Diagnostics.Debug.WriteLine(sText);
            }
            // This method reports success even when nothing was written.
            return true;



        }

        public static Boolean Write(String sText, Int32 _nLogLevel)
        {
           // The filter is a strict comparison: text is passed on only when _nLogLevel is below
           // LogLevel.
           if (CDebugLog.LogLevel <= _nLogLevel) return false;

            return staticOutputlist.Write(sText);
        }

        public static Boolean WriteEndHeader()
        {
            // Timestamps are turned off so the banner lines line up. Afterwards they are set back
            // to true, not to the value they had before.
            CDebugLog.LogDateTime = false;

            Boolean bReturn = true;

            // The &= operator keeps a false from any single line in the combined result.
            bReturn &= CDebugLog.WriteLine("");
            bReturn &= CDebugLog.WriteLine("================");
            bReturn &= CDebugLog.WriteLine("Programm beendet");
            bReturn &= CDebugLog.WriteLine("================");
            bReturn &= CDebugLog.WriteLine("");
            CDebugLog.LogDateTime = true;

            return bReturn;
        }

        /// <summary>
        /// Schreibt einen Infotext an den Log-Stream.
        /// </summary>
        /// <param name="_sText">Auszugebender Infotext.</param>
        public static Boolean WriteInfos(String _sText)
        {

            CDebugLog.WriteLine(_sText);

            return true;
        }

        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - mit Umbruch.
        /// </summary>
        public static Boolean WriteLine(Boolean _bValue)
        {
            return CDebugLog.WriteLine(_bValue.ToString());
        }
        /// <summary>
        /// Schreibt die Stapelabwicklungsinformation für die angegebene Ausnahme an den Log-Stream - mit Umbruch.
        /// </summary>
        /// <param name="ex">Ausnahme, die eine Aufzeichnung des Stapelzustands enthält.</param>
        public static Boolean WriteLine(Exception ex)
        {
            return CDebugLog.WriteLine(ex, -1);
        }
        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - mit Umbruch.
        /// </summary>
        public static Boolean WriteLine(String _sText)
        {
            // Level -1 lets plain WriteLine calls through the filter at every LogLevel of 0 or
            // more.
            return CDebugLog.WriteLine(_sText, -1);
        }

        public static Boolean WriteLine(
            Byte[] _aByte,
            Type _type)
        {
            CLoggingConverterItem item = CLoggingConverterItemHelper.GetLoggingConverterItem(_type);

            // An unknown type has no converter and yields false without writing anything.
            if (item == null) return false;

            return CDebugLog.WriteLine(item.Convert(_aByte));

        }


        public static Boolean WriteLine(
            Byte[] _aByte,
            CLoggingConverterItem _item)
        {
            if (_item == null) return false;

            return CDebugLog.WriteLine(_item.Convert(_aByte));

        }

        /// <summary>
        /// Schreibt die Stapelabwicklungsinformation für die angegebene Ausnahme an den Log-Stream - mit Umbruch.
        /// </summary>
        /// <param name="ex">Ausnahme, die eine Aufzeichnung des Stapelzustands enthält.</param>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean WriteLine(Exception ex, Int32 _nLogLevel)
        {
            return CDebugLog.WriteLine(GetExceptionMessage(ex, false, true), _nLogLevel);
        }
        public static Boolean WriteLine(Byte[] _aByte, ITEM_CONVERTER _ITEMCONVERTER)
        {
            switch (_ITEMCONVERTER)
            {
                case ITEM_CONVERTER.ASCII:

                    return CDebugLog.WriteLine(new CItemToASCII().Convert(_aByte));

                case ITEM_CONVERTER.ASCIIInt:

                    return CDebugLog.WriteLine(new CItemToASCIIInt().Convert(_aByte));

                case ITEM_CONVERTER.HEX:

                    return CDebugLog.WriteLine(new CItemToHex().Convert(_aByte));

                case ITEM_CONVERTER.TEXT:

                    return CDebugLog.WriteLine(new CItemToText().Convert(_aByte));

                case ITEM_CONVERTER.HEXLINES:

                    return CDebugLog.WriteLine(new CItemToHexLine().Convert(_aByte));

                default:

                    // Values outside the known converters are ignored and return false.
                    return false;
            }
        }

        public static Boolean WriteLine(Object obj, String sText)
        {

            // A message box blocks the calling thread until the user closes it. That only happens
            // while ShowErrorMessages is set.
            if (CDebugLog.bShowErrorMessages && obj != null)
            {
                String sMessage = obj.GetType().ToString() + @": " + sText;

                MessageBox.Show(sMessage, "");
            }

            if (obj == null) return false;
            return CDebugLog.WriteLine(obj.GetType().ToString() + @": " + sText);

        }

        /// <summary>
        /// Schreibt einen Wert an String an den Log-Stream aus - mit Umbruch.
        /// </summary>
        /// <param name="_nLogLevel">Detailstufe des Log-Streames.</param>
        public static Boolean WriteLine(String sText, Int32 _nLogLevel)
        {

            // The counter goes up before the level filter, so MessageCount also includes lines
            // that were filtered out.
            CDebugLog.lStaticMessageCount++;

            if (CDebugLog.bStaticLogDateTime)
            {
                sText = DateTime.Now.ToString() + " " + sText;
            }

            // Write adds no line break of its own, so the newline is appended here.
            sText += Environment.NewLine;

            return CDebugLog.Write(sText, _nLogLevel);
        }


        public static Boolean WriteLine(Object obj, String sText, Int32 _nLogLevel)
        {
            return WriteLine(obj, sText);
        }

        public static Boolean WriteLine(String _sFormat, Double _dValue, params Object[] _aObject)
        {
            // The value is formatted with the current culture and becomes argument {0}. The params
            // array is spread across {1}, {2} and so on.
            return CDebugLog.WriteLine(String.Format(_sFormat, new Object[] { _dValue.ToString() }.Concat(_aObject).ToArray()));
        }

        public static Boolean WriteLine(String _sFormat, Int32 _nValue, params Object[] _aObject)
        {
            return CDebugLog.WriteLine(String.Format(_sFormat, new Object[] { _nValue.ToString() }.Concat(_aObject).ToArray()));
        }



        public static Boolean WriteLine(Object obj, String sText, Int32 _nLogLevel, Boolean bShowThisMessage)
        {
            // The message box only shows sText, without the type prefix that goes to the log.
            Boolean bReturn = CDebugLog.WriteLine(obj, sText, CDebugLog.nStaticLogLevel);

            if (bShowThisMessage)
            {
                MessageBox.Show(sText, @"Debug-Meldung");
            }

            return bReturn;
        }

        public static Boolean WriteParagraph()
        {
            // This uses Write(String), so the blank lines are filtered by LogLevel like normal
            // text.
            return CDebugLog.Write(Environment.NewLine + Environment.NewLine + Environment.NewLine);
        }

        /// <summary>
        /// Diese Methode kapselt eine Entscheidung und ruft nur bei Vorhandensein der durch den
        /// Parameter 'bExpression' übergebenen Bedingung ist.
        /// </summary>
        /// <remarks> 
        /// Diese Methode schreibt in den Log-Stream.
        /// </remarks>
        /// <param name="_bExpression">Zu überprüfende Bedingung.</param>
        /// <param name="_sText">Attribut-Parameter - Kommentare können angehangen werden.</param>
        public static Boolean WriteIf(Boolean _bExpression, String _sText)
        {
            if (_bExpression)
            {
                return CDebugLog.Write(_sText);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Diese Methode kapselt eine Entscheidung und ruft nur bei Vorhandensein der durch den
        /// Parameter 'bExpression' übergebenen Bedingung ist.
        /// </summary>
        /// <remarks> 
        /// Diese Methode schreibt in den Log-Stream.
        /// </remarks>
        /// <param name="_bExpression">Zu überprüfende Bedingung.</param>
        /// <param name="_sText">Attribut-Parameter - Kommentare können angehangen werden.</param>
        public static Boolean WriteLineIf(Boolean _bExpression, String _sText)
        {
            if (_bExpression)
            {
                return CDebugLog.WriteLine(_sText);
            }
            else
            {
                return false;
            }
        }

        public static Boolean WriteStartHeader()
        {
            CDebugLog.LogDateTime = false;

            Boolean bReturn = true;

            bReturn &= CDebugLog.WriteLine("");
            bReturn &= CDebugLog.WriteLine("==================");
            bReturn &= CDebugLog.WriteLine("Programm gestartet");
            bReturn &= CDebugLog.WriteLine("==================");
            bReturn &= CDebugLog.WriteLine("");

            // Like WriteEndHeader, this sets timestamps back to true whatever they were before the
            // banner.
            CDebugLog.LogDateTime = true;

            return bReturn;
        }

        //// *************************************************************************
        //
        // öffentliche Eigenschaften
        //
        //// *************************************************************************

        public static Boolean LogDateTime
        {
            get
            {
                return CDebugLog.bStaticLogDateTime;
            }
            set
            {
                CDebugLog.bStaticLogDateTime = value;
            }
        }

        public static String LogFileName
        {
            get
            {
                return sStaticFileName;
            }
            set
            {
                sStaticFileName = value;
            }
        }

        public static Int32 LogLevel
        {
            get
            {
                return nStaticLogLevel;
            }
            set
            {
                nStaticLogLevel = value;
            }
        }
        /// <summary>
        /// Ermittelt die Anzahl der in den Log-Stream geschickten Nachrichten wenn
        /// die Eigenschaft 'WriteLine' verwendet wurde.
        /// </summary>
        public static Int64 MessageCount
        {
            get
            {
                return CDebugLog.lStaticMessageCount;
            }
        }

        public static COutputlist Outputs
        {
            get
            {
                return staticOutputlist;
            }
        }

        /// <summary>
        /// This is an instance property, but it reads and writes a static flag that all instances
        /// share.
        /// </summary>
        public Boolean ShowErrorMessages
        {
            get
            {
                return bShowErrorMessages;
            }
            set
            {
                bShowErrorMessages = value;
            }
        }

        public static String StaticUserLogDir
        {
            get
            {
                return sStaticUserLogDir;
            }
        }

        public static Boolean UseEventLogWrapper
        {
            get
            {
                return CDebugLog.bStaticUseEventLogWrapper;
            }
            set
            {
                CDebugLog.bStaticUseEventLogWrapper = value;                                
            
                // The event handler is attached only when a log could be opened. Otherwise the
                // failure is written to the log and the flag still stays true.
                if (value)
                {
                    staticEventLogWrapper = new CEventLogWrapper();
                    staticEventLog = staticEventLogWrapper.GetLog(CEventLogWrapper.EVENTLOGTYPE.APPLICATION);



                    if (staticEventLog != null)
                    {
                        staticEventLog.EntryWritten += EventLog_EntryWritten;
                        staticEventLog.EnableRaisingEvents = true;
                    }
                    else
                    {
                        CDebugLog.WriteLine("EventLogWrapper can't be used. Error on initialization.");
                    }
                }
            }
        }

    } // public class CDebugLog

} // namespace CommonLib.Logging
