/*
 * Describes one user with XmlSerializer attributes, so each marked property is written as an XML
 * attribute under the name given; ToString yields the display name.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace alnevan.galnelio.kpi.domain.registration;

public class DomainUser
{
    /// <summary>
    /// Browsable(false) hides this flag from property grids and designers, but it is still
    /// serialized as the DomainAdmin attribute.
    /// </summary>
    [Browsable(false)]
    [XmlAttribute(DataType = "boolean", AttributeName = "DomainAdmin")]
    public bool DomainAdmin { get; set; }
    /// <summary>
    /// The attribute names Firstname and Lastname differ in case from the property names, so XML
    /// must use that exact spelling.
    /// </summary>
    [XmlAttribute(DataType = "string", AttributeName = "Firstname")]
    public string FirstName { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "Lastname")]
    public string LastName { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "ChallengeQuestion")]
    public string ChallengeQuestion { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "ChallengeAnswer")]
    public string ChallengeAnswer { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "Timezone")]
    public string Timezone { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "EmailAddress")]
    public string EmailAddress { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "Password")]
    public string Password { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "Language")]
    public string Language { get; set; }
    [XmlAttribute(DataType = "string", AttributeName = "Type")]
    public string Type { get; set; }
    /// <summary>
    /// With no XmlAttribute, XmlSerializer writes this property as a child element rather than as
    /// an attribute.
    /// </summary>
    public bool RequireEulaAcceptance { get; set; }

    /// <summary>
    /// Null parts print as empty, so FirstName "Ann" with a null LastName yields "Ann " with a
    /// trailing space.
    /// </summary>
    public override string ToString()
    {
        return string.Format("{0} {1}", FirstName, LastName);
    }
}
