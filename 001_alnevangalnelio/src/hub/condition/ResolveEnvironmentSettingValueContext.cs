/*
 * Process-wide singleton that forwards environment setting lookups to one static resolver
 * delegate. Init must run before Instance is read, since Instance throws ArgumentException while
 * no resolver is set, and Uninit clears the resolver again. ResolveEnvironmentSettingValue checks
 * the delegate again, so an instance reference kept from before Uninit returns false with a null
 * value instead of throwing.
 */
namespace alnevan.galnelio.hub.condition;

public class ResolveEnvironmentSettingValueContext
{
    private static readonly ResolveEnvironmentSettingValueContext _singletonInstance;
    private static ResolveEnvironmentSettingValue _resolveEnvironmentSettingValue;

    static ResolveEnvironmentSettingValueContext()
    {
        _singletonInstance = new ResolveEnvironmentSettingValueContext();
    }

    private ResolveEnvironmentSettingValueContext() { }

    public static ResolveEnvironmentSettingValueContext Instance
    {
        get
        {
            if (_resolveEnvironmentSettingValue == null)
                throw new System.ArgumentException("ResolveEnvironmentSettingValueContext has to be initialized before usage!");

            return _singletonInstance;
        }
    }

    public static void Init(ResolveEnvironmentSettingValue resolveEnvironmentSettingValue) => _resolveEnvironmentSettingValue = resolveEnvironmentSettingValue;
    public static void Uninit() => _resolveEnvironmentSettingValue = null;

    public bool ResolveEnvironmentSettingValue(string name, out string value)
    {
        if (_resolveEnvironmentSettingValue != null)
            return _resolveEnvironmentSettingValue(name, out value);

        value = null;
        return false;
    }
}
