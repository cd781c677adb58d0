/*
 * Carries the application-area values shared by STAR BOD messages and writes the security part of
 * their SOAP header. The constructor stamps the creation and document times with the same local
 * time and gives each instance a new GUID as its BOD ID; the properties let a caller replace any
 * of them. A derived class that writes the envelope sets UserAuth and then calls
 * WriteSecurityHeader while its soapenv:Header element is open.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Base of the STAR BOD documents: the application-area values every message carries and the
    /// WS-Security header written into its SOAP envelope.
    /// </summary>
    public class BODDocument
    {
        #region Data Members
        StarTypes.eStarMessageType _messageType;
        string _dealerID = string.Empty;
        string _bodID;
        DateTime _creationDateTime;
        DateTime _documentDateTime;
        NetworkCredential _userAuth;
        #endregion
        #region Properties
        public StarTypes.eStarMessageType MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }
        public string DealerID
        {
            get { return _dealerID; }
            set { _dealerID = value; }
        }
        public string BodID
        {
            get { return _bodID; }
            set { _bodID = value; }
        }
        public DateTime CreationDateTime
        {
            get { return _creationDateTime; }
            set { _creationDateTime = value; }
        }
        public DateTime DocumentDateTime
        {
            get { return _documentDateTime; }
            set { _documentDateTime = value; }
        }
        public NetworkCredential UserAuth
        {
            get { return _userAuth; }
            set { _userAuth = value; }
        }
        #endregion
        #region Business Methods

        public BODDocument()
        {
            _creationDateTime = DateTime.Now;
            _documentDateTime = _creationDateTime;
            _bodID = Guid.NewGuid().ToString();
            // An empty credential means UserAuth is not null on a new document; the token carries
            // whatever user name and password it holds when the header is written.
            _userAuth = new NetworkCredential();
        }

        /// <summary>
        /// Writes the wsse:Security block with the user name token inside the open soapenv:Header.
        /// The envelope declares the wsu prefix used for the token's creation time.
        /// </summary>
        protected void WriteSecurityHeader(XmlWriter x, MemoryStream ms)
        {
            const string wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
            const string wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
            x.WriteStartElement("wsse", "Security", wsse);
            // A mustUnderstand value of "1" tells the receiving SOAP node that it must process
            // this header or reject the message.
            x.WriteAttributeString("soapenv", "mustUnderstand", "http://schemas.xmlsoap.org/soap/envelope/", "1");
            x.WriteStartElement("wsse", "UsernameToken", wsse);
            x.WriteElementString("wsse", "Username", wsse, UserAuth.UserName);
            x.WriteStartElement("wsse", "Password", wsse);
            x.WriteAttributeString("wsse", "Type", wsse, "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText");
            // With the PasswordText type the password goes into the XML as plain text, not as a
            // digest.
            x.WriteString(UserAuth.Password);
            x.WriteEndElement();
            // The created time is CreationDateTime as formatted by StarTypes.GetStarDateTime, not
            // the moment of writing.
            x.WriteElementString("wsu", "Created", wsu, new StarTypes().GetStarDateTime(CreationDateTime));
            // These two calls close UsernameToken and then Security, which leaves the writer back
            // inside the header for the empty tran:userLogin element that follows.
            x.WriteEndElement();
            x.WriteEndElement();
            x.WriteStartElement("tran", "userLogin", "http://www.starstandards.org/webservices/2005/10/transport");
            x.WriteEndElement();
        }
        #endregion
    }
}
