/*
 * Plain data class for one fault code entry that XmlSerializer reads and writes in the ISO 15143-3
 * namespace, each value kept in a backing field behind a get/set property.
 */
using System;
using System.Xml.Serialization;

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://standards.iso.org/iso/15143/-3")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[Serializable()]
public class FleetEquipmentFaultCode
{
    
    private ushort codeIdentifierField;

    /// <summary>
    /// Paired with CodeIdentifier under XmlSerializer's Specified convention: CodeIdentifier is
    /// written only when this flag is true, and reading XML sets it when the element is present.
    /// </summary>
    private bool codeIdentifierFieldSpecified;

    private string codeDescriptionField;

    private string customerMessageField;

    private decimal airTemperatureField;

    private string temperatureUnitField;

    private string codeSourceField;

    private System.DateTime datetimeField;
    
    public ushort CodeIdentifier
    {
        get
        {
            return this.codeIdentifierField;
        }
        set
        {
            this.codeIdentifierField = value;
        }
    }
    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML.
    /// </summary>
    [XmlIgnore]
    public bool CodeIdentifierSpecified
    {
        get
        {
            return this.codeIdentifierFieldSpecified;
        }
        set
        {
            this.codeIdentifierFieldSpecified = value;
        }
    }

    public string CodeDescription
    {
        get
        {
            return this.codeDescriptionField;
        }
        set
        {
            this.codeDescriptionField = value;
        }
    }
    
    public string CustomerMessage
    {
        get
        {
            return this.customerMessageField;
        }
        set
        {
            this.customerMessageField = value;
        }
    }
    
    /// <summary>
    /// Has no Specified partner, so it is always written, as 0 when never set.
    /// </summary>
    public decimal AirTemperature
    {
        get
        {
            return this.airTemperatureField;
        }
        set
        {
            this.airTemperatureField = value;
        }
    }
    
    public string TemperatureUnit
    {
        get
        {
            return this.temperatureUnitField;
        }
        set
        {
            this.temperatureUnitField = value;
        }
    }
    
    public string CodeSource
    {
        get
        {
            return this.codeSourceField;
        }
        set
        {
            this.codeSourceField = value;
        }
    }
    
    /// <summary>
    /// Serialized as an attribute named datetime on the element rather than as a child element.
    /// </summary>
    [XmlAttribute]
    public System.DateTime datetime
    {
        get
        {
            return this.datetimeField;
        }
        set
        {
            this.datetimeField = value;
        }
    }
}
