namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

/// <summary>
/// Name der Funktion im Plugin
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal class PluginFunctionalityNameAttribute : Attribute
{
    /// <summary>
    /// Function name as given in the plugin. It is set once through the constructor.
    /// </summary>
    public string Name { get; }

    public PluginFunctionalityNameAttribute(string name)
    {
        Name = name;
    }
}
