#region NAMESPACES


#endregion

public sealed class Registry
{
    public Registry() { }
}
