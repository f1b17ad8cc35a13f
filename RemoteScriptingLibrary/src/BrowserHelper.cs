using System;
using System.Diagnostics;
using System.Text;

using System.Net;
using System.IO;

namespace RemoteScriptingLibrary
{
	/// <summary>
	/// A class to retrieve data from the Hyper - Text Transfer Protocol.
	/// </summary>
	public class BrowserHelper
	{
		/// <summary> Retrieves the website html content. </summary>
		/// <param name="url"></param>
		/// <returns>html of webpage</returns>
		public static string RetrieveData(string url)
		{
			StringBuilder sData = new StringBuilder();
			byte[] aData = new Byte[8192];

			try
			{
				HttpWebRequest objHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				// Timeout bounds getting the response; ReadTimeout below bounds each read.
				objHttpWebRequest.Timeout = 5000;
				HttpWebResponse objHttpWebResponse = (HttpWebResponse)objHttpWebRequest.GetResponse();

				// The limit checks the declared length before any body is read.
				if(objHttpWebResponse.ContentLength > 150000)
				{
					objHttpWebResponse.Close();
					return string.Empty;
				}
				
				// retrieve webresponse for html
				using(Stream objHttpStream = objHttpWebResponse.GetResponseStream())
				{
					objHttpStream.ReadTimeout = 5000;
					string sText = null;
					int iSize = 0;
					do
					{
						// Read returns 0 only at end of stream, which ends the loop.
						iSize = objHttpStream.Read(aData, 0, aData.Length);
						if(iSize != 0)
						{
							sText = System.Text.Encoding.ASCII.GetString(aData, 0, iSize);
							sData.Append(sText);
						}
					}
					while (iSize > 0);
				}
			}
			catch(Exception exc)
			{
				// On failure the text read so far is returned.
				System.Diagnostics.Debug.WriteLine("Exception reading website: " + exc.Message);
				return sData.ToString();
			}
			return sData.ToString();

		
		}


	}// class

}// namespace
