/*
 * Defines an abstract scope, built on ThreadContext, that carries an app, a mode and a list of
 * parts to assemble. A derived class supplies Handle, Store, Inflate and InflateDependencies. A
 * new scope can be seeded from an earlier one. In Inflate mode it copies the earlier scope's
 * parts. In InflateDependencies mode it takes the earlier scope's dependency parts as its own
 * parts, so a chain of scopes can move dependent parts forward one step at a time.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.threading;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Web;

using System.Xml.XPath;

namespace alnevan.galnelio.app.parts;

public abstract class PartBuilderScope : ThreadContext<PartBuilderScope>
{
    /// <summary>
    /// Sets only App and Mode and leaves both lists null, so HasParts and HasDependentParts report
    /// false until the lists are filled.
    /// </summary>
    public PartBuilderScope(App app, PartBuilderScopeMode mode)
        : base(true)
    {
        App = app;
        Mode = mode;
    }

    public abstract PartToAssemble Handle(PartToAssemble part);
    
    public App App { get; protected set; }

    public PartBuilderScopeMode Mode { get; protected set; }

    public List<PartToAssemble> PartsToAssemble
    {
        get { return _partsToAssemble; }
    }

    public bool HasParts
    {
        get 
        {
            // A null list and an empty list both count as having no parts.
            return _partsToAssemble?.Any() ?? false;
        }
    }

    public bool HasDependentParts
    {
        get 
        {
            return _dependencyPartsToAssemble?.Any() ?? false;
        }
    }  
    
    #region Construction

    /// <summary>
    /// The list is copied into a new List, so adding or removing parts in one scope does not change
    /// the other scope's list. A null input scope, or a mode other than the two handled, leaves the
    /// list null.
    /// </summary>
    public PartBuilderScope(App app, PartBuilderScopeMode mode, PartBuilderScope inputScope) : this(app, mode)
    {
        if (inputScope != null)
        {
            switch (mode)
            {
                case PartBuilderScopeMode.Inflate:
                    if (inputScope.PartsToAssemble != null)
                    {
                        _partsToAssemble = new List<PartToAssemble>(inputScope.PartsToAssemble);
                    }

                    break;
                
                case PartBuilderScopeMode.InflateDependencies:
                    if (inputScope._dependencyPartsToAssemble != null)
                    {
                        // The input scope's dependency parts become this scope's main parts; this
                        // scope's own dependency list stays null.
                        _partsToAssemble = new List<PartToAssemble>(inputScope._dependencyPartsToAssemble);
                    }

                    break;
            }
        }
    }

    #endregion

    protected abstract void Store(PartToAssemble part);

    protected abstract void Inflate(PartToAssemble partToAssemble);

    protected abstract void InflateDependencies(PartToAssemble partToAssemble);

    protected List<PartToAssemble> _partsToAssemble;

    /// <summary>
    /// Nothing here assigns this list; it must be filled for HasDependentParts, or an
    /// InflateDependencies successor, to see any parts.
    /// </summary>
    protected List<PartToAssemble> _dependencyPartsToAssemble; 
}
