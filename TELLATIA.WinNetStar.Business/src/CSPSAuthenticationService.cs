/*
 * Gets a token from a SOAP authentication endpoint in one of two ways, each sending the user's ID
 * and password with the application name "newPassword" and an audit flag. ResetCSPSPassword writes
 * the envelope by hand with XmlWriter, posts it over HttpWebRequest with a Basic Authorization
 * header, saves the parsed reply as XML under local application data and reads the token from it.
 * ResetCSPSPasswordUsingServiceReference makes the same call through a generated WCF client and
 * replaces two known fault codes with readable messages. In both methods, a failed request, parse
 * or lookup leaves as an exception.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net;
using System.ServiceModel.Channels;

namespace TELLATIA.WinNetStar.Business
{
    public class CSPSAuthenticationService
    {
        /// <summary>
        /// Arguments for the authenticate call in ResetCSPSPasswordUsingServiceReference: userid
        /// and appName go by ref, and responseTime and processingTime by out. Each call therefore
        /// overwrites them, and the instance keeps the last call's values. ResetCSPSPassword reads
        /// none of them.
        /// </summary>
        Nullable<DateTime> responseTime = null;
        string userid = string.Empty;
        string password = string.Empty;
        string appName = "newPassword";
        bool auditFlag = true;
        string processingTime = string.Empty;
        string sToken = string.Empty;

        /// <summary>
        /// Called when a user requests that their CSPS Password be reset
        /// </summary>
        /// <returns>
        /// 1) A String that is the users Token if the password is successfully reset
        /// 2) An empty String ("") if the password is not successfully reset
        /// </returns>
        public string ResetCSPSPassword(CSPS_Credential credentials)
        {
            // Folder for the saved reply. This method does not create it, so if it is missing the
            // WriteXml call throws and no token is returned.
            string APPPATH = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\TELLATIA\TELLATIA.WinNetStar\CSPS\";
            DataSet oData = new DataSet();
            String sToken = string.Empty;

            try
            {
                System.Net.HttpWebRequest request;
                request = (HttpWebRequest)System.Net.WebRequest.Create(credentials.URL_AuthenticateApplication);

                // Basic credentials are user:password in ASCII, then Base64; user abc with
                // password xyz gives the header value "Basic YWJjOnh5eg==". The same ID and
                // password also go in the SOAP body.
                string sLogin = credentials.UserID + ":" + credentials.UserPassword;
                request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(new ASCIIEncoding().GetBytes(sLogin)));
                request.Headers.Add("SOAPAction", "");

                request.PreAuthenticate = true;
                request.ProtocolVersion = HttpVersion.Version11;
                request.ContentType = "text/xml;charset=\"UTF-8\"";
                request.Accept = "text/xml";
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                request.Method = "POST";

                //Get pos document into a stream
                MemoryStream memData = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("   ");
                settings.NewLineOnAttributes = true;
                // With the declaration omitted, WriteStartDocument adds no XML declaration, so the
                // posted body starts at the Envelope element.
                settings.OmitXmlDeclaration = true;

                memData.Seek(0, System.IO.SeekOrigin.Begin);
                memData.SetLength(0);

                XmlWriter writer = System.Xml.XmlWriter.Create(memData, settings);
                writer.WriteStartDocument();
                writer.WriteStartElement("soapenv", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteAttributeString("xmlns", "auth", null, "http://auth.ixrarex.com");

                writer.WriteStartElement("soapenv", "Header", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteEndElement();

                writer.WriteStartElement("soapenv", "Body", "http://schemas.xmlsoap.org/soap/envelope/");

                writer.WriteStartElement("auth", "authenticationRequest", "http://auth.ixrarex.com");
                writer.WriteElementString("userid", "http://auth.ixrarex.com", credentials.UserID);
                writer.WriteElementString("password", "http://auth.ixrarex.com", credentials.UserPassword);
                writer.WriteElementString("appName", "http://auth.ixrarex.com", "newPassword");
                writer.WriteElementString("auditFlag", "http://auth.ixrarex.com", "true");
                writer.WriteEndElement();

                writer.WriteEndElement(); // Body Close
                writer.WriteEndElement(); // SOAPEnvelope close
                writer.WriteEndDocument();
                // Flush and Close must come before the rewind below; otherwise part of the XML can
                // still sit in the writer's buffer and the posted body would be cut short.
                writer.Flush();
                writer.Close();

                memData.Seek(0, System.IO.SeekOrigin.Begin);

                System.IO.StreamReader myStreamReader = new System.IO.StreamReader(memData);
                string SOAPXMLv1 = myStreamReader.ReadToEnd();
                // ContentLength comes from the same array that is written, so the declared length
                // matches the body. Encoding.ASCII turns any non-ASCII character in the ID or
                // password into '?'.
                byte[] byteData = System.Text.Encoding.ASCII.GetBytes(SOAPXMLv1);
                request.ContentLength = byteData.Length;
                using (Stream postStream = request.GetRequestStream())
                {
                    postStream.Write(byteData, 0, byteData.Length);
                    postStream.Close();
                }
                try
                {
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        Stream streamResponse = response.GetResponseStream();
                        StreamReader streamRead = new StreamReader(streamResponse);

                        // Auto mode infers the DataSet's tables from the reply's element
                        // structure, so the table and column names read below depend on the
                        // element names the service returns.
                        oData.ReadXml(streamRead, XmlReadMode.Auto);
                        oData.WriteXml(APPPATH + @"PasswordResetResponse.xml");

                        // The token is the token column of the first authenticationResponse row; a
                        // missing table, no rows or a non-string value throws here rather than
                        // giving an empty string.
                        sToken = (String)oData.Tables["authenticationResponse"].Rows[0]["token"];
                    }
                }
                catch (WebException wex)
                {
                    throw wex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sToken;
        }

        /// <summary>
        /// Credentials go both into ClientCredentials and into a Basic Authorization header on the
        /// outgoing message, and the call runs inside an OperationContextScope so those message
        /// properties reach it.
        /// </summary>
        public string ResetCSPSPasswordUsingServiceReference(CSPS_Credential credentials)
        {
            try
            {
                string sToken = string.Empty;

                WinNetStar.Business.CSPS.AuthenticateApplication.AuthenticateApplicationClient AAClient =
                    new WinNetStar.Business.CSPS.AuthenticateApplication.AuthenticateApplicationClient("AuthenticateApplication", credentials.URL_AuthenticateApplication);

                // The behavior is added before InnerChannel is first used, because WCF applies
                // endpoint behaviors when the channel factory opens.
                AAClient.Endpoint.Behaviors.Add(new WCFMain.SimpleEndpointBehavior(credentials, "resetPassword"));

                AAClient.ClientCredentials.UserName.UserName = credentials.UserID;
                AAClient.ClientCredentials.UserName.Password = credentials.UserPassword;

                using (OperationContextScope scope = new OperationContextScope(AAClient.InnerChannel))
                {
                    // The verbatim string holds two double-quote characters, so the SOAPAction
                    // value is a quoted empty string.
                    string action = string.Empty + @"""""";
                    HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
                    httpRequestProperty.Headers["SOAPAction"] = action;

                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;

                    String svcCredentials = (Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(credentials.UserID + ":" + credentials.UserPassword)));
                    string encodedValue = "Basic " + svcCredentials;

                    HttpRequestMessageProperty reqParam = new HttpRequestMessageProperty();
                    reqParam.Headers[HttpRequestHeader.Authorization] = encodedValue;
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = reqParam;

                    userid = credentials.UserID;
                    password = credentials.UserPassword;
                    appName = "newPassword";

                    sToken = AAClient.authenticate(ref userid, password, ref appName, auditFlag, out responseTime, out processingTime);

                    AAClient.Close();

                    return sToken;
                }
            }
            catch(Exception ex)
            {
                // Known codes are matched as substrings of the exception message and replaced by
                // new exceptions with user-facing text; every other exception is rethrown as is.
                if(ex.Message.Contains("HPDIA0306W"))
                {
                    Exception winnetstarEx = new Exception("This account has been temporarily locked out due to too many failed login attempts.  Please contact CSPS Customer Support for assistance.");
                    throw winnetstarEx;
                }
                else if (ex.Message.Contains("HPDIA0200W"))
                {
                    Exception winnetstarEx = new Exception("Authentication failed.  You have used an invalid user name, password, or client certificate.  Please contact CSPS Customer support for assistance.");
                    throw winnetstarEx;
                }
                else
                    throw ex;
            }
            
        }
    }
}
