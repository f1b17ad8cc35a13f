/*
 * Declares one channel enum per colour space, plus an index of RAL colour codes. Each enum carries
 * System.ComponentModel attributes so designers and property grids can show, bind and convert it
 * through EnumTypeConverter<T>. Members take implicit values counting from 0 in declaration order,
 * so casting an int picks the member at that position. DefaultValue only tells a designer which
 * value counts as the default; it does not initialise anything.
 */
using System.ComponentModel;

namespace LowLevelGraphics.ColorSpaces
{
	/// <summary>
	/// TypeConverter sends string conversion of the enum through EnumTypeConverter of the same
	/// type, and Browsable and Bindable mark it for display and data binding; every enum below
	/// repeats this pattern with its own type.
	/// </summary>
	[
	TypeConverter(typeof(EnumTypeConverter<CIELCHChannel>))	][Browsable(true), DefaultValue(CIELCHChannel.L), Bindable(true)]
	public enum CIELCHChannel
	{
		/// <summary>
		/// L, C and H get 0, 1 and 2, so (CIELCHChannel)2 is H.
		/// </summary>
		L, C, H
	}
	[
	TypeConverter(typeof(EnumTypeConverter< CIELabChannel>))	][Browsable(true), DefaultValue(CIELabChannel.L), Bindable(true)]
	public enum CIELabChannel
	{
		L, a, b
	}
	[
	TypeConverter(typeof(EnumTypeConverter< CIELuvChannel>))	][Browsable(true), DefaultValue(CIELuvChannel.L), Bindable(true)]
	public enum CIELuvChannel
	{
		L, u, v
	}
	[
	TypeConverter(typeof(EnumTypeConverter< CIEXYZChannel>))	][Browsable(true), DefaultValue(CIEXYZChannel.X), Bindable(true)]
	public enum CIEXYZChannel
	{
		/// <summary>
		/// CIEXYZChannel and XYZChannel have the same members and values but are distinct types, so
		/// a value of one needs an explicit cast to be used as the other.
		/// </summary>
		X, Y, Z
	}
	[
	TypeConverter(typeof(EnumTypeConverter< CMYKChannel>))	][Browsable(true), DefaultValue(CMYKChannel.C), Bindable(true)]
	public enum CMYKChannel
	{
		/// <summary>
		/// With four members, CMYK runs from 0 to 3, while the other channel enums stop at 2.
		/// </summary>
		C, M, Y, K
	}
	[
	TypeConverter(typeof(EnumTypeConverter< HCLChannel>))	][Browsable(true), DefaultValue(HCLChannel.H), Bindable(true)]
	public enum HCLChannel
	{
		/// <summary>
		/// HCL lists hue first, the reverse of CIELCH, so HCLChannel.H is 0 while CIELCHChannel.H
		/// is 2; an int cannot be carried between the two unchanged.
		/// </summary>
		H, C, L
	}
	[
	TypeConverter(typeof(EnumTypeConverter< HSBChannel>))	][Browsable(true), DefaultValue( HSBChannel.H ), Bindable(true)]
	public enum HSBChannel
	{
		H, S, B
	}
	[
	TypeConverter(typeof(EnumTypeConverter< HSIChannel>))	][Browsable(true), DefaultValue( HSIChannel.H ), Bindable(true)]
	public enum HSIChannel
	{
		H, S, I
	}
	[
	TypeConverter(typeof(EnumTypeConverter< HSLChannel>))	][Browsable(true), DefaultValue(HSLChannel.H), Bindable(true)]
	public enum HSLChannel
	{
		H, S, L
	}
	[
	TypeConverter(typeof(EnumTypeConverter< HSVChannel>))	][Browsable(true), DefaultValue( HSVChannel.H ), Bindable(true)]
	public enum HSVChannel
	{
		H, S, V
	}
	[
	TypeConverter(typeof(EnumTypeConverter< HunterLabChannel>))	][Browsable(true), DefaultValue(HunterLabChannel.L), Bindable(true)]

