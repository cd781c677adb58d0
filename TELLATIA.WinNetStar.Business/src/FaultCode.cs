/*
 * Maps an ISO 15143-3 diagnostic trouble code message to classes that XmlSerializer can read and
 * write. The root, DiagnosticTroubleCode, gathers repeated Links elements and repeated FaultCode
 * elements into two arrays with no wrapper element. Each FaultCode entry holds a numeric code,
 * descriptive text, an air temperature with its unit, a source string and a datetime attribute.
 * The field types set the accepted ranges, so a value that does not fit its type makes
 * deserialization fail rather than being clipped.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://standards.iso.org/iso/15143/-3", IsNullable=false)]
    public partial class DiagnosticTroubleCode {
        
        private DiagnosticTroubleCodeLinks[] linksField;

        /// <summary>
        /// Each FaultCode element becomes one entry, read in document order.
        /// </summary>
        private DiagnosticTroubleCodeFaultCode[] faultCodeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Links")]
        public DiagnosticTroubleCodeLinks[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FaultCode")]
        public DiagnosticTroubleCodeFaultCode[] FaultCode {
            get {
                return this.faultCodeField;
            }
            set {
                this.faultCodeField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.iso.org/iso/15143/-3")]
    public partial class DiagnosticTroubleCodeLinks {
        
        /// <summary>
        /// Both link parts map to child elements named rel and href.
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
    public partial class DiagnosticTroubleCodeFaultCode {
        
        /// <summary>
        /// Unsigned 16-bit, so only 0 through 65535 parse. A negative code, or a larger one such as
        /// 70000, makes deserialization throw.
        /// </summary>
        private ushort codeIdentifierField;
        
        /// <summary>
        /// CodeDescription and CustomerMessage are separate strings, and either stays null when its
        /// element is absent.
        /// </summary>
        private string codeDescriptionField;
        
        private string customerMessageField;
        
        /// <summary>
        /// Signed 8-bit, so only -128 through 127 fit, and a reading of 130 fails to parse. No unit
        /// conversion is done against TemperatureUnit.
        /// </summary>
        private sbyte airTemperatureField;
        
        /// <summary>
        /// Free text paired with AirTemperature; nothing ties the two together beyond sitting on
        /// the same entry.
        /// </summary>
        private string temperatureUnitField;
        
        private string codeSourceField;
        
        /// <summary>
        /// Taken from the datetime attribute of the FaultCode element and parsed as xs:dateTime.
        /// Without that attribute the value is DateTime.MinValue.
        /// </summary>
        private System.DateTime datetimeField;

        /// <remarks/>
        public ushort CodeIdentifier {
            get {
                return this.codeIdentifierField;
            }
            set {
                this.codeIdentifierField = value;
            }
        }

        /// <remarks/>
        public string CodeDescription {
            get {
                return this.codeDescriptionField;
            }
            set {
                this.codeDescriptionField = value;
            }
        }

        /// <remarks/>
        public string CustomerMessage {
            get {
                return this.customerMessageField;
            }
            set {
                this.customerMessageField = value;
            }
        }

        /// <remarks/>
        public sbyte AirTemperature {
            get {
                return this.airTemperatureField;
            }
            set {
                this.airTemperatureField = value;
            }
        }

        /// <remarks/>
        public string TemperatureUnit {
            get {
                return this.temperatureUnitField;
            }
            set {
                this.temperatureUnitField = value;
            }
        }

        /// <remarks/>
        public string CodeSource {
            get {
                return this.codeSourceField;
            }
            set {
                this.codeSourceField = value;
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
