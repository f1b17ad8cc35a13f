/*
 * Starts interactive flood filling. Each Run creates a new FloodFillTool for the active picture
 * box, gives it the fill mode stored in Owner, and activates it.
 */
using System;
using LowLevelGraphics.Drawing.FloodFillModes;
using ImageRecognition2.MouseImageTools;

namespace ImageRecognition2.Action
{
	public class ActionFloodFill : AbstractCommand
	{
		#region | Objektvariablen
		private FloodFillTool m_FloodFillTool = null;
		#endregion
		#region | Konstruktoren
		public ActionFloodFill(AbstractFloodFill _floodFillMode)
		{
			Owner = _floodFillMode;
		}
		#endregion
        #region AbstractCommand Members

        public override void  Run(Object sender, EventArgs e)
		{
			m_FloodFillTool = new FloodFillTool(MainFormSingleton.ActivePictureBox);
			m_FloodFillTool.FloodFillMode = (AbstractFloodFill)Owner; 
			m_FloodFillTool.Activate();
		}
        #endregion
		#region | Properties
		public AbstractFloodFill FloodFillMode
		{
			// Valid only after Run has created the tool. Before that, the field is null.
			get{return m_FloodFillTool.FloodFillMode;}
			set{m_FloodFillTool.FloodFillMode = value;}
		}
		#endregion
	}
}
