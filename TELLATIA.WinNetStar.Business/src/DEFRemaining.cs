/*
 * Gives XmlSerializer a shape for a message of DEF-remaining readings in the ISO 15143-3
 * namespace. DEFRemainingMessages is the root. Its Links and DEFRemaining arrays take every
 * repeated element of that name directly, with no container element. Each reading carries a
 * percentage, a free-text units string and a datetime attribute. Nothing here validates values, so
 * a Percent above 100 or below 0 passes through unchanged.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://standards.iso.org/iso/15143/-3", IsNullable=false)]
    public partial class DEFRemainingMessages {
        
        private DEFRemainingMessagesLinks[] linksField;

        /// <summary>
        /// Receives one entry per DEFRemaining element, in document order. If the message repeats
        /// the element, each repeat becomes its own reading.
        /// </summary>
        private DEFRemainingMessagesDEFRemaining[] dEFRemainingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Links")]
        public DEFRemainingMessagesLinks[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DEFRemaining")]
        public DEFRemainingMessagesDEFRemaining[] DEFRemaining {
            get {
                return this.dEFRemainingField;
            }
            set {
                this.dEFRemainingField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    public partial class DEFRemainingMessagesLinks {
        
        /// <summary>
        /// rel and href carry no XML attribute, so they map to child elements with those exact
        /// lowercase names. A differently cased element is not matched, and the property stays
        /// null.
        /// </summary>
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
    public partial class DEFRemainingMessagesDEFRemaining {
        
        /// <summary>
        /// Parsed as xs:decimal. A missing Percent element leaves 0, which looks the same as an
        /// explicit 0.
        /// </summary>
        private decimal percentField;
        
        /// <summary>
        /// Kept as text with no check; the units string passes through exactly as sent.
        /// </summary>
        private string dEFTankCapacityUnitsField;
        
        private System.DateTime datetimeField;

        /// <remarks/>
        public decimal Percent {
            get {
                return this.percentField;
            }
            set {
                this.percentField = value;
            }
        }

        /// <remarks/>
        public string DEFTankCapacityUnits {
            get {
                return this.dEFTankCapacityUnitsField;
            }
            set {
                this.dEFTankCapacityUnitsField = value;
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
