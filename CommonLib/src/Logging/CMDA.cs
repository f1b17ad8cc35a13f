using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

namespace CommonLib.Logging
{
    /// <summary>
    /// a class to access the managed debugging assistant
    /// </summary>
    public class CMDA
    {
        /// <summary>
        /// Suffix that CreateMDAConfigFile appends when a file name lacks it.
        /// </summary>
        private static string sStaticExtension = ".mda.config";

        private Dictionary<MDA_MODE,string> m_aMDA_Mode =
          new Dictionary<MDA_MODE,string>();

        private bool m_bIsMDAEnabled = false;

        public CMDA()
        {
            // Maps each mode to the value written to the COMPLUS_MDA environment variable.
            m_aMDA_Mode.Add(MDA_MODE.COMPLUS_MDA_0,"0");
            m_aMDA_Mode.Add(MDA_MODE.COMPLUS_MDA_0_GC_UNMANAGED_TO_MANAGED,"0;gcUnmanagedToManaged");
            m_aMDA_Mode.Add(MDA_MODE.COMPLUS_MDA_GC_UNMANAGED_TO_MANAGED,"gcUnmanagedToManaged");
            m_aMDA_Mode.Add(MDA_MODE.DEACTIVATE_ALL_MDA,"0");
            m_aMDA_Mode.Add(MDA_MODE.MANAGED_DEBUGGER,"managedDebugger");
            m_aMDA_Mode.Add(MDA_MODE.READ_MDA_FROM_CONFIG,"1");
            m_aMDA_Mode.Add(MDA_MODE.UNMANAGED_DEBUGGER,"unmanagedDebugger");
            }
        /// <summary>
        /// gets the MDA extension
        /// </summary>
        public static string Extension
        {
            get
            {
                return sStaticExtension;
            }
        }
        /// <summary>
        /// gets whether MDA is enabled in the registry
        /// </summary>
        public bool IsMDAEnabled
        {
            get
            {
                RegistryKey LocMachine = Registry.LocalMachine;
                RegistryKey MDAKey = LocMachine.OpenSubKey(@"Software\Microsoft\.NETFramework");
                // A missing key or "MDA" value reads as not enabled.
                object oValue = MDAKey?.GetValue("MDA");
                m_bIsMDAEnabled = oValue != null && oValue.ToString() == "1";
                return m_bIsMDAEnabled;
            }
        }

        /// <summary>
        /// enables the  MDA
        /// </summary>
        /// <param name="MODE">one of the MDA_MODE constants</param>
        public bool EnableMDA(MDA_MODE MODE)
        {
            // Sets the variable only for this process and its future children. The method always
            // returns false, whether or not the set took effect.
            Environment.SetEnvironmentVariable(
              @"COMPLUS_MDA",m_aMDA_Mode[MODE]);
            return false;
        }
        /// <summary>
        /// gets or sets the MDA mode
        /// </summary>
        public MDA_MODE MDAMode
        {
            get
            {
                string sMode = Environment.GetEnvironmentVariable("COMPLUS_MDA");
                if(sMode == null)
                    return MDA_MODE.UNKNOWN;
                foreach(MDA_MODE oMode in Enum.GetValues(typeof(MDA_MODE)))
                {
                    // Compares with the mapped values that EnableMDA writes, ignoring case; "0"
                    // reads back as DEACTIVATE_ALL_MDA, the first mode that writes it.
                    if(m_aMDA_Mode.ContainsKey(oMode) && m_aMDA_Mode[oMode].ToLower() == sMode.ToLower())
                        return oMode;
                }
                return MDA_MODE.UNKNOWN;
            }
            set
            {
                EnableMDA(value);
            }
        }

