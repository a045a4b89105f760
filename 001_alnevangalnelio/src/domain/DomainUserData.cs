/*
 * Pairs a data key with the XML element stored under it. This is the shape
 * DomainUserDataController.Get returns when a lookup succeeds.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.domain
{
    public class DomainUserData
    {
        public string DataKey
        {
            get { return _dataKey; }
            set { _dataKey = value; }
        }

        public XElement DataXml
        {
            get { return _dataXml; }
            set { _dataXml = value; }
        }


        private string _dataKey;
        private XElement _dataXml;


    }
}
