/*
 * Tests for the image script console and the pieces it uses. Most tests start
 * ImageScriptConsole.exe through sh, type command lines on its standard input, then check what it
 * printed or read one pixel of the picture it saved. Each picture is a 4x4 square of one colour,
 * so pixel (1,1) shows a filter's effect. The last tests drive RuntimeInterpreter, Scripter's
 * FormScript, CReflectiveEvaluator and PropertyBinder in the test process, reaching private fields
 * through Field. Each test uses its own temp file names, so tests never read each other's
 * pictures.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageRecognition2.Forms;
using LowLevelGraphics;
using LowLevelGraphics.Filter;
using Scripter;
using Scripter.Interpreter;
using ScriptCompiler2;
using Xunit;

namespace Tests
{
    public class ConsoleScripterTests
    {
        /// <summary>
        /// The console runs with this folder as its working directory, so the relative name
        /// ImageScriptConsole.exe resolves to the copy beside the test assembly.
        /// </summary>
        static readonly string s_sDir = Path.GetDirectoryName(typeof(ConsoleScripterTests).Assembly.Location);

        /// <summary>Writes a 4x4 picture of one colour and returns its path.</summary>
        static string MakePicture(string _sName)
        {
            // The name carries _sName, so each test writes its own input file in the temp folder.
            string sPath = Path.Combine(Path.GetTempPath(), "console-" + _sName + ".png");
            using (var bitmap = new Bitmap(4, 4))
            {
                // With (100, 50, 10), adding 50 twice gives at most 200 per channel. No channel
                // reaches 255, so the expected colours are exact.
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.FromArgb(100, 50, 10));
                bitmap.Save(sPath);
            }
            return sPath;
        }

        static Color PixelOf(string _sPath)
        {
            // The bitmap is disposed as soon as the pixel is read, so the file is not held open.
            using (var bitmap = new Bitmap(_sPath)) return bitmap.GetPixel(1, 1);
        }

        /// <summary>
        /// Starts the console (inheriting DISPLAY and MONO_IOMAP), types the lines, and returns
        /// what it printed; the command may wrap it, e.g. in a terminal.
        /// </summary>
        static string Start(string _sCommand, string _sInput)
        {
            // The whole command sits inside single quotes for sh -c, so commands passed here quote
            // their own parts with double quotes.
            var info = new ProcessStartInfo("sh", "-c '" + _sCommand + "'")
            {
                WorkingDirectory = s_sDir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(info))
            {
                // Closing standard input after the lines gives the console end of input. Output is
                // read to the end before WaitForExit, so a full output pipe cannot stall the
                // child.
                process.StandardInput.Write(_sInput);
                process.StandardInput.Close();
                string sOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return sOutput;
            }
        }

        static string RunConsole(params string[] _aLine)
        {
            // The trailing newline completes the last line, so the console reads it as a whole
            // command.
            return Start("mono ImageScriptConsole.exe", string.Join("\n", _aLine) + "\n");
        }

        [Fact]
        public void HelpListsTheCommands()
        {
            Assert.Contains("filterlist    - return a list of all(!) filters", RunConsole("help", "exit"));
        }

        [Fact]
        public void VersionPrintsTheConsoleAssembly()
        {
            Assert.Contains("ImageScriptConsole, Version=", RunConsole("version", "exit"));
        }

        [Fact]
        public void ClearIsAKnownCommand()
        {
            // In a terminal, Console.Clear writes the terminal's clear-screen sequence.
            string sOutput = Start("script -qec \"TERM=xterm mono ImageScriptConsole.exe\" /dev/null", "clear\nexit\n");
            // script runs the console under a pseudo terminal with TERM=xterm. The clear-screen
            // escape sequence therefore reaches standard output.
            Assert.Contains("\u001b[H\u001b[2J", sOutput);
            Assert.DoesNotContain("Unknown command", sOutput);
        }

        [Fact]
        public void ExitStopsReadingAndEndOfInputEnds()
        {
            // Lines after exit are never run. Without exit, end of input alone ends the console,
            // and help's output is still printed.
            Assert.DoesNotContain("Help:", RunConsole("exit", "help"));
            Assert.Contains("Help:", RunConsole("help"));
        }

        [Fact]
        public void FilterlistPausesPerScreenInATerminal()
        {
            // In a terminal of 100 rows (Console.WindowHeight is 0 without one).
            string sOutput = Start("script -qec \"stty rows 100; mono ImageScriptConsole.exe\" /dev/null", "filterlist\n\n\n\nexit\n");
            // The blank lines in the input answer the pause prompts before exit is read.
            Assert.Contains("Brightness", sOutput);
            Assert.Contains("Press a key to continue...", sOutput);
        }

        [Fact]
        public void LoadOfAMissingFileIsReported()
        {
            Assert.Contains("Couldn't load /nonexistent/x.png", RunConsole("load /nonexistent/x.png", "exit"));
        }

        [Fact]
        public void FilterLineWithPropertyIsSavedFiltered()
        {
            string sIn = MakePicture("in"), sOut = Path.Combine(Path.GetTempPath(), "console-out.png");
            RunConsole("load " + sIn, "Brightness Intensity=50", "save " + sOut, "exit");
            // Intensity=50 adds 50 to each channel: (100, 50, 10) becomes (150, 100, 60).
            Assert.Equal(Color.FromArgb(150, 100, 60), PixelOf(sOut));
        }

        [Fact]
        public void ReloadLoadsTheLastFileAgain()
        {
            string sIn = MakePicture("reload"), sOut = Path.Combine(Path.GetTempPath(), "console-reloaded.png");
            RunConsole("load " + sIn, "Brightness Intensity=50", "reload", "save " + sOut, "exit");
            // Reload reads the file from disk again, so the brightened picture is replaced by the
            // original colour.
            Assert.Equal(Color.FromArgb(100, 50, 10), PixelOf(sOut));
        }

        [Fact]
        public void DisposeLeavesThePictureUsable()
        {
            string sOut = Path.Combine(Path.GetTempPath(), "console-disposed.png");
            RunConsole("load " + MakePicture("dispose"), "Brightness Intensity=50", "dispose", "Brightness Intensity=50", "save " + sOut, "exit");
            // The filter counts twice, giving (200, 150, 110). The picture after dispose is still
            // the brightened one, not the file.
            Assert.Equal(Color.FromArgb(200, 150, 110), PixelOf(sOut));
        }

        [Fact]
        public void ParameterPrintsPropertiesAndConstructors()
        {
            string sOutput = RunConsole("parameter Brightness", "exit");
            Assert.Contains("Int32 Intensity", sOutput);
            // Intensity is a property of Brightness, and _nBrightness is a parameter of its
            // constructor.
            Assert.Contains("Int32 _nBrightness", sOutput);
        }

        [Fact]
        public void RecordedScriptRunsOnRunScript()
        {
            string sIn = MakePicture("script"), sOut = Path.Combine(Path.GetTempPath(), "console-script.png");
            // The Brightness typed after save changes only the picture in memory, not the saved
            // file.
            string sOutput = RunConsole("begin script", "load " + sIn, "Brightness Intensity=50", "end script", "run script", "save " + sOut, "Brightness", "exit");
            // run script loads the picture again, so the filter counts once.
            Assert.Equal(Color.FromArgb(150, 100, 60), PixelOf(sOut));
            Assert.DoesNotContain("Unknown command", sOutput);
        }

        [Fact]
        public void ClearScriptEmptiesTheRecordedLines()
        {
            // Recorded lines also run when typed, so a line left in the script would print twice.
            string sOutput = RunConsole("begin script", "parameter Brightness", "end script", "clear script", "run script", "exit");
            // Splitting on the header and skipping the first piece counts its occurrences. Exactly
            // one means only the line typed while recording printed, and run script printed
            // nothing.
            Assert.Single(sOutput.Split(new[] { "Property infos" }, StringSplitOptions.None).Skip(1));
        }

        [Fact]
        public void DisplayShowsThePictureAndFollowsFilters()
        {
            // The interpreter looks up filter names in the LowLevelGraphics assembly.
            var interpreter = new RuntimeInterpreter(typeof(UnsafeBitmap).Assembly);
            interpreter.InterpretLine("load " + MakePicture("display"));
            interpreter.InterpretLine("display");
            // Display creates the static form on another thread. The loop waits for its handle,
            // because Invoke at the end needs one.
            Form form = RuntimeInterpreter.m_Form;
            while (!form.IsHandleCreated) System.Threading.Thread.Sleep(50);
            interpreter.InterpretLine("Brightness Intensity=50");
            // The first control is the picture box; its BackgroundImage shows the filtered
            // picture.
            var box = (PictureBox)form.Controls[0];
            Assert.Equal(Color.FromArgb(150, 100, 60), ((Bitmap)box.BackgroundImage).GetPixel(1, 1));
            // Close runs on the form's own thread through Invoke.
            form.Invoke(new MethodInvoker(form.Close));
        }

        [Fact]
        public void ScriptGuiRunsTheScriptOnThePictureItIsHanded()
        {
            var bitmap = new Bitmap(MakePicture("gui"));
            // Scripter's FormScript; the desktop program has its own class of the same name
            Type tFormScript = typeof(RuntimeInterpreter).Assembly.GetType("ImageRecognition2.Forms.FormScript");
            // The form is handed a picture box holding the bitmap, and the script works on that
            // same object.
            var form = (Form)Activator.CreateInstance(tFormScript, new PictureBox { BackgroundImage = bitmap });
            // The form references LowLevelGraphics.dll in the program's folder; the test host's
            // folder is the SDK's, so the reference is pointed at the test's copy.
            var evaluator = (CReflectiveEvaluator)Field(form, "m_ReflectiveEvaluator");
            // Holds the paths of the assemblies the script is compiled against.
            var aReference = (System.Collections.Generic.List<string>)Field(evaluator, "m_aReferencedAssembly");
            // If no entry ended in LowLevelGraphics.dll, FindIndex would return -1 and the indexer
            // would throw.
            aReference[aReference.FindIndex(x => x.EndsWith("LowLevelGraphics.dll"))] = typeof(UnsafeBitmap).Assembly.Location;
            ((TextBox)Field(form, "textBox1")).Text = "new Brightness(50).Execute(_bitmap);";
            // The click handler is called directly, with a null sender and empty event arguments.
            tFormScript.GetMethod("cbExecute_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            // The bitmap object the test holds is changed in place.
            Assert.Equal(Color.FromArgb(150, 100, 60), bitmap.GetPixel(1, 1));
        }

        static object Field(object _object, string _sName)
        {
            // Only non-public instance fields of the runtime type are searched. A name that is not
            // found makes GetField return null, and GetValue then throws.
            return _object.GetType().GetField(_sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_object);
        }

        [Fact]
        public void EvaluatorRunsTheMethodThatFitsTheArguments()
        {
            var evaluator = new CReflectiveEvaluator();
            bool bSuccess = false;
            evaluator.CompilerSuccess += (s, e) => bSuccess = true;
            // The argument 21 is an int, so the int overload runs: 2 * 21 = 42. The string
            // overload would return 0.
            object result = evaluator.Eval("public class T { public int Twice(int i) { return 2 * i; } public int Twice(string s) { return 0; } }", "T", "Twice", 21);
            Assert.True(bSuccess);
            Assert.Equal(42, result);
        }

        [Fact]
        public void EvaluatorRaisesCompilerErrorWithTheSource()
        {
            var evaluator = new CReflectiveEvaluator();
            CompilerErrorEventArgs args = null;
            evaluator.CompilerError += (s, e) => args = e;
            // The source does not compile, so Eval returns null and CompilerError carries the same
            // source text.
            Assert.Null(evaluator.Eval("public class T { x }", "T", "Run"));
            Assert.Equal("public class T { x }", args.Source);
            Assert.NotEmpty(args.CompilerErrorCollection);
        }

        [Fact]
        public void PropertyBinderSetsAndGetsAndRejectsUnknownNames()
        {
            var filter = new Brightness();
            var binder = new PropertyBinder(filter, "Intensity");
            // Setting Value writes the filter's property; reading Value reads it back.
            binder.Value = 70;
            Assert.Equal(70, filter.Intensity);
            Assert.Equal(70, binder.Value);
            // An unknown property name is rejected in the constructor with an ArgumentException.
            Assert.Throws<ArgumentException>(() => new PropertyBinder(filter, "Nope"));
        }
    }
}
