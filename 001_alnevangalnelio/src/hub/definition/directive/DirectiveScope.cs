using System.ComponentModel;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive;

/// <summary>
/// Step scope settings, covering whether the step completes processing and how its resolved
/// variables are promoted to later processes.
/// </summary>
[Bindable(true)]
public class DirectiveScope : Propertied
{
    private static class Names
    {
        public const string Scope = "Scope";
        
        public const string CompletesProcessing = "CompletesProcessing";
    }

    [Bindable(true)]
    public bool? CompletesProcessing()
    {
        // Null means unset, which is distinct from an explicit false.
        return Properties.BoolOrDefault("CompletesProcessing");
    }

    public DirectiveScope CompletesProcessing(bool? completesProcessing)
    {
        Properties.Bool("CompletesProcessing", completesProcessing);
        return this;
    }

    /// <summary>
    /// The Resolve property, which if set to true, adds the variables dependent on this directive scope
    /// to the cached list of resolved variables that will be passed to downstream processes queued
    /// by this process.
    /// This setting is normally used where a directive in a process is meant to promote the results
    /// of resolving a given directive so that it can be consumed by the subsequent processes.
    /// </summary>
    [Bindable(true)]
    public DirectiveScopeResolve Resolve()
    {
        // A missing "Resolve" property reads as DirectiveScopeResolve.Default.
        return Properties.EnumOrDefault("Resolve", DirectiveScopeResolve.Default);
    }

    public DirectiveScope Resolve(DirectiveScopeResolve resolve)
    {
        Properties.Enum("Resolve", resolve);
        return this;
    }
    
    /// <summary>
    /// The ResolveAppName option allows to differentiate a variable with the same name across seperate apps.  This is needed during variable resolution.
    /// </summary>
    [Bindable(true)]
    public string ResolveAppName()
    {
        return Properties.String("ResolveAppName");
    }

    public DirectiveScope ResolveAppName(string resolveAppName)
    {
        Properties.Enum("ResolveAppName", resolveAppName);
        return this;
    }

    public DirectiveScope() : base("Scope")
    {
    }

    public DirectiveScope(PropertyCollection properties) : base(properties)
    {
    }
}
