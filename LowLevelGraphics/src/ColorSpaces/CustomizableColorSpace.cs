/*
 * Wraps a Color whose conversions are supplied at run time. Each of four settable delegates is
 * called with DynamicInvoke, with the stored Color as its only argument. ToColor,
 * NormalizeToRGBColor and Normalize cast the delegate's return value to Color or
 * AbstractColorSpace, while CalcValues discards it. Clone copies the Color and the same delegate
 * references.
 */
using System;
using System.Drawing;


namespace LowLevelGraphics.ColorSpaces
{
	public class CustomizableColorSpace : AbstractColorSpace
	{
		/// <summary>
		/// Each delegate must take one Color parameter. A delegate left null makes its method throw
		/// NullReferenceException, and an exception thrown inside a delegate arrives wrapped in
		/// TargetInvocationException.
		/// </summary>
		protected Delegate m_ToColorDelegate = null;
		protected Delegate m_ToCustomizableColorSpaceDelegate = null;
		protected Delegate m_NormalizeToRGBColorDelegate = null;
		protected Delegate m_NormalizeDelegate = null;

		#region Constructors

		/// <summary>
		/// The colour is stored directly instead of being passed to the base constructor.
		/// </summary>
		public CustomizableColorSpace (Color _color)
		{
			m_Color = _color;
		}

		internal CustomizableColorSpace (CustomizableColorSpace _customizableColorSpace)
		{
			m_Color = _customizableColorSpace.m_Color;
			m_ToColorDelegate = _customizableColorSpace.m_ToColorDelegate;
			m_ToCustomizableColorSpaceDelegate = _customizableColorSpace.m_ToCustomizableColorSpaceDelegate;
			m_NormalizeDelegate = _customizableColorSpace.m_NormalizeDelegate;
			m_NormalizeToRGBColorDelegate = _customizableColorSpace.m_NormalizeToRGBColorDelegate;
		}

		#endregion

		#region Cast Operators

		public static explicit operator CustomizableColorSpace (Color _color)
		{
			return new CustomizableColorSpace (_color);
		}

		#endregion

		#region Properties

		public Delegate ToColorDelegate
		{
			get
			{
				return m_ToColorDelegate;
			}
			set
			{
				m_ToColorDelegate = value;
			}
		}

		public Delegate ToCustomizableColorSpaceDelegate
		{
			get
			{
				return m_ToCustomizableColorSpaceDelegate;
			}
			set
			{
				m_ToCustomizableColorSpaceDelegate = value;
			}
		}

		public Delegate NormalizeToRGBColorDelegate
		{
			get
			{
				return m_NormalizeToRGBColorDelegate;
			}
			set
			{
				m_NormalizeToRGBColorDelegate = value;
			}
		}

		public Delegate NormalizeDelegate
		{
			get { return m_NormalizeDelegate; }
			set { m_NormalizeDelegate = value; }
		}
		#endregion

		#region Methods

		public override AbstractColorSpace Normalize ()
		{
			// The delegate must return an AbstractColorSpace; any other return type makes the cast
			// throw InvalidCastException.
			return (AbstractColorSpace)m_NormalizeDelegate.DynamicInvoke (new object[]{m_Color});
		}

		public override Color NormalizeToRGBColor ()
		{
			return (Color)m_NormalizeToRGBColorDelegate.DynamicInvoke (new object[]{m_Color});
		}

		public override Color ToColor ()
		{
			return (Color)m_ToColorDelegate.DynamicInvoke (new object[]{m_Color});
		}

		protected override void CalcValues ()
		{
			m_ToCustomizableColorSpaceDelegate.DynamicInvoke (new object[]{m_Color});
		}

		public override string ToString ()
		{
			return base.ToString ();
		}

		public override object[] GetValues ()
		{
			return new object[0];
		}

		public override void SetValues (object[] _aObject)
		{
		}

		public override object Clone ()
		{
			return new CustomizableColorSpace (this);
		}

		#endregion
	}
}
