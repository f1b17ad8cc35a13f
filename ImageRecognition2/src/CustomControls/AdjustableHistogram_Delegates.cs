/*
 * Handler signature for level-change notifications that carry LevelChangedEventArgs.
 */
using System.Windows.Forms;

namespace ImageRecognition2.CustomControls
{
    public delegate void LevelChangedEventHandler(object sender, 
        LevelChangedEventArgs e);
}
