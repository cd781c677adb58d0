/*
 * Maps an ISO 15143-3 message of position fixes to classes that XmlSerializer fills and writes.
 * Unlike the other root classes in this namespace, LocationMessages binds its arrays to lowercase
 * element names, links and location. The fields inside each fix keep capitalised names such as
 * Latitude. Each fix holds latitude, longitude and altitude as decimals, a free-text altitude unit
 * and a datetime attribute. No range checks are made on any coordinate.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://standards.iso.org/iso/15143/-3", IsNullable=false)]
    public partial class LocationMessages {
        
        /// <summary>
        /// Bound to the element name links in lowercase, so an element spelled Links is not matched
        /// by the serializer.
        /// </summary>
        private LocationMessagesLinks[] linksField;

        /// <summary>
        /// Each lowercase location element becomes one fix, in document order.
        /// </summary>
        private LocationMessagesLocation[] locationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("links")]
        public LocationMessagesLinks[] links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("location")]
        public LocationMessagesLocation[] location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    public partial class LocationMessagesLinks {
        
        /// <summary>
        /// rel and href are child elements of each links entry, matched by exact name.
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
    public partial class LocationMessagesLocation {
        
        /// <summary>
        /// Read as xs:decimal with no bounds, so a latitude of 95 or a longitude of 200 is stored
        /// as given. A missing element leaves 0.
        /// </summary>
        private decimal latitudeField;
        
        private decimal longitudeField;
        
        private decimal altitudeField;
        
        /// <summary>
        /// Text naming the unit of Altitude; the number is not converted or checked against it.
        /// </summary>
        private string altitudeUnitsField;
        
        /// <summary>
        /// An XML attribute on each location element, parsed as xs:dateTime. An absent attribute
        /// keeps DateTime.MinValue.
        /// </summary>
        private System.DateTime datetimeField;

        /// <remarks/>
        public decimal Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }

        /// <remarks/>
        public decimal Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }

        /// <remarks/>
        public decimal Altitude {
            get {
                return this.altitudeField;
            }
            set {
                this.altitudeField = value;
            }
        }

        /// <remarks/>
        public string AltitudeUnits {
            get {
                return this.altitudeUnitsField;
            }
            set {
                this.altitudeUnitsField = value;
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
