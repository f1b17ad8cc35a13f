/*
 * Lets the user pick a folder, loads the images found there, optionally runs ContrastStretch on
 * each, and merges them with BitmapFunctions.CreateAverageBitmap into one image. That image is
 * then set as the background of the active picture box. The contrast choice is fixed when the
 * command is built and is read on each Run.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using LowLevelGraphics;
using LowLevelGraphics.Filter;

#endregion

namespace ImageRecognition2.Action
{
  /// <summary>
  /// Summary description for ActionCreateAverageGrayImage.
  /// </summary>
  public class ActionCreateAverageGrayImage : AbstractCommand
  {
    /// <summary>
    /// Set only by the constructor. When true, every loaded image goes through ContrastStretch
    /// before averaging.
    /// </summary>
    protected bool   m_bIncreaseContrast = true;
    
    public ActionCreateAverageGrayImage( bool _bIncreaseContrast )
    {
      m_bIncreaseContrast = _bIncreaseContrast;
    }

    public override void Run( object sender, EventArgs e )
    {
      string                               searchpattern    = "*.*";
      string                               strFolderName    = string.Empty;
      List<UnsafeBitmap>                   _imageList       = new List<UnsafeBitmap>();
      FolderBrowserDialog                  browscerDialog   = new FolderBrowserDialog();
      
      // Cancelling the folder dialog ends the command and leaves the picture box unchanged.
      if( browscerDialog.ShowDialog() != DialogResult.OK )
        return;

      strFolderName                    = browscerDialog.SelectedPath;
      // Takes every file directly in the folder, not in subfolders; files that do not load as an
      // image are skipped.
      string[]                _Files   = Directory.GetFiles( strFolderName, searchpattern );

      foreach( string _strFile in _Files )
      {
        try
        {
          _imageList.Add( UnsafeBitmap.FromFile( _strFile ) );
        }
        catch( Exception )
        {
        }
      }

      if( m_bIncreaseContrast )
      {
        foreach( UnsafeBitmap _unsafeBitmap in _imageList )
        {
          // A new filter is built for each image, so no filter instance is shared between images.
          ContrastStretch _contrastStretch = new ContrastStretch();
          _contrastStretch.Execute( _unsafeBitmap );
        }
      }

      // The list holds only the files that loaded. If none did, an empty list is passed here.
      UnsafeBitmap _averageColorImage = BitmapFunctions.CreateAverageBitmap( _imageList );
      _averageColorImage.Dispose();

      MainFormSingleton.ActivePictureBox.BackgroundImage = _averageColorImage.InternalBitmap;
    }

  }
}
