/*
 * Serialises a State as one State element whose fields are all XML attributes, and rebuilds a
 * State from such an element. CurrentState holds whatever the T loader's CreateXml returns and is
 * read back by its CreateFromXml, so both must agree on the format. CreatedDateTime is written as
 * UTC with the invariant culture and parsed back as UTC.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using System.Globalization;


namespace alnevan.galnelio.entity.data.state.loader
{
    public class StateLoader<T, TV>
        where T : IEntityStateLoader<TV>, new()
    {
        public State<T, TV> CreateFromXml(XElement stateXml)
        {
                State<T, TV> state = new State<T,TV>();
                foreach( XAttribute attr in stateXml.Attributes() )
                {
                    // Attribute values arrive already unescaped by the parser; unknown attribute names are
                    // ignored and missing ones leave their defaults.
                    string value = attr.Value;
                    switch (attr.Name.LocalName)
                    {
                        case "CreatedDateTime":
                            // AssumeUniversal reads the zone-less text as UTC, matching what
                            // CreateXmlFromState writes; the result comes back as machine-local
                            // time, and ToUniversalTime on writing returns it to the same instant.
                            // Malformed text makes Parse throw.
                            state.CreatedDateTime = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                            break;
                        case "CurrentState":
                            state.CurrentState = state.Loader.CreateFromXml(value);
                            break;
                        case "PersonalDomainKey":
                            state.PersonalDomainKey = value;
                            break;
                        case "OwnerFirstName":
                            state.OwnerFirstName = value;
                            break;
                        case "OwnerLastName":
                            state.OwnerLastName = value;
                            break;
                    }
                }
                return state;
            }

        public XElement CreateXmlFromState(State<T, TV> state)
        {
            // Null owner names and domain key are left out because XElement skips null content, so
            // reading the element back leaves those properties null.
            return new XElement("State"
                      , new XAttribute("CreatedDateTime", state.CreatedDateTime.ToUniversalTime().ToString(CultureInfo.InvariantCulture))
                      , state.OwnerFirstName == null ? null : new XAttribute("OwnerFirstName", state.OwnerFirstName)
                      , state.OwnerLastName == null ? null : new XAttribute("OwnerLastName", state.OwnerLastName)
                      , state.PersonalDomainKey == null ? null : new XAttribute("PersonalDomainKey", state.PersonalDomainKey)
                      , new XAttribute("CurrentState", state.Loader.CreateXml(state.CurrentState))
                   );
        }
    }
}
