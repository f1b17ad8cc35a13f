/*
 * Pairs a System.Drawing color with a RAL palette entry. A static factory builds a table that maps
 * fixed RGB triples to RALIndex values. The Color constructor and SetValues look the color up in
 * that table to set m_RalIndex, and leave it at None when no entry matches. Unlike its RGB base,
 * this class treats m_Color as the value it holds: CalcValues does nothing, and ToColor and
 * GetValues read m_Color directly. Each instance made from a Color builds its own table and
 * exposes it through RalPaletteDictionary, while instances made from three ints have none.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics; //für DebuggerDispalay
namespace LowLevelGraphics.ColorSpaces
{
	[DebuggerDisplay("R: {m_R}, G: {m_G}, B: {m_B}")]
	public class RAL : RGB
	{
		#region Felder
		/// <summary>
		/// Maps palette colors to RAL indices. The Color constructor fills it for each instance,
		/// and the three-int constructor leaves it null, which is why SetValues checks it for null.
		/// </summary>
		protected Dictionary<Color, RALIndex> aRal = null;
		/// <summary>
		/// RAL entry matching m_Color, or None when no lookup has found an exact match. A later
		/// SetValues that finds no match leaves the previous value in place.
		/// </summary>
		protected RALIndex m_RalIndex = RALIndex.None;

		#endregion

		#region Konstruktoren

		/// <summary>
		/// Takes the color as is, builds this instance's palette table, and records the matching
		/// RAL entry if the exact color is a key.
		/// </summary>
		public RAL(Color _color)
			: base(_color)
		{
			aRal = CreateRalPaletteDictionary();  //zurzeit wird immer ein neues Dictionary angelegt, irgendwie strange!!!
			// The lookup uses Color equality, which compares the name and known-color state as
			// well as the ARGB value. So Color.FromArgb(255,255,255) finds R9003, while
			// Color.White, with the same components, finds nothing and m_RalIndex stays None.
			if (aRal.ContainsKey(_color))
			{
				m_RalIndex = aRal[_color];
			}
			// ToColor and GetValues in this class read m_Color, so this assignment fixes the color
			// they return.
			m_Color = _color;
		}
		/// <summary>
		/// Returns a new dictionary on each call, so a caller may change it without touching the
		/// tables of other instances. Every key comes from the three-argument Color.FromArgb and so
		/// has alpha 255, which means a color with lower alpha never matches. The collection
		/// initializer calls Add for each pair, and Add throws ArgumentException if two entries
		/// share a color, so a new row must use an RGB triple not already present.
		/// </summary>
		public static Dictionary<Color, RALIndex> CreateRalPaletteDictionary()  //zurzeit wird immer ein neues Dictionary angelegt, irgendwie strange!!!
		{
			return new Dictionary<Color, RALIndex>
			{
				{ Color.FromArgb(204,197,143), RALIndex.R1000 },
				{ Color.FromArgb(209,188,138), RALIndex.R1001 },
				{ Color.FromArgb(210,183,115), RALIndex.R1002 },
				{ Color.FromArgb(247,186,11), RALIndex.R1003 },
				{ Color.FromArgb(226,176,7), RALIndex.R1004 },
				{ Color.FromArgb(200,159,4), RALIndex.R1005 },
				{ Color.FromArgb(225,161,0), RALIndex.R1006 },
				{ Color.FromArgb(231,156,0), RALIndex.R1007 },
				{ Color.FromArgb(175,138,84), RALIndex.R1011 },
				{ Color.FromArgb(217,192,34), RALIndex.R1012 },
				{ Color.FromArgb(255,245,227), RALIndex.R1013 },
				{ Color.FromArgb(240,214,171), RALIndex.R1014 },
				{ Color.FromArgb(252,235,204), RALIndex.R1015 },
				{ Color.FromArgb(255,245,66), RALIndex.R1016 },
				{ Color.FromArgb(255,171,89), RALIndex.R1017 },
				{ Color.FromArgb(255,214,77), RALIndex.R1018 },
				{ Color.FromArgb(163,140,122), RALIndex.R1019 },
				{ Color.FromArgb(156,143,97), RALIndex.R1020 },
				{ Color.FromArgb(252,189,31), RALIndex.R1021 },
				{ Color.FromArgb(252,184,33), RALIndex.R1023 },
				{ Color.FromArgb(181,140,79), RALIndex.R1024 },
				{ Color.FromArgb(255,255,10), RALIndex.R1026 },
				{ Color.FromArgb(153,117,33), RALIndex.R1027 },
				{ Color.FromArgb(255,140,26), RALIndex.R1028 },
				{ Color.FromArgb(227,163,41), RALIndex.R1032 },
				{ Color.FromArgb(255,148,54), RALIndex.R1033 },
				{ Color.FromArgb(247,153,92), RALIndex.R1034 },
				{ Color.FromArgb(224,94,31), RALIndex.R2000 },
				{ Color.FromArgb(186,46,33), RALIndex.R2001 },
				{ Color.FromArgb(204,36,28), RALIndex.R2002 },
				{ Color.FromArgb(255,99,54), RALIndex.R2003 },
				{ Color.FromArgb(242,59,28), RALIndex.R2004 },
				{ Color.FromArgb(252,28,20), RALIndex.R2005 },
				{ Color.FromArgb(255,117,33), RALIndex.R2007 },
				{ Color.FromArgb(250,79,41), RALIndex.R2008 },
				{ Color.FromArgb(235,59,28), RALIndex.R2009 },
				{ Color.FromArgb(212,69,41), RALIndex.R2010 },
				{ Color.FromArgb(237,92,41), RALIndex.R2011 },
				{ Color.FromArgb(222,82,71), RALIndex.R2012 },
				{ Color.FromArgb(171,31,28), RALIndex.R3000 },
				{ Color.FromArgb(163,23,26), RALIndex.R3001 },
				{ Color.FromArgb(163,26,26), RALIndex.R3002 },
				{ Color.FromArgb(138,18,20), RALIndex.R3003 },
				{ Color.FromArgb(105,15,20), RALIndex.R3004 },
				{ Color.FromArgb(79,18,26), RALIndex.R3005 },
				{ Color.FromArgb(46,18,26), RALIndex.R3007 },
				{ Color.FromArgb(94,33,33), RALIndex.R3009 },
				{ Color.FromArgb(120,20,23), RALIndex.R3011 },
				{ Color.FromArgb(204,130,115), RALIndex.R3012 },
				{ Color.FromArgb(150,31,28), RALIndex.R3013 },
				{ Color.FromArgb(217,102,117), RALIndex.R3014 },
				{ Color.FromArgb(232,156,181), RALIndex.R3015 },
				{ Color.FromArgb(166,36,38), RALIndex.R3016 },
				{ Color.FromArgb(209,54,84), RALIndex.R2017 },
				{ Color.FromArgb(207,41,66), RALIndex.R3018 },
				{ Color.FromArgb(199,23,18), RALIndex.R3020 },
				{ Color.FromArgb(217,89,79), RALIndex.R3022 },
				{ Color.FromArgb(252,10,28), RALIndex.R3024 },
				{ Color.FromArgb(252,20,20), RALIndex.R3026 },
				{ Color.FromArgb(181,18,51), RALIndex.R3027 },
				{ Color.FromArgb(166,28,46), RALIndex.R3031 },
				{ Color.FromArgb(130,64,128), RALIndex.R4001 },
				{ Color.FromArgb(143,38,64), RALIndex.R4002 },
				{ Color.FromArgb(201,56,140), RALIndex.R4003 },
				{ Color.FromArgb(92,8,43), RALIndex.R4004 },
				{ Color.FromArgb(99,61,156), RALIndex.R4005 },
				{ Color.FromArgb(145,15,102), RALIndex.R4006 },
				{ Color.FromArgb(56,10,46), RALIndex.R4007 },
				{ Color.FromArgb(125,31,122), RALIndex.R4008 },
				{ Color.FromArgb(158,115,148), RALIndex.R4009 },
				{ Color.FromArgb(191,23,115), RALIndex.R4010 },
				{ Color.FromArgb(23,51,107), RALIndex.R5000 },
				{ Color.FromArgb(10,51,84), RALIndex.R5001 },
				{ Color.FromArgb(0,15,117), RALIndex.R5002 },
				{ Color.FromArgb(0,23,69), RALIndex.R5003 },
				{ Color.FromArgb(3,13,31), RALIndex.R5004 },
				{ Color.FromArgb(0,46,122), RALIndex.R5005 },
				{ Color.FromArgb(38,79,135), RALIndex.R5007 },
				{ Color.FromArgb(26,41,56), RALIndex.R5008 },
				{ Color.FromArgb(23,69,112), RALIndex.R5009 },
				{ Color.FromArgb(0,43,112), RALIndex.R5010 },
				{ Color.FromArgb(3,20,46), RALIndex.R5011 },
				{ Color.FromArgb(41,115,184), RALIndex.R5012 },
				{ Color.FromArgb(0,18,69), RALIndex.R5013 },
				{ Color.FromArgb(77,105,153), RALIndex.R5014 },
				{ Color.FromArgb(23,97,171), RALIndex.R5015 },
				{ Color.FromArgb(0,59,128), RALIndex.R5017 },
				{ Color.FromArgb(56,148,130), RALIndex.R5018 },
				{ Color.FromArgb(10,66,120), RALIndex.R5019 },
				{ Color.FromArgb(5,51,51), RALIndex.R5020 },
				{ Color.FromArgb(26,122,99), RALIndex.R5021 },
				{ Color.FromArgb(0,8,79), RALIndex.R5022 },
				{ Color.FromArgb(46,82,143), RALIndex.R5023 },
				{ Color.FromArgb(87,140,181), RALIndex.R5024 },
				{ Color.FromArgb(51,120,84), RALIndex.R6000 },
				{ Color.FromArgb(38,102,41), RALIndex.R6001 },
				{ Color.FromArgb(38,87,33), RALIndex.R6002 },
				{ Color.FromArgb(61,69,46), RALIndex.R6003 },
				{ Color.FromArgb(13,59,46), RALIndex.R6004 },
				{ Color.FromArgb(10,56,31), RALIndex.R6005 },
				{ Color.FromArgb(41,43,36), RALIndex.R6006 },
				{ Color.FromArgb(28,38,23), RALIndex.R6007 },
				{ Color.FromArgb(33,33,26), RALIndex.R6008 },
				{ Color.FromArgb(23,41,28), RALIndex.R6009 },
				{ Color.FromArgb(54,105,38), RALIndex.R6010 },
				{ Color.FromArgb(94,125,79), RALIndex.R6011 },
				{ Color.FromArgb(31,46,43), RALIndex.R6012 },
				{ Color.FromArgb(117,115,79), RALIndex.R6013 },
				{ Color.FromArgb(51,48,38), RALIndex.R6014 },
				{ Color.FromArgb(41,43,38), RALIndex.R6015 },
				{ Color.FromArgb(15,112,51), RALIndex.R6016 },
				{ Color.FromArgb(64,130,54), RALIndex.R6017 },
				{ Color.FromArgb(79,168,51), RALIndex.R6018 },
				{ Color.FromArgb(191,227,186), RALIndex.R6019 },
				{ Color.FromArgb(38,56,41), RALIndex.R6020 },
				{ Color.FromArgb(133,166,122), RALIndex.R6021 },
				{ Color.FromArgb(43,38,28), RALIndex.R6022 },
				{ Color.FromArgb(36,145,64), RALIndex.R6024 },
				{ Color.FromArgb(74,110,51), RALIndex.R6025 },
				{ Color.FromArgb(10,92,51), RALIndex.R6026 },
				{ Color.FromArgb(125,204,189), RALIndex.R6027 },
				{ Color.FromArgb(38,74,51), RALIndex.R6028 },
				{ Color.FromArgb(18,120,38), RALIndex.R6029 },
				{ Color.FromArgb(41,138,64), RALIndex.R6032 },
				{ Color.FromArgb(66,140,120), RALIndex.R6033 },
				{ Color.FromArgb(125,189,181), RALIndex.R6034 },
				{ Color.FromArgb(115,133,145), RALIndex.R7000 },
				{ Color.FromArgb(135,148,166), RALIndex.R7001 },
				{ Color.FromArgb(122,117,97), RALIndex.R7002 },
				{ Color.FromArgb(112,112,97), RALIndex.R7003 },
				{ Color.FromArgb(156,156,166), RALIndex.R7004 },
				{ Color.FromArgb(97,105,105), RALIndex.R7005 },
				{ Color.FromArgb(107,97,87), RALIndex.R7006 },
				{ Color.FromArgb(105,84,56), RALIndex.R7008 },
				{ Color.FromArgb(77,82,74), RALIndex.R7009 },
				{ Color.FromArgb(74,79,74), RALIndex.R7010 },
				{ Color.FromArgb(64,74,84), RALIndex.R7011 },
				{ Color.FromArgb(74,84,89), RALIndex.R7012 },
				{ Color.FromArgb(71,66,56), RALIndex.R7013 },
				{ Color.FromArgb(61,66,82), RALIndex.R7015 },
				{ Color.FromArgb(38,46,56), RALIndex.R7016 },
				{ Color.FromArgb(26,33,41), RALIndex.R7021 },
				{ Color.FromArgb(61,61,59), RALIndex.R7022 },
				{ Color.FromArgb(122,125,117), RALIndex.R7023 },
				{ Color.FromArgb(48,56,69), RALIndex.R7024 },
				{ Color.FromArgb(38,51,56), RALIndex.R7026 },
				{ Color.FromArgb(145,143,135), RALIndex.R7030 },
				{ Color.FromArgb(77,92,107), RALIndex.R7031 },
				{ Color.FromArgb(189,186,171), RALIndex.R7032 },
				{ Color.FromArgb(122,130,117), RALIndex.R7033 },
				{ Color.FromArgb(143,135,112), RALIndex.R7034 },
				{ Color.FromArgb(212,217,219), RALIndex.R7035 },
				{ Color.FromArgb(158,150,156), RALIndex.R7036 },
				{ Color.FromArgb(122,125,128), RALIndex.R7037 },
				{ Color.FromArgb(186,189,186), RALIndex.R7038 },
				{ Color.FromArgb(97,94,89), RALIndex.R7039 },
				{ Color.FromArgb(158,163,176), RALIndex.R7040 },
				{ Color.FromArgb(143,150,153), RALIndex.R7042 },
				{ Color.FromArgb(64,69,69), RALIndex.R7043 },
				{ Color.FromArgb(194,191,184), RALIndex.R7044 },
				{ Color.FromArgb(1,143,148), RALIndex.R7045 },
				{ Color.FromArgb(2,120,130), RALIndex.R7046 },
				{ Color.FromArgb(4,217,214), RALIndex.R7047 },
				{ Color.FromArgb(125,92,56), RALIndex.R8000 },
				{ Color.FromArgb(145,82,46), RALIndex.R8001 },
				{ Color.FromArgb(110,59,48), RALIndex.R8002 },
				{ Color.FromArgb(115,59,36), RALIndex.R8003 },
				{ Color.FromArgb(133,56,43), RALIndex.R8004 },
				{ Color.FromArgb(94,51,31), RALIndex.R8007 },
				{ Color.FromArgb(99,61,36), RALIndex.R8008 },
				{ Color.FromArgb(71,38,28), RALIndex.R8011 },
				{ Color.FromArgb(84,31,31), RALIndex.R8012 },
				{ Color.FromArgb(56,38,28), RALIndex.R8014 },
				{ Color.FromArgb(77,31,28), RALIndex.R8015 },
				{ Color.FromArgb(61,31,28), RALIndex.R8016 },
				{ Color.FromArgb(46,28,28), RALIndex.R8017 },
				{ Color.FromArgb(43,38,41), RALIndex.R8019 },
				{ Color.FromArgb(13,8,13), RALIndex.R8022 },
				{ Color.FromArgb(156,69,41), RALIndex.R8023 },
				{ Color.FromArgb(110,64,48), RALIndex.R8024 },
				{ Color.FromArgb(102,74,61), RALIndex.R8025 },
				{ Color.FromArgb(64,46,33), RALIndex.R8028 },
				{ Color.FromArgb(255,252,240), RALIndex.R9001 },
				{ Color.FromArgb(240,237,230), RALIndex.R9002 },
				{ Color.FromArgb(255,255,255), RALIndex.R9003 },
				{ Color.FromArgb(28,28,33), RALIndex.R9004 },
				{ Color.FromArgb(3,5,10), RALIndex.R9005 },
				{ Color.FromArgb(166,171,181), RALIndex.R9006 },
				{ Color.FromArgb(125,122,120), RALIndex.R9007 },
				{ Color.FromArgb(250,255,255), RALIndex.R9010 },
				{ Color.FromArgb(13,18,26), RALIndex.R9011 },
				{ Color.FromArgb(252,255,255), RALIndex.R9016 },
				{ Color.FromArgb(20,23,28), RALIndex.R9017 },
				{ Color.FromArgb(219,227,222), RALIndex.R9018 }
			};
		}

		/// <summary>
		/// Returns this instance's own table, not a copy, so entries added or removed through it
		/// change what later SetValues calls on this instance find. It is null for instances made
		/// from three ints.
		/// </summary>
		public Dictionary<Color, RALIndex> RalPaletteDictionary
		{
			get
			{
				return aRal;
			}
		}

		/// <summary>
		/// Passes the components to the RGB constructor and builds no palette table, so aRal stays
		/// null and m_RalIndex stays None. SetValues skips the lookup for such instances.
		/// </summary>
		public RAL(int _r, int _g, int _b)
			: base(_r, _g, _b)
		{
		}

		/// <summary>
		/// Same as the Color constructor, so each call builds a new palette table.
		/// </summary>
		public static RAL FromColor(Color _color)
		{
			return new RAL(_color);
		}

		/// <summary>
		/// Left empty so that the RGB copy of m_Color into m_R, m_G and m_B does not run for this
		/// class. The color lives in m_Color alone.
		/// </summary>
		protected override void CalcValues()
		{
		}

		/// <summary>
		/// Returns the stored Color itself, keeping its alpha and name, rather than rebuilding it
		/// from m_R, m_G and m_B as RGB.ToColor does.
		/// </summary>
		public override Color ToColor()
		{
			return m_Color;
		}

		/// <summary>
		/// The three elements are boxed bytes, because Color.R, G and B are bytes. SetValues of
		/// this class accepts them through Convert.ToInt32, but an (int) unboxing cast on them
		/// throws InvalidCastException.
		/// </summary>
		public override object[] GetValues()
		{
			return new object[] { m_Color.R, m_Color.G, m_Color.B };
		}

		public override void SetValues(object[] _aObject)
		{
			// The elements must be boxed numbers from 0 to 255, or the conversion or Color.FromArgb throws.
			// For example, { 247, 186, 11 } gives a key that matches R1003.
			m_Color = Color.FromArgb(Convert.ToInt32(_aObject[0]), Convert.ToInt32(_aObject[1]), Convert.ToInt32(_aObject[2]));
			// No table exists for instances made from three ints, so the lookup is skipped and
			// m_RalIndex keeps its previous value, as it also does when the new color has no
			// entry.
			if (aRal != null && aRal.ContainsKey(m_Color))
			{
				m_RalIndex = aRal[m_Color];
			}
		}
		#endregion
	}
}
