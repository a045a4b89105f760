/*
 * Holds four string values for an entity definition token (name, path, token text and format) as
 * plain get/set properties with no other behaviour. A copy constructor takes all four from another
 * token.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.entity
{
    public class EntityDefToken
    {
        private string _name;
        private string _path;
        private string _token;
        private string _format;

        public EntityDefToken() {}

        /// <summary>
        /// Copies the four string references one by one; passing null throws on the first read of
        /// token.Name.
        /// </summary>
        public EntityDefToken(EntityDefToken token)
        {
            this.Name = token.Name;
            this.Path = token.Path;
            this.Token = token.Token;
            this.Format = token.Format;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }
    }
}
