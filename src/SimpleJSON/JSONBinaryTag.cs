/*
 * The tag byte that opens each node in the binary form Serialize writes.
 */
namespace SimpleJSON
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,
		Literal = 4,
	}
}
