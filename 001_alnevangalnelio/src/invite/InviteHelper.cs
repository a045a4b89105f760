/*
 * Loads the invite templates embedded in the assembly as XML once, then serves them from a static
 * cache. Each InviteTemplate element becomes a template with its identifier, its name and the
 * install products listed under its InstallProducts element. GetTemplateByIdentifier looks a
 * template up in that cached collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.invite
{
    public class InviteHelper
    {
        private static InviteTemplateCollection _inviteTemplates;

        public static InviteTemplateCollection GetTemplates()
        {
            // After the first load the same collection instance is returned, so a change one
            // caller makes to it is seen by every later caller.
            if (_inviteTemplates != null)
            {
                return _inviteTemplates;
            }

            _inviteTemplates = new InviteTemplateCollection("InviteTemplates");

            //Load In-Memory Templates
            var assembly = Assembly.GetExecutingAssembly();
            var resourceName = "alnevan.galnelio.invite.InviteTemplates.xml";

            // The resource name must match the embedded file's namespace-qualified name, and
            // GetManifestResourceStream returns null when no such resource exists.
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                using (var reader = new StreamReader(stream))
                {
                    // Descendants finds InviteTemplate elements at any depth, not only direct
                    // children of the root.
                    var templates = XDocument.Parse(reader.ReadToEnd()).Descendants("InviteTemplate");

                    foreach (var templateElement in templates)
                    {
                        var inviteTemplate = new InviteTemplate();
                        inviteTemplate.Identifier(templateElement.GetString("Identifier"));
                        inviteTemplate.Name(templateElement.GetString("Name"));

                        var products = templateElement.Element("InstallProducts");
                        // Templates without an InstallProducts element are still kept, just with
                        // no products.
                        if (products != null)
                        {
                            var installProducts = products.Elements("InstallProduct");
                            foreach (var installProductsElement in installProducts)
                            {
                                var installProduct = new InstallProduct();
                                installProduct.Name(installProductsElement.GetString("Name"));
                                installProduct.Quantity(installProductsElement.GetInt("Quantity"));

                                inviteTemplate.AddInstallProduct(installProduct);
                            }
                        }

                        _inviteTemplates.Add(inviteTemplate);
                    }
                }
            }

            return _inviteTemplates;
        }

        public static InviteTemplate GetTemplateByIdentifier(string identifier)
        {
            var templates = GetTemplates();

            if (templates == null)
            {
                return null;
            }

            // Matching ignores case under the invariant culture and returns the first hit, or null
            // when no template matches.
            return templates.FirstOrDefault(i =>
                i.Identifier().Equals(identifier, StringComparison.InvariantCultureIgnoreCase));
        }

        private static class Names
        {
            public const string Identifier = "Identifier";

            public const string InstallProduct = "InstallProduct";

            public const string InstallProducts = "InstallProducts";

            public const string InviteTemplates = "InviteTemplates";

            public const string InviteTemplate = "InviteTemplate";

            public const string Name = "Name";

            public const string Quantity = "Quantity";
        }
    }
}
