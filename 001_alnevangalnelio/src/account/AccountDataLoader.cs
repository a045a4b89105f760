/*
 * Converts AccountData objects to and from XML, one at a time or as an AccountDatas list of
 * AccountData children. CreateFromXml reads each field from a child of the same name, falling back
 * to the String data type and a false boolean. If the ValueXml child holds nested elements, it
 * then keeps the markup of the first nested element as ValueXml. CreateXml writes every field back
 * and also appends a ValueXml element holding the string as text. The list methods only map each
 * entry through the single-item methods, keeping its order.
 */
namespace alnevan.galnelio.account
{
    using alnevan.galnelio.utility;
    using alnevan.galnelio.common;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class AccountDataLoader
    {
        public AccountData CreateFromXml(XElement accountDataXml)
        {
            var accountData = new AccountData
            {
                AppName = accountDataXml.GetString("AppName"),
                AccountId = accountDataXml.GetLong("AccountId"),
                DataType = EnumHelper<DataType>.Parse(accountDataXml.GetString("DataType"), DataType.String),
                Key = accountDataXml.GetString("Key"),
                Name = accountDataXml.GetString("Name"),
                ValueBoolean = accountDataXml.GetBool("ValueBoolean", false),
                ValueInt = accountDataXml.GetInt("ValueInt"),
                ValueString = accountDataXml.GetString("ValueString"),
                ValueXml = accountDataXml.GetString("ValueXml"),
            };

            var valueXml = accountDataXml.Element("ValueXml");
            // Any() guarantees FirstOrDefault finds an element, and only that first one is kept;
            // for <ValueXml><a/><b/></ValueXml> the result is "<a />".
            if ((valueXml != null) && valueXml.Elements().Any())
            {
                accountData.ValueXml = valueXml.Elements().FirstOrDefault().ToString();
            }

            return accountData;
        }

        public XElement CreateXml(AccountData accountData)
        {
            var accountDataXml = new XElement("AccountData");

            accountDataXml.SetValue("AppName", accountData.AppName);
            accountDataXml.SetValue("AccountId", accountData.AccountId);
            accountDataXml.SetValue("DataType", accountData.DataType.ToString());
            accountDataXml.SetValue("Key", accountData.Key);
            accountDataXml.SetValue("Name", accountData.Name);
            accountDataXml.SetValue("ValueBoolean", accountData.ValueBoolean);
            accountDataXml.SetValue("ValueInt", accountData.ValueInt);
            accountDataXml.SetValue("ValueString", accountData.ValueString);
            accountDataXml.SetValue("ValueXml", accountData.ValueXml);
            var valueXml = new XElement("ValueXml");
            // A string passed to Add becomes a text node, so any markup in it is escaped rather
            // than parsed into child elements; a null value adds nothing and leaves the element
            // empty.
            valueXml.Add(accountData.ValueXml);
            accountDataXml.Add(valueXml);
            return accountDataXml;
        }

        public List<AccountData> CreateListFromXml(XElement accountDatasXml)
        {
            // Only direct children named AccountData are read; other children are ignored, and a
            // list element with none yields an empty list.
            return accountDatasXml.Elements("AccountData").Select(CreateFromXml).ToList();
        }

        public XElement CreateListXml(List<AccountData> accountDatas)
        {
            var listXml = new XElement("AccountDatas");

            foreach (var accountData in accountDatas)
            {
                listXml.Add(CreateXml(accountData));
            }

            return listXml;
        }

    }
}
