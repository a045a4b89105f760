/*
 * One named preference value for an account and app, with a DataType and one slot each for string,
 * integer, boolean and XML values. DataType, Key, Name and the four value slots are data members,
 * but AppName and AccountId are not, so DataContractSerializer leaves those two out. The copy
 * constructor copies all nine properties.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.common;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class AccountData
    {
        public AccountData()
        {
        }

        public AccountData(AccountData source)
        {
            AppName = source.AppName;
            AccountId = source.AccountId;
            Name = source.Name;
            Key = source.Key;
            DataType = source.DataType;
            ValueString = source.ValueString;
            ValueInt = source.ValueInt;
            ValueBoolean = source.ValueBoolean;
            ValueXml = source.ValueXml;
        }

        public string AppName { get; set; }

        public long AccountId { get; set; }

        [DataMember]
        public DataType DataType { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool ValueBoolean { get; set; }

        [DataMember]
        public long ValueInt { get; set; }

        [DataMember]
        public string ValueString { get; set; }

        [DataMember]
        public string ValueXml { get; set; }
    }
}
