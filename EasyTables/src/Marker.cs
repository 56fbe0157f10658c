/*
 * An empty sealed class with only a parameterless constructor.
 */
#region NAMESPACES


#endregion

public sealed class Marker
{
    public Marker() { }
}
