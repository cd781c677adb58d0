/*
 * Describes for XmlSerializer an ISO 15143-3 message of engine running states. The root
 * EngineStatusMessages collects repeated Links and EngineStatus elements into two arrays without a
 * wrapper element. Each EngineStatus entry pairs a Running flag with a datetime attribute. The
 * classes are partial and have no behaviour, so serialization reads and writes the fields exactly
 * as set.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://standards.iso.org/iso/15143/-3", IsNullable=false)]
    public partial class EngineStatusMessages {
        
        /// <summary>
        /// Each sibling Links element becomes one array entry; there is no enclosing list element.
        /// </summary>
        private EngineStatusMessagesLinks[] linksField;

        /// <summary>
        /// One object per EngineStatus element, in document order.
        /// </summary>
        private EngineStatusMessagesEngineStatus[] engineStatusField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Links")]
        public EngineStatusMessagesLinks[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EngineStatus")]
        public EngineStatusMessagesEngineStatus[] EngineStatus {
            get {
                return this.engineStatusField;
            }
            set {
                this.engineStatusField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    public partial class EngineStatusMessagesLinks {
        
        private string relField;

        private string hrefField;

        /// <remarks/>
        public string rel {
            get {
                return this.relField;
            }
            set {
                this.relField = value;
            }
        }

        /// <remarks/>
        public string href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    public partial class EngineStatusMessagesEngineStatus {
        
        /// <summary>
        /// Parsed as xs:boolean, which accepts true, false, 1 and 0; other text makes
        /// deserialization fail. A missing Running element leaves false, the same as an explicit
        /// false.
        /// </summary>
        private bool runningField;
        
        /// <summary>
        /// This is a value type, so an entry without the datetime attribute keeps DateTime.MinValue
        /// rather than null.
        /// </summary>
        private System.DateTime datetimeField;

        /// <remarks/>
        public bool Running {
            get {
                return this.runningField;
            }
            set {
                this.runningField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime datetime {
            get {
                return this.datetimeField;
            }
            set {
                this.datetimeField = value;
            }
        }
    }
}