        /// <summary>
        /// enables MDA in the registry.
        /// </summary>
        /// <param name="_bEnable"><code>true</code>, to enable MDA<br/>
        /// or <code>false</code>, to disable MDA</param>
        /// <param name="_bUseRegistry">is ignored!</param>
        /// <returns><code>true</code>, if the operation succeeded<br/>
        /// otherwise <code>false</code></returns>
        public bool EnableMDA(bool _bEnable,bool _bUseRegistry)
        {
            // get the MDA key
            RegistryKey LocMachine = Registry.LocalMachine;
            // The key is opened writable, so the SetValue calls below can change it.
            RegistryKey MDAKey = LocMachine.OpenSubKey(@"Software\Microsoft\.NETFramework", true);
            object oValue = MDAKey.GetValue("MDA");
            try
            {
                // check whether the value exists; if not yet created, create it
                if(oValue == null)
                {
                    MDAKey.CreateSubKey(@"Software\Microsoft\.NETFramework\MDA");
                }
                if(_bEnable)
                {
                    MDAKey.SetValue("MDA","1",RegistryValueKind.String);
                    return true;
                }
                MDAKey.SetValue("MDA","0");
                return true;
            }
            catch(System.UnauthorizedAccessException e)
            {
                Debug.WriteLine(CDebugLog.GetExceptionMessage(e, false, true));
            }
            catch(Exception e)
            {
                Debug.WriteLine(CDebugLog.GetExceptionMessage(e, false,true));
            }
            finally
            {
            }
            return false;
        }
        /// <summary>
        /// reads in the registry the Value named <code>_sValueName</code>
        /// </summary>
        /// <param name="_sPath">the Path (without the key) in the registry</param>
        /// <param name="_sValueName">the name of the value in the <code>Path</code></param>
        /// <returns>an object referencing the registry value</returns>
        static object ReadRegistryKey(string _sPath,string _sValueName)
        {
            return ReadRegistryKey(Registry.LocalMachine, _sPath, _sValueName);
        }
        /// <summary>
        /// reads in the named registry the value named <code>_sValueName</code>
        /// </summary>
        /// <param name="key">the base registry node</param>
        /// <param name="_sPath">the path without the key in the registry</param>
        /// <param name="_sValueName">the name of the value in the <code>Path</code></param>
        /// <returns>an object referencing the registry value</returns>
        static object ReadRegistryKey(RegistryKey key, string _sPath, string _sValueName)
        {
            RegistryKey rkUser = key.OpenSubKey(_sPath);
            object oValue = rkUser.GetValue(_sValueName);
            return oValue;
        }
        
        /// <summary>
        /// creates or overwrites a registry file named <code>_sFileName</code>
        /// </summary>
        /// <param name="_sFileName">the name of the registry file</param>
        /// <param name="_bEnable">if <code>true</code> MDA logging is enabled</param>
        public bool CreateMDALogRegistryFile(string _sFileName, bool _bEnable)
        {
            string sMDA = string.Empty;
            if(_bEnable)
            {
                sMDA = "1";
            }
            else
            {
                sMDA = "0";
            }
            // "{0}" is replaced with the value, "1" or "0".
            string sMDARegistryFormat =
              "Windows Registry Editor Version 5.00\r\n\r\n" +
              "[HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\.NETFramework]\r\n" +
              "\"MDA\"=\"{0}\"\r\n";
            sMDARegistryFormat = sMDARegistryFormat.Replace("{0}",sMDA);
            using(StreamWriter sw = new StreamWriter(_sFileName))
            {
                try
                {
                    sw.Write(sMDARegistryFormat);
                    sw.Flush();
                    return true;
                }
                catch(Exception)
                {
                    return false;
                }
                finally
                {
                    // The using block disposes the writer again after this Close; disposing an
                    // already closed StreamWriter twice is harmless.
                    sw.Close();
                }
            }
        }
        /// <summary>
        /// creates a less restrictive MDA configuration file with
        /// the filename <code>_sFileName</code>
        /// </summary>
        /// <param name="_sFileName">the file</param>
        public void CreateMDAConfigFile(string _sFileName)
        {
            string sMDAXMLConfigFormat =
              @"<mdaConfig>
  <assistants>
    <marshaling>
      <methodFilter>
        <match name=""*""/>
      </methodFilter>
      <fieldFilter>
        <match name=""*""/>
      </fieldFilter>
    </marshaling>
  </assistants>
</mdaConfig>";
            // The check lowercases only the file name, so "Log.MDA.CONFIG" is taken as already
            // having the suffix and is left unchanged.
            if(!_sFileName.ToLower().EndsWith(sStaticExtension))
                _sFileName += sStaticExtension;
            // Any existing file is overwritten. The writer is not closed if Write throws.
            StreamWriter sw = new StreamWriter(_sFileName);
            sw.Write(sMDAXMLConfigFormat);
            sw.Close();
        }
    }
}
