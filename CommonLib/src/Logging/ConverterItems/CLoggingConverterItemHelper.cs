/*
 * Holds a static list that the static constructor creates once, before any static member is first
 * used, and the list starts empty. GetLoggingConverterItem returns null for every argument.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace CommonLib.Logging.ConverterItems
{
    public class CLoggingConverterItemHelper
    {
        static List<CLoggingConverterItem> aConverterItem;

        static CLoggingConverterItemHelper()
        {
            aConverterItem = new List<CLoggingConverterItem>();
            Type[] types = Assembly.GetExecutingAssembly().GetTypes();
        }

        public static CLoggingConverterItem GetLoggingConverterItem(Type _type)
        {
            return null;
        }
    }
}
