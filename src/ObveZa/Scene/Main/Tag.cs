/*
 * Enum of tags; FallingObject is its only member, with value zero.
 */
namespace ObveZa.Scene.Main
{
	public enum Tag
	{
		FallingObject = 0,
	}
}
