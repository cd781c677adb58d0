/*
 * Keeps a local folder of saved SOAP exchanges and posts SOAP envelopes over HTTP. Transmit writes
 * each request and response into the folder that CleanUpCSPSLocalFiles prunes. It loads the reply
 * into a caller-supplied DataSet, and that DataSet's returnCode table decides success.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.IO;
    using System.Net;
    using System.Text;

    public static class CSPSHelper
    {
        #region Public Methods

        public static void CleanUpCSPSLocalFiles(string LocalAppDataPath)
        {
            try
            {
                // The folder is created when missing, so the listing below and later file writes
                // have a folder to work on.
                if (!Directory.Exists(LocalAppDataPath))
                {
                    Directory.CreateDirectory(LocalAppDataPath);
                }
                DirectoryInfo di = new DirectoryInfo(LocalAppDataPath);
                foreach (FileInfo file in di.GetFiles())
                {
                    // A file is kept until 30 full days have passed. One created 30 days ago at
                    // 09:00 gives today 09:00, which is not before today's midnight, so it stays.
                    if (file.CreationTime.AddDays(30) < DateTime.Today)
                    {
                        file.Delete();
                    }
                }
            }
            catch
            {
                // ignore
            }
        }

        public static void Transmit(string sSoapEnvelope, string CSPSDirectory, string filename, DataSet ds, System.Net.HttpWebRequest webReq)
        {
            // Paths are plain concatenation, so CSPSDirectory needs its trailing separator.
            File.WriteAllText(CSPSDirectory + filename + "Request.xml", sSoapEnvelope);

            // ASCII encoding turns any non-ASCII character into '?'. ContentLength must be set
            // before GetRequestStream is called.
            byte[] reqBody = Encoding.ASCII.GetBytes(sSoapEnvelope);
            webReq.Method = "POST";
            webReq.ContentType = "text/xml";
            webReq.ContentLength = reqBody.Length;
            using (Stream st = webReq.GetRequestStream())
            {
                st.Write(reqBody, 0, reqBody.Length);
                st.Close();
            }

            try
            {
                using (HttpWebResponse res = (System.Net.HttpWebResponse)webReq.GetResponse())
                {

                    Stream resStream = res.GetResponseStream();
                    StreamReader sr = new StreamReader(resStream);
                    ds.ReadXml(sr, System.Data.XmlReadMode.Auto);
                    ds.WriteXml(CSPSDirectory + filename + "Response.xml");
                    // If the first returnCode row does not say exactly OK, its description is
                    // raised as an Exception, after the response file has been written.
                    string sDescription = (string)ds.Tables["returnCode"].Rows[0]["description"];
                    if (sDescription != "OK")
                    {
                        throw new Exception(sDescription);
                    }
                }
            }
            catch (WebException exception)
            {
                HttpWebResponse exceptionResponse = (System.Net.HttpWebResponse)exception.Response;
                throw;
            }
        }
        #endregion
    }
}
