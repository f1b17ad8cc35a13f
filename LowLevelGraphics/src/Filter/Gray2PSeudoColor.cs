/*
 * Replaces pixel colors found as keys in a lookup dictionary with the mapped colors; other pixels
 * are left unchanged. By default the map is Definitions.PseudoColorList. Setting
 * PREDEFINED_COLORLIST instead looks up a static ColorList property named after the enum member by
 * reflection and takes its PseudoColorList.
 */
using System;
using System.Drawing;
using LowLevelGraphics.ColorSpaces;
using System.Collections.Generic;
using System.Reflection;

namespace LowLevelGraphics.Filter
{
	public class Gray2PSeudoColor : BaseImageFilter
	{	
		#region Member Private
		protected Dictionary<Color, Color> m_aColor = Definitions.PseudoColorList;
		
		/// <summary>
		/// Maps each enum member to its name for the reflection lookup. Only PredefinedColorList
		/// fills it, and the dictionary-only constructor does not call it. On such an instance this
		/// map stays empty and the setter throws KeyNotFoundException.
		/// </summary>
		protected Dictionary<PREDEFINED_COLORLIST, String> aDict =
			new Dictionary<PREDEFINED_COLORLIST, String>();
		
		protected PREDEFINED_COLORLIST m_PREDEFINED_COLORLIST =
			PREDEFINED_COLORLIST.HOT;
		#endregion // Member Private

		#region Konstruktor/en
		
		/// <summary>
		/// The HOT default is only recorded in the field, not applied. m_aColor stays
		/// Definitions.PseudoColorList until the property is set.
		/// </summary>
		public Gray2PSeudoColor() {PredefinedColorList();}
		
		public Gray2PSeudoColor(PREDEFINED_COLORLIST _preDefinedColorList) : this()
		{
			this.PREDEFINED_COLORLIST = _preDefinedColorList;
		}
		
		public Gray2PSeudoColor(Dictionary<Color, Color> _aColor)
		{
			m_aColor = _aColor;
		}
		
		/// <summary>
		/// this() runs first so the name map is filled. The copy then shares the same dictionary
		/// object as the source.
		/// </summary>
		internal Gray2PSeudoColor(Gray2PSeudoColor _gray2PSeudoColor) : this()
		{
			m_aColor = _gray2PSeudoColor.m_aColor;
			m_PREDEFINED_COLORLIST = _gray2PSeudoColor.m_PREDEFINED_COLORLIST;
		}
		#endregion // Konstruktor/en

		#region Member Public
		
		public PREDEFINED_COLORLIST PREDEFINED_COLORLIST
		{
			set
			{
				// GetValue ignores its target argument for a static property. If no public
				// property has the enum member's name, GetProperty returns null and this line
				// throws NullReferenceException.
				m_aColor = ((ColorList)typeof(ColorList).GetProperty(
					aDict[value]).GetValue(typeof(ColorList), null)).PseudoColorList;
				m_PREDEFINED_COLORLIST = value;
			}
			get	{return m_PREDEFINED_COLORLIST;}
		}
		
		public Dictionary<Color, Color> PseudoColorList
		{
			get {return m_aColor;}
			set {m_aColor = value;}
		}
		#endregion // Member Public
		#region Member Protected
		
		protected void PredefinedColorList()
		{
			aDict.Clear();
			foreach (PREDEFINED_COLORLIST col
			         in Enum.GetValues(typeof(PREDEFINED_COLORLIST)))
			{
				aDict.Add(col, col.ToString());
			}
		}
		#endregion // Member Protected
		#region Member Public Override Methods
			
		public override UnsafeBitmap Execute(UnsafeBitmap _bitmap)
		{			
			// A null or empty map returns the bitmap untouched.
			if (m_aColor == null || m_aColor.Count == 0) return _bitmap;
				
			UnsafeBitmap image = _bitmap;
			
			int height = image.Height;
			int width = image.Width;
			
			Color c = Color.Transparent;
			
			int i = 0;
			int j = 0;
			
			for (i = 0; i < height; i++)
			{				
				for (j = 0; j < width; j++)
				{
					c = image.GetPixel(j, i);
					// Color equality also compares whether a color is a named color. A named key
					// may therefore miss a pixel with the same ARGB value.
					if (m_aColor.ContainsKey(c)) {
						image.SetPixel(j, i, m_aColor[c]);
					}
				}
			}
			return _bitmap;
		}

		public override object Clone()
		{
			return new Gray2PSeudoColor(this);
		}
		#endregion
	}
}
