using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace CommonLib.Networking.FTP
{
    /// <summary>
    /// FTP client (RFC 959, through System.Net.FtpWebRequest) that keeps a remote current
    /// directory; every command works relative to RemotePath.
    /// Host, port, user and password come from the static settings below, which a caller sets
    /// once before the first client is created.
    /// </summary>
    public class CNativeFTPClient
    {
        #region Settings
        private static string m_sDefaultHost = "127.0.0.1";
        private static int m_nDefaultPort = 21;
        private static string m_sDefaultUser = "anonymous";
        private static string m_sDefaultPassword = string.Empty;

        /// <summary>
        /// Host name or address of the FTP server new clients connect to.
        /// </summary>
        public static string DefaultHost
        {
            get { return m_sDefaultHost; }
            set { m_sDefaultHost = value; }
        }

        /// <summary>
        /// Control port of the FTP server new clients connect to.
        /// </summary>
        public static int DefaultPort
        {
            get { return m_nDefaultPort; }
            set { m_nDefaultPort = value; }
        }

        /// <summary>
        /// User name new clients log on with.
        /// </summary>
        public static string DefaultUser
        {
            get { return m_sDefaultUser; }
            set { m_sDefaultUser = value; }
        }

        /// <summary>
        /// Password new clients log on with.
        /// </summary>
        public static string DefaultPassword
        {
            get { return m_sDefaultPassword; }
            set { m_sDefaultPassword = value; }
        }
        #endregion

        #region Members
        protected string m_sHost;
        protected int m_nPort;
        protected NetworkCredential m_Credential;
        protected string m_sRemotePath = "/";
        #endregion

        #region c-tor
        /// <summary>
        /// A new client starts in the server's root folder.
        /// </summary>
        public CNativeFTPClient()
        {
            m_sHost = m_sDefaultHost;
            m_nPort = m_nDefaultPort;
            m_Credential = new NetworkCredential(m_sDefaultUser, m_sDefaultPassword);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The remote current directory. Setting a relative name enters it, ".." goes up one
        /// level, a name starting with "/" is taken as it is.
        /// </summary>
        public string RemotePath
        {
            get { return m_sRemotePath; }
            set { m_sRemotePath = Combine(value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates a folder (MKD); returns false when the server refuses it.
        /// </summary>
        public bool CreateDirectory(string _sDirName)
        {
            return Execute(WebRequestMethods.Ftp.MakeDirectory, Combine(_sDirName));
        }

        /// <summary>
        /// Deletes a file (DELE); returns false when the server refuses it.
        /// </summary>
        public virtual bool DeleteFile(string _sFile)
        {
            return Execute(WebRequestMethods.Ftp.DeleteFile, Combine(_sFile));
        }

        /// <summary>
        /// Removes an empty folder (RMD); returns false when the server refuses it.
        /// </summary>
        public virtual bool RemoveDirectory(string _sDir)
        {
            return Execute(WebRequestMethods.Ftp.RemoveDirectory, Combine(_sDir));
        }

        /// <summary>
        /// Stores the content of the stream under the given name in the remote current directory
        /// (STOR).
        /// </summary>
        public void UploadFile(string _sRemoteFileName, Stream _stream)
        {
            FtpWebRequest request = CreateRequest(WebRequestMethods.Ftp.UploadFile, Combine(_sRemoteFileName));
            using (Stream requestStream = request.GetRequestStream())
            {
                _stream.CopyTo(requestStream);
            }
            request.GetResponse().Close();
        }

        /// <summary>
        /// Lists the remote current directory (LIST), one line per entry as the server sends it.
        /// </summary>
        public string[] ListDirectoryDetails()
        {
            List<string> aLine = new List<string>();
            FtpWebRequest request = CreateRequest(WebRequestMethods.Ftp.ListDirectoryDetails, m_sRemotePath);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string sLine = null;
                while ((sLine = reader.ReadLine()) != null)
                {
                    if (sLine.Length > 0) aLine.Add(sLine);
                }
            }
            return aLine.ToArray();
        }

        /// <summary>
        /// Runs a command without data transfer; a refusal by the server gives false.
        /// </summary>
        protected bool Execute(string _sMethod, string _sPath)
        {
            try
            {
                CreateRequest(_sMethod, _sPath).GetResponse().Close();
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        protected FtpWebRequest CreateRequest(string _sMethod, string _sPath)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + m_sHost + ":" + m_nPort + _sPath));
            request.Method = _sMethod;
            request.Credentials = m_Credential;
            request.UsePassive = true;
            request.KeepAlive = false;
            return request;
        }

        /// <summary>
        /// Resolves a name against the remote current directory into an absolute path.
        /// </summary>
        protected string Combine(string _sName)
        {
            string sPath = _sName.StartsWith("/") ? _sName : m_sRemotePath.TrimEnd('/') + "/" + _sName;
            List<string> aPart = new List<string>();
            foreach (string sPart in sPath.Split('/'))
            {
                if (sPart == "..")
                {
                    if (aPart.Count > 0) aPart.RemoveAt(aPart.Count - 1);
                }
                else if (sPart.Length > 0 && sPart != ".")
                {
                    aPart.Add(sPart);
                }
            }
            return "/" + string.Join("/", aPart.ToArray());
        }
        #endregion
    }
}
