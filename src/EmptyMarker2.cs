/*
 * An empty internal class with only a parameterless constructor.
 */
namespace App
{
	internal sealed class EmptyMarker2
	{
		public EmptyMarker2()
		{
		}
	}
}
