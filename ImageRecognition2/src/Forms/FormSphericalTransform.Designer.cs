using System.Windows.Forms;


namespace ImageRecognition2.Forms
{
  /// <summary>
  /// Summary description for FormSphericalTransform.
  /// </summary>
  public class FormSphericalTransform : FormFilter
  {
   
    private System.ComponentModel.IContainer components = null;

    public FormSphericalTransform()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "Spherical Transform";
    }
    #endregion

  }
}
