/*
 * Runs an interactive image-script console around a RuntimeInterpreter built over
 * LowLevelGraphics.dll from the startup folder. Main registers the console's own commands, copies
 * them and the filter type names into the interpreter's allowed commands, then reads lines until
 * "exit" or end of input. Each line first runs a matching own command or, while recording, is
 * appended to the shared script text, and is then passed to the interpreter in every case. "run
 * script" replaces the shared interpreter with one built from the recorded text, so later lines go
 * to that new instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ImageRecognition2.Forms;
using LowLevelGraphics.Filter;

using Scripter.Interpreter;

namespace ImageScriptConsole
{
    class Program
    {
        public delegate void VoidDelegate();
        public static RuntimeInterpreter runtimeInterpreter = null;

        /// <summary>
        /// Keys are matched against the whole input line with the default case-sensitive comparer,
        /// so "Clear" or "clear " runs nothing here.
        /// </summary>
        public static Dictionary<string, VoidDelegate> aCommand = new Dictionary<string, VoidDelegate>(); 

        // each line written in this session while recording
        public static string sScript = string.Empty;

        // if true, every line that is not an own command is added to sScript
        public static bool bAddToScript = false;

        public static Assembly assembly = null;

        static void Main(string[] args)
        {
            string sAssembly = string.Format("{0}\\{1}", Application.StartupPath, "LowLevelGraphics.dll");
            assembly = Assembly.LoadFrom(sAssembly);

            // sScript is still empty here, so this first interpreter only receives input one line
            // at a time.
            runtimeInterpreter = new RuntimeInterpreter(sScript, assembly);
            runtimeInterpreter.RuntimeInterpreterEvent += new RuntimeInterpreter.RuntimeInterpreterEventHandler(runtimeInterpreter_RuntimeInterpreterEvent);

            // Must run before InitializeAllowedCommands, which copies the dictionary keys into the
            // allowed list.
            InitializeCommands();
            InitializeAllowedCommands(aCommand);

            Console.BackgroundColor = ConsoleAccess.consoleBackgroundColor;
            Console.ForegroundColor = ConsoleAccess.consoleForegroundColor;

            Console.Title = "Image Script Console";

            string s = string.Empty;

            // Tests the previous line, so "exit" (any case, surrounding spaces ignored) is itself
            // dispatched and interpreted before the loop ends.
            while (s.Trim().ToLower() != "exit")
            {
                s = Console.In.ReadLine();
                // ReadLine returns null at end of input, e.g. when stdin is redirected from a
                // file.
                if (s == null)
                {
                    break;
                }

                if (aCommand.ContainsKey(s))
                {
                    aCommand[s].Invoke();
                }
                else
                {
                    // Own commands are never recorded, so "begin script" and "end script" do not
                    // appear in the script text.
                    if (bAddToScript)
                    {
                        sScript = sScript + s + Environment.NewLine;
                    }
                }

                // Own commands are passed on as well, so the interpreter sees every line.
                bool bOk = runtimeInterpreter.InterpretLine(s);

                // Uses only the lowercased first word; for example "Clear" is not a dictionary key
                // and runs nothing, but its first word "clear" is allowed, so no error is printed.
                if (!aCommand.ContainsKey(s) && !(runtimeInterpreter.AllowedCommands.Contains(s.Split(new char[] {' '})[0].ToLower())))
                {
                    ConsoleAccess.WriteErrorLine(string.Format("Unknown command {0}.", s) + Environment.NewLine);
                }
            }
        }

        public static void InitializeCommands()
        {
            aCommand.Add("version", delegate
            {
                Console.WriteLine();
                Console.WriteLine("Version:");
                Console.WriteLine("========");
                
                Assembly a = Assembly.GetExecutingAssembly();

                Console.WriteLine(a.GetName().ToString());

                Console.WriteLine();
            });

            aCommand.Add("filterlist", delegate
            {
                // check all types of lowlevelgraphics.dll
                // if the type is a subclass of BaseImageFilter
                // and not abstract
                // and public
                // and in namespace LowLevelGraphics.Filter.
                // print it.

                Type[] types = runtimeInterpreter.Assembly.GetTypes();

                int iLine = 0;

                foreach (Type type in types)
                {
                    // if superclass is not BaseImageFilter then skip
                    if (type.BaseType != typeof(BaseImageFilter))
                    {
                        continue;
                    }

                    if (type.IsAbstract)
                    { 
                        continue;
                    }

                    if (type.IsNotPublic)
                    {
                        continue;
                    }

                    // Case-insensitive prefix including the dot, so types in nested namespaces
                    // under LowLevelGraphics.Filter match too.
                    if (type.FullName.ToLower().StartsWith("lowlevelgraphics.filter."))
                    {
                        Console.WriteLine(type.Name);
                        iLine++;

                        // Pauses after every full window of names, e.g. after 25 and 50 with a
                        // height of 25; ReadLine waits for Enter.
                        if (iLine % Console.WindowHeight == 0)
                        {
                            Console.WriteLine();
                            Console.WriteLine("Press a key to continue...");
                            Console.ReadLine();
                        }
                    }
                }
            });
        
            aCommand.Add("clear", delegate
            {
                Console.Clear(); 
            });

            aCommand.Add("clear script", delegate
            {
                sScript = string.Empty;
            });

            aCommand.Add("begin script", delegate
            {
                bAddToScript = true;
            });

            aCommand.Add("end script", delegate
            {
                bAddToScript = false;
            });

            aCommand.Add("script gui", delegate
            {
                // Shows the interpreter's current bitmap in a modal dialog; the console loop is
                // blocked until it closes.
                FormScript f = new FormScript(new PictureBox { BackgroundImage = runtimeInterpreter.Bitmap.InternalBitmap });
                f.ShowDialog();
            });

            aCommand.Add("run script", delegate
            {
                // Replaces the interpreter; later lines use this new instance.
                runtimeInterpreter = new RuntimeInterpreter(sScript, assembly);
                // The new instance needs the error handler and allowed commands again; nothing
                // from the previous instance is passed to it except the script text and the
                // assembly.
                runtimeInterpreter.RuntimeInterpreterEvent += new RuntimeInterpreter.RuntimeInterpreterEventHandler(runtimeInterpreter_RuntimeInterpreterEvent);
                InitializeAllowedCommands(aCommand);
                runtimeInterpreter.Interpret();
            });

            aCommand.Add("dispose", delegate
            {
                runtimeInterpreter.Bitmap.Dispose();
            }); 

            aCommand.Add("help", delegate
            {
                Help();
            });
        }

        /// <summary>
        /// Prints only error events in the error color; all other events are ignored.
        /// </summary>
        protected static void runtimeInterpreter_RuntimeInterpreterEvent(object sender, RunTimeInterpreterEventArgs e)
        {
            if (e.IsError)
            {
                ConsoleAccess.WriteError(e.Text);
                Console.WriteLine();
            }
        }

        /// <summary>
        /// The parameter hides the static field of the same name; Main and "run script" both pass
        /// that same dictionary.
        /// </summary>
        public static void InitializeAllowedCommands(Dictionary<string, VoidDelegate> aCommand)
        {
            // add all commands to the allowed commands

            // exit
            runtimeInterpreter.AllowedCommands.Add("exit");

            // add own commands
            foreach (KeyValuePair<string, VoidDelegate> pair in aCommand)
            {
                // Lowercased so entries match the lowercased first word tested in Main.
                runtimeInterpreter.AllowedCommands.Add(pair.Key.ToLower());
            }
            
            // add all filters
            Type[] types = runtimeInterpreter.Assembly.GetTypes();
            foreach (Type type in types)
            {
                if (type.BaseType != typeof(BaseImageFilter))
                {
                    continue;
                }

                if (type.IsAbstract)
                {
                    continue;
                }

                if (type.IsNotPublic)
                {
                    continue;
                }

                if (type.FullName.ToLower().StartsWith("lowlevelgraphics.filter."))
                {
                    // Same selection as "filterlist", stored lowercased so a line like "somefilter
                    // a=1" passes the check in Main.
                    runtimeInterpreter.AllowedCommands.Add(type.Name.ToLower());
                }
            }
        }

        /// <summary>
        /// Commands such as load, save, display and filter calls are not dictionary keys; they
        /// reach only InterpretLine.
        /// </summary>
        public static void Help()
        {
            string sHelp = "\r\nHelp:\r\n=====\r\n\r\n" +
                "filterlist    - return a list of all(!) filters\r\n" +
                "begin script  - start of the script\r\n" +
                "end script    - end of the script\r\n" +
                "run script    - runs the script\r\n" +
                "clear         - clears the display\r\n" +
                "display       - display a loaded pic\r\n" +
                "load picname  - load a pic, specify full qualified path\r\n" +
                "save picname  - save loaded pic as picname\r\n" +
                "filter parameter1=value1 parameter2=value2 ...\r\n" +
                "version       - shows the assembly version of this program\r\n" +
                "exit          - quit this program\r\n";
            Console.WriteLine(sHelp);
        }
    }
}
