/*
 * A named set of directives with its own variable scope string, usable as an IDirectiveContainer.
 * The directives sit in a DirectiveCollection stored under the Directives key, which is created on
 * the first added directive or by IBuild.Prepare and rebuilt from loaded properties in
 * onPropertiesSet. Until then, Directives() returns an empty ordered list.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

/// <summary>
/// An object representing a list of directives (a directive set).
/// </summary>
public class DirectiveSet : Propertied, IBuild, IDirectiveContainer
{
    /// <summary>
    /// List of directives.
    /// </summary>
    private DirectiveCollection _directives;
        
    private static class Names
    {
        public const string DirectiveSet = "DirectiveSet";
        
        public const string Name = "Name";
        
        public const string Directives = "Directives";
        
        public const string VariableScope = "VariableScope";
    }
        
    /// <summary>
    /// Name of the set.
    /// </summary>
    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public string Name()
    {
        return this.Properties.String("Name");
    }

    /// <summary>
    /// Name of the set.
    /// </summary>
    public DirectiveSet Name(string name)
    {
        this.Properties.String("Name", name);
        return this;
    }

    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public string VariableScope()
    {
        return this.Properties.String("VariableScope");
    }

    /// <summary>
    /// The local scope for variables used in this directive set.
    /// </summary>
    public DirectiveSet VariableScope(string variableScope)
    {
        this.Properties.String("VariableScope", variableScope);
        return this;
    }

    /// <summary>
    /// List of directives.
    /// </summary>
    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public IOrdered<Directive> Directives()
    {
        // Falls back to the shared empty list while no collection exists, so callers that iterate
        // need no null check.
        IOrdered<Directive> directives = this._directives;
        return directives ?? OrderedHelper<Directive>.Empty;
    }

    /// <summary>
    /// List of directives.
    /// </summary>
    public DirectiveSet Directive(Directive directive)
    {
        // Creates the collection on demand so that the first add works on a freshly constructed
        // set.
        createDirectives();
        this._directives.Add(directive);
        return this;
    }

    public DirectiveSet() : base("DirectiveSet")
    {
    }

    public DirectiveSet(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
        // A loaded set without a Directives entry keeps _directives null, and createDirectives
        // builds it later.
        PropertyCollection directives = Properties.Properties("Directives");
        if (directives != null) 
        {
            this._directives = new DirectiveCollection(directives);
        }
    }

    private void createDirectives()
    {
        if (_directives == null) 
        {
            // Uses the same Directives key that onPropertiesSet looks up.
            this._directives = new DirectiveCollection(Properties.New("Directives"));
        }
    }

    void IBuild.Prepare()
    {
        // Makes sure the collection exists before building, even for a set with no directives.
        createDirectives();
    }
}