	public enum HunterLabChannel
	{
		/// <summary>
		/// Same member names as CIELabChannel, but a separate type, so a HunterLabChannel.a value
		/// does not convert implicitly to CIELabChannel.a.
		/// </summary>
		L, a, b
	}
	[
	TypeConverter(typeof(EnumTypeConverter< IRgByChannel>))	][Browsable(true), DefaultValue(IRgByChannel.I), Bindable(true)]
	public enum IRgByChannel
	{
		I, Rg, By
	}
	[
	TypeConverter(typeof(EnumTypeConverter<LMSChannel>))	][Browsable(true), DefaultValue(LMSChannel.L), Bindable(true)]
	public enum LMSChannel
	{
		L, M, S
	}
	[
	TypeConverter(typeof(EnumTypeConverter<NormalizedRGBChannel>))	][Browsable(true), DefaultValue(NormalizedRGBChannel.R), Bindable(true)]
	public enum NormalizedRGBChannel
	{
		R, G, B
	}
	[
	TypeConverter(typeof(EnumTypeConverter<RALIndex>))	][Browsable(true), DefaultValue(RALIndex.None), Bindable(true)]
	public enum RALIndex
	{
		/// <summary>
		/// None is 0 and the designer default, so the codes start at 1: R1000 is 1 and R1001 is 2.
		/// A member's numeric value is its position in the list, not the RAL number in its name,
		/// and inserting a member shifts the value of every later one.
		/// </summary>
		None, R1000, R1001, R1002, R1003, R1004, R1005, R1006, R1007, R1008,
		R1009, R1010, R1011, R1012, R1013, R1014, R1015, R1016, R1017, R1018,
		R1019, R1020, R1021, R1023, R1024, R1026, R1027, R1028, R1032, R1033,
		R1034, R2000, R2001, R2002, R2003, R2004, R2005, R2007, R2008, R2009,
		R2010, R2011, R2012, R3000, R3001, R3002, R3003, R3004, R3005, R3007,
		R3009, R3011, R3012, R3013, R3014, R3015, R3016, R2017, R3018, R3020,
		R3022, R3024, R3026, R3027, R3031, R4001, R4002, R4003, R4004, R4005,
		R4006, R4007, R4008, R4009, R4010, R5000, R5001, R5002, R5003, R5004,
		R5005, R5007, R5008, R5009, R5010, R5011, R5012, R5013, R5014, R5015,
		R5017, R5018, R5019, R5020, R5021, R5022, R5023, R5024, R6000, R6001,
		R6002, R6003, R6004, R6005, R6006, R6007, R6008, R6009, R6010, R6011,
		R6012, R6013, R6014, R6015, R6016, R6017, R6018, R6019, R6020, R6021,
		R6022, R6024, R6025, R6026, R6027, R6028, R6029, R6032, R6033, R6034,
		R7000, R7001, R7002, R7003, R7004, R7005, R7006, R7008, R7009, R7010,
		R7011, R7012, R7013, R7015, R7016, R7021, R7022, R7023, R7024, R7026,
		R7030, R7031, R7032, R7033, R7034, R7035, R7036, R7037, R7038, R7039,
		R7040, R7042, R7043, R7044, R7045, R7046, R7047, R8000, R8001, R8002,
		R8003, R8004, R8007, R8008, R8011, R8012, R8014, R8015, R8016, R8017,
		R8019, R8022, R8023, R8024, R8025, R8028, R9001, R9002, R9003, R9004,
		R9005, R9006, R9007, R9010, R9011, R9016, R9017, R9018
	}
	[
	TypeConverter(typeof(EnumTypeConverter<RGBChannel>))	][Browsable(true), DefaultValue(RGBChannel.R), Bindable(true)]
	public enum RGBChannel
	{
		R, G, B
	}
	[
	TypeConverter(typeof(EnumTypeConverter<XYZChannel>))	][Browsable(true), DefaultValue(XYZChannel.X), Bindable(true)]
	public enum XYZChannel
	{
		X, Y, Z
	}
	[
	TypeConverter(typeof(EnumTypeConverter<YCbCrChannel>))	][Browsable(true), DefaultValue(YCbCrChannel.Y), Bindable(true)]
	public enum YCbCrChannel
	{
		/// <summary>
		/// Y is 0 and the default, and Cb and Cr follow as 1 and 2.
		/// </summary>
		Y, Cb, Cr
	}
	[
	TypeConverter(typeof(EnumTypeConverter<YIQChannel>))	][Browsable(true), DefaultValue( YIQChannel.I), Bindable(true)]
	public enum YIQChannel
	{
		Y, I,Q
	}
	[
	TypeConverter(typeof(EnumTypeConverter<YPbPrChannel>))	][Browsable(true), DefaultValue( YPbPrChannel.Y), Bindable(true)]
	public enum YPbPrChannel
	{
		Y,  Pb, pr
	}
	[
	TypeConverter(typeof(EnumTypeConverter< YUVChannel>))	][Browsable(true), DefaultValue(YUVChannel.Y ), Bindable(true)]
	public enum YUVChannel
	{
		Y, U, V
	}
	[
	TypeConverter(typeof(EnumTypeConverter<sRGBChannel>))	][Browsable(true), DefaultValue(sRGBChannel.R), Bindable(true)]
	public enum sRGBChannel
	{
		/// <summary>
		/// sRGBChannel, RGBChannel and NormalizedRGBChannel all use R, G, B as 0, 1, 2, but as
		/// separate types they need casts between them.
		/// </summary>
		R, G, B
	}
}
