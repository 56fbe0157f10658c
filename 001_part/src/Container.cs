#region NAMESPACES

using System.Windows.Forms;

using FormsAndControls;

#endregion

public sealed class Container
{
    public Container() { }
}
