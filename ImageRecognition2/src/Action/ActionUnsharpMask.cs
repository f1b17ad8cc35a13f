/*
 * Opens the FormUnsharpMask dialog modally and compares its result with OK. The command does no
 * image processing itself.
 */
using System;
using System.Windows.Forms;
using ImageRecognition2.Forms;

namespace ImageRecognition2.Action
{
    public class ActionUnsharpMask : AbstractCommand
    {
        public ActionUnsharpMask()
        {
        }

        public override void Run(object sender, EventArgs e)
        {
            FormUnsharpMask formUnsharpMask = new FormUnsharpMask();
            if (formUnsharpMask.ShowDialog() == DialogResult.OK)
            {
            }	
        } 
    }
}
