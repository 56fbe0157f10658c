/*
 * Declares a class with only a parameterless constructor and no members.
 */
namespace Shapes
{
	public class EmptyShape
	{
		public EmptyShape()
		{
		}
	}
}
