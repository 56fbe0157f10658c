namespace Easy.Shapes 
{
	/// <summary>
	/// Summary description for Side.
	/// </summary>
	public enum Side {On,Above,Underneeth,Left,Right,Undefined};

}
