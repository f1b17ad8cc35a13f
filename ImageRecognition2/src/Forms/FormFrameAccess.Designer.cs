using System;
using System.Windows.Forms;

namespace ImageRecognition2.Forms
{
	/// <summary>
	/// Summary description for FormFrameAccess.
	/// </summary>
	public class FormFrameAccess : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button				cbRewind;
		private System.Windows.Forms.Button				cbPrevFrame;
		private System.Windows.Forms.Button				cbNextFrame;
		private System.Windows.Forms.Button				cbForward;
		private System.Windows.Forms.NumericUpDown		nudFrame;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormFrameAccess()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void cbNextFrame_Click(object sender, System.EventArgs e)
		{
			MainFormSingleton.ActivePictureBox.BackgroundImage = MainFormSingleton.AVI.GetNextFrame();
			nudFrame.Value = MainFormSingleton.AVI.Position;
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
			this.cbRewind					= new System.Windows.Forms.Button();
			this.cbPrevFrame				= new System.Windows.Forms.Button();
			this.cbNextFrame				= new System.Windows.Forms.Button();
			this.cbForward					= new System.Windows.Forms.Button();
			this.nudFrame					= new System.Windows.Forms.NumericUpDown();
	
			((System.ComponentModel.ISupportInitialize)(this.nudFrame)).BeginInit();
			SuspendLayout();

			this.cbRewind.FlatStyle				= System.Windows.Forms.FlatStyle.Flat;
			this.cbRewind.Location				= new System.Drawing.Point(27, 73);
			this.cbRewind.Name					= "cbRewind";
			this.cbRewind.Size					= new System.Drawing.Size(42, 23);
			this.cbRewind.TabIndex				= 0;
			this.cbRewind.Text					= "button1";
			this.cbRewind.UseVisualStyleBackColor	= true;

			this.cbPrevFrame.FlatStyle				= System.Windows.Forms.FlatStyle.Flat;
			this.cbPrevFrame.Location				= new System.Drawing.Point(89, 73);
			this.cbPrevFrame.Name					= "cbPrevFrame";
			this.cbPrevFrame.Size					= new System.Drawing.Size(42, 23);
			this.cbPrevFrame.TabIndex				= 1;
			this.cbPrevFrame.Text					= "button1";
			this.cbPrevFrame.UseVisualStyleBackColor	= true;

			this.cbNextFrame.FlatStyle					= System.Windows.Forms.FlatStyle.Flat;
			this.cbNextFrame.Location					= new System.Drawing.Point(137, 73);
			this.cbNextFrame.Name						= "cbNextFrame";
			this.cbNextFrame.Size						= new System.Drawing.Size(42, 23);
			this.cbNextFrame.TabIndex					= 2;
			this.cbNextFrame.Text						= "button1";
			this.cbNextFrame.UseVisualStyleBackColor	= true;
			this.cbNextFrame.Click += new System.EventHandler(this.cbNextFrame_Click);

			this.cbForward.FlatStyle				= System.Windows.Forms.FlatStyle.Flat;
			this.cbForward.Location					= new System.Drawing.Point(201, 73);
			this.cbForward.Name						= "cbForward";
			this.cbForward.Size						= new System.Drawing.Size(42, 23);
			this.cbForward.TabIndex					= 3;
			this.cbForward.Text						= "button1";
			this.cbForward.UseVisualStyleBackColor	= true;

			this.nudFrame.Location	= new System.Drawing.Point(27, 38);
			this.nudFrame.Maximum	= new decimal(new int[] {16777216,0,0,0});
			this.nudFrame.Name		= "nudFrame";
			this.nudFrame.Size		= new System.Drawing.Size(216, 22);
			this.nudFrame.TabIndex	= 4;

			this.AutoScaleDimensions	= new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode			= System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize				= new System.Drawing.Size(271, 108);
			this.Controls.Add(this.nudFrame);
			this.Controls.Add(this.cbForward);
			this.Controls.Add(this.cbNextFrame);
			this.Controls.Add(this.cbPrevFrame);
			this.Controls.Add(this.cbRewind);
			this.FormBorderStyle	= System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name				= "FormFrameAccess";
			this.Text				= "Frame Access (Video)";

			((System.ComponentModel.ISupportInitialize)(this.nudFrame)).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
