/*
 * Maps an XML message of cumulative operating-hour readings in the ISO 15143-3 namespace to
 * objects that XmlSerializer can fill and write. The root class holds two unwrapped arrays. Each
 * repeated Links element becomes one link object, and each repeated CumulativeOperatingHours
 * element becomes one reading. A reading keeps its hour value as a child element and its timestamp
 * as an attribute named datetime. The classes hold no logic and check nothing, so any range or
 * consistency rule is left to the code that reads them.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://standards.iso.org/iso/15143/-3", IsNullable=false)]
    public partial class CumulativeOperatingHoursMessages {
        
        /// <summary>
        /// The XmlElement attribute means the array has no wrapping element, so sibling Links
        /// elements are collected one by one in document order.
        /// </summary>
        private CumulativeOperatingHoursMessagesLinks[] linksField;

        private CumulativeOperatingHoursMessagesCumulativeOperatingHours[] cumulativeOperatingHoursField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Links")]
        public CumulativeOperatingHoursMessagesLinks[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CumulativeOperatingHours")]
        public CumulativeOperatingHoursMessagesCumulativeOperatingHours[] CumulativeOperatingHours {
            get {
                return this.cumulativeOperatingHoursField;
            }
            set {
                this.cumulativeOperatingHoursField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    public partial class CumulativeOperatingHoursMessagesLinks {
        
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
    public partial class CumulativeOperatingHoursMessagesCumulativeOperatingHours {
        
        /// <summary>
        /// Read as xs:decimal, so the text uses a period as the decimal separator whatever the
        /// current culture. An absent Hour element leaves 0.
        /// </summary>
        private decimal hourField;
        
        /// <summary>
        /// Filled from the datetime attribute on the reading element, not from a child element, and
        /// parsed as xs:dateTime.
        /// </summary>
        private System.DateTime datetimeField;

        /// <remarks/>
        public decimal Hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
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
