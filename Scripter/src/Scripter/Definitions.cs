
/*
 * Holds the C# source template of a script class whose Execute and ExecuteFilter bodies carry
 * placeholder comments, where callers insert user code before compiling.
 */
namespace Scripter
{
    public class Definitions
    {
        /// <summary>
        /// The Execute marker reads "// {0}" with a space, ExecuteFilter's reads "//{0}", so
        /// replacing "//{0}" fills only ExecuteFilter.
        /// </summary>
        static public string sClass = @"
                using System.Drawing;
                using System.Windows.Forms;
                using LowLevelGraphics;
                using LowLevelGraphics.Filter;
                public class Test
                {
                    Bitmap m_Bitmap = null;
                    public Test()
                    {
                    } 

                    public void SetBitmap(Bitmap _bitmap)
                    {
                        m_Bitmap = _bitmap;
                    }

                    public Bitmap GetBitmap()
                    {
                        return m_Bitmap;
                    }

                    public void Execute()
                    {   
                        //This is the code to execute 
                        // {0}
                    }

                    public void ExecuteFilter(Bitmap _bitmap)
                    {
                        //{0}
                    }
                }
                ";
    }
}
