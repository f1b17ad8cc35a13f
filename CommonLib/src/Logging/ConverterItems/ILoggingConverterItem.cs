/*
 * Converter items turn a byte array into a captioned string for logging, and ITEM_CONVERTER names
 * the converter kinds.
 */
using System;

namespace CommonLib.Logging.ConverterItems
{

    public enum ITEM_CONVERTER : int
    {
        ASCII = 0,
        ASCIIInt = 1,
        HEX = 2,
        TEXT = 3,
        HEXLINES = 4
    }

    public interface ILoggingConverterItem
    {
        string Convert(byte[] aByte);
        string ToString();
        string Caption { get; }

    }


}
