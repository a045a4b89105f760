/*
 * Holds one localized value for a culture token of a portable view in an app, for the culture
 * given by CultureCode.
 */
using System;

namespace alnevan.galnelio.portableview
{
    public class PortableViewCultureToken
    {
        private String _appName;
        private String _portableViewName;
        private String _cultureToken;
        private String _localizedValue;
        private String _cultureCode;


        /// <summary>
        /// Every field starts null until it is set.
        /// </summary>
        public PortableViewCultureToken()
        {
        }

        /// <summary>
        /// Copies all five values from token; a null token throws NullReferenceException on the
        /// first read.
        /// </summary>
        public PortableViewCultureToken(PortableViewCultureToken token)
        {
            this.AppName = token.AppName;
            this.PortableViewName = token.PortableViewName;
            this.CultureToken = token.CultureToken;
            this.LocalizedValue = token.LocalizedValue;
            this.CultureCode = token.CultureCode;
        }

        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public String PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public String CultureToken
        {
            get { return _cultureToken; }
            set { _cultureToken = value; }
        }

        public String LocalizedValue
        {
            get { return _localizedValue; }
            set { _localizedValue = value; }
        }

        public String CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }



    }
}
