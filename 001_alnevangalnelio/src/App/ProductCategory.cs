/*
 * Holds a product category's name, marked bindable. The copy constructor assigns the name from the
 * source.
 */
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class ProductCategory
    {
        public ProductCategory()
        {
        }

        public ProductCategory(ProductCategory productCategory)
        {
            this.Name = productCategory.Name;
        }

        private string _name;

        [Bindable(true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
