/*
 * Loads framework assemblies from a fixed install folder, either every DLL there or just the Forms
 * and Drawing libraries, and registers their types with TypeCreationFactory. Assemblies that fail
 * to load or enumerate are logged to debug output and skipped. The LowLevelGraphics filter
 * assembly is registered afterwards in either case.
 */
using System;
using System.IO;
using Scripter;
using System.Reflection;

namespace Scripter.Intellisense
{
    class Intellisense
    {
        static void InitializeTypesForIntellisense(bool bLoadAll)
        {
            // The folder path ends with a backslash, so file names are simply appended to it.
            string sPath = @"C:\WINDOWS\Microsoft.NET\Framework\v2.0.50727\";
            string[] aDLLs = null;

            if (bLoadAll)
            {
                aDLLs = Directory.GetFiles(sPath, "*.dll");
            }
            else
            {
                aDLLs = new string[] { @"System.Windows.Forms.dll", @"System.Drawing.dll" };
                for (int i = 0; i < aDLLs.Length; i++)
                {
                    aDLLs[i] = sPath + aDLLs[i];
                }
            }

            Assembly asm = null;
            foreach (string s in aDLLs)
            {
                try
                {
                    asm = Assembly.LoadFrom(s);
                    TypeCreationFactory.AddAssemblyTypes(asm);
                    System.Diagnostics.Debug.WriteLine(string.Format("Assembly Typen für assembly {0} hinzugefügt!", asm));
                }
                catch (TypeLoadException e)
                {
                    System.Diagnostics.Debug.WriteLine(e.ToString());
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.ToString());
                }
            }

            // Runs after the loop whatever happened there, replacing any earlier entry for that
            // assembly.
            TypeCreationFactory.AddAssemblyTypes(Assembly.GetAssembly(typeof(LowLevelGraphics.Filter.BaseColorSegmentation)));
        }

        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }
    }
}
