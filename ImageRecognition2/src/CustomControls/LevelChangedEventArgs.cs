using System;

namespace ImageRecognition2.CustomControls
{
    /// <summary>
    /// Arguments of a level change of the histogram control (see LevelChangedEventHandler).
    /// </summary>
    public class LevelChangedEventArgs : EventArgs
    {
    }
}
