/*
 * Holds an ordered collection of Directive items built from a property collection, with a
 * back-reference to the IDirectiveContainer that owns it. ReplacePart finds a directive that
 * refers to a given app part and hands its position and the replacement to Replace. Container()
 * reads the owner and Container(parent) sets it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

public class DirectiveCollection : PropertiedCollection<Directive>, IPartContainer<IDirectiveContainer>
{
    private IDirectiveContainer _parentContainer;

    public DirectiveCollection(string name) : base(name, Directive.Create)
    {
    }

    public DirectiveCollection(PropertyCollection properties) : base(properties, Directive.Create)
    {
    }

    public void ReplacePart(PartToAssemble part, Propertied replacement)
    {
        // Narrows the directives to part references whose property name equals the part's property
        // name; the app name and part name are compared only after that.
        IEnumerable<IAppPartReference> partReferences = this.OfType<IAppPartReference>().Where(d => d.Properties.PropertyName.Equals(part.Properties.PropertyName));
        if (partReferences.Any())
        {
            // Picks the first match whose reference has the same app name and name as the part;
            // when none matches, nothing is replaced.
            IAppPartReference partReference = partReferences.FirstOrDefault(e =>
                e.PartReference() != null
                && e.PartReference().AppName().Equals(part.PartReference().AppName())
                && e.PartReference().Name().Equals(part.PartReference().Name()));
            int index = IndexOf(partReference as Directive);
            if (partReference != null)
            {
                Replace(index, replacement as Directive);
            }
        }
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public IDirectiveContainer Container()
    {
        return this._parentContainer;
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public DirectiveCollection Container(IDirectiveContainer parentContainer)
    {
        this._parentContainer = parentContainer;
        return this;
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
    }
}
