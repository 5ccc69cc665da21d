/*
 * SimpleJSON: parsing, reading values back, JSONArray's indexers, Add and Remove, and the text and
 * binary renderings.
 */
using System;
using System.IO;
using SimpleJSON;
using Xunit;

public class JsonTests
{
	[Fact]
	public void ParsedValuesReadBack()
	{
		JSONClass root = JSON.Parse("{ \"name\": \"a \\\"b\\\"\\n\\u0041\", \"ids\": [1, -2.5e3, true, null, {}], \"deep\": {\"x\": []} }").AsObject;
		Assert.Equal("a \"b\"\nA", (string)root["name"]);
		JSONArray ids = root["ids"].AsArray;
		Assert.Equal(5, ids.Count);
		// The number is expected back as its exact source text "-2.5e3", not as a reformatted
		// double.
		Assert.Equal("-2.5e3", (string)ids[1]);
		// A JSON null inside an array is expected to read as the text "null" through Value, not as
		// a C# null.
		Assert.Equal("null", ids[3].Value);
		// Items are joined by ", " inside "[ " and " ]", and an empty object renders as "{" and
		// "}" with two spaces between them.
		Assert.Equal("[ 1, -2.5e3, true, null, {  } ]", ids.ToString());
		// ToString escapes the decoded text again, so the quotes and newline come back escaped
		// while the decoded A stays a plain letter.
		Assert.Equal("\"a \\\"b\\\"\\nA\"", root["name"].ToString());
		Assert.Equal(0, root["deep"].AsObject["x"].AsArray.Count);
		// Reading a string value as an array is expected to give null rather than throw.
		Assert.Null(root["name"].AsArray);
	}

	[Fact]
	public void NotJsonIsRefused()
	{
		// Each text breaks the grammar a different way: empty input, an unclosed object, a
		// trailing comma, a missing colon, an unclosed string, a bare word, and extra content
		// after a complete value.
		foreach (string text in new[] { "", "{", "[1,]", "{\"a\" 1}", "\"open", "nope", "[1] 2" })
			Assert.Throws<FormatException>(() => JSON.Parse(text));
	}

	[Fact]
	public void MissingEntryReadsAsEmptyAndBecomesAnArrayWhenReadAsOne()
	{
		JSONClass root = JSON.Parse("{}").AsObject;
		// A missing key reads as an empty string through both ToString and the string cast,
		// without throwing.
		Assert.Equal("", root["id"].ToString());
		Assert.Equal("", (string)root["id"]);

		// Adding to the missing entry read as an array is expected to store that new array under
		// "ids" in root, as the rendering shows.
		root["ids"].AsArray.Add(null, new JSONData("x"));
		Assert.Equal("{ \"ids\" : [ \"x\" ] }", root.ToString());
	}

	[Fact]
	public void ArrayIndexersAddAndRemove()
	{
		JSONArray array = JSON.Parse("[\"a\", \"b\"]").AsArray;
		// Index 2 is past the end of a two-item array, and "a" is a key used on an array; both
		// reads are expected to give a JSONLazyCreator rather than throw.
		Assert.IsType<JSONLazyCreator>(array[2]);
		Assert.IsType<JSONLazyCreator>(array["a"]);
		// Setting index 9 on a two-item array appends instead of filling a gap, so "c" lands at
		// position 2; the string keys given to the setter and to Add do not affect order, so "d"
		// and "e" are appended after it.
		array[9] = new JSONData("c");
		array[0] = new JSONData("A");
		array["key"] = new JSONData("d");
		array.Add("key", new JSONData("e"));
		Assert.Equal("[ \"A\", \"b\", \"c\", \"d\", \"e\" ]", array.ToString());

		// Removing index 1 returns the removed "b", while removing an index past the end returns
		// null.
		Assert.Equal("b", (string)array.Remove(1));
		Assert.Null(array.Remove(9));
		JSONNode first = array[0];
		Assert.Same(first, array.Remove(first));
		Assert.Equal("[ \"c\", \"d\", \"e\" ]", array.ToString());
	}

	[Fact]
	public void RenderingsAndBinaryFormHoldEveryChild()
	{
		JSONArray array = JSON.Parse("[1, {\"k\": \"v\"}, [true]]").AsArray;
		// With a prefix, each new line starts with the prefix plus three spaces for each level of
		// nesting, and each closing bracket gets the prefix at one level less.
		Assert.Equal("[ \n.   1, \n.   { \n.      \"k\" : \"v\"\n.   }, \n.   [ \n.      true\n.   ]\n.]", array.ToString("."));
		// ToJSON(0) indents by two spaces per level, and closing brackets line up with the
		// children: the object's "}" at depth 1 gets four spaces, like its "k".
		Assert.Equal("[ \n  1, \n  { \n    \"k\" : \"v\"\n    }, \n  [ \n    true\n    ]\n  ]", array.ToJSON(0));

		MemoryStream stream = new MemoryStream();
		array.Serialize(new BinaryWriter(stream));
		BinaryReader reader = new BinaryReader(new MemoryStream(stream.ToArray()));
		// The bytes are read back in order: a tag byte, then an Int32 child count for arrays and
		// objects, each object key as a string before its child, and each leaf as its text.
		Assert.Equal((byte)JSONBinaryTag.Array, reader.ReadByte());
		Assert.Equal(3, reader.ReadInt32());
		// The number 1 is tagged Literal while the quoted "v" is tagged Value, so the tag keeps
		// quoted strings apart from numbers and true.
		Assert.Equal((byte)JSONBinaryTag.Literal, reader.ReadByte());
		Assert.Equal("1", reader.ReadString());
		Assert.Equal((byte)JSONBinaryTag.Class, reader.ReadByte());
		Assert.Equal(1, reader.ReadInt32());
		Assert.Equal("k", reader.ReadString());
		Assert.Equal((byte)JSONBinaryTag.Value, reader.ReadByte());
		Assert.Equal("v", reader.ReadString());
		Assert.Equal((byte)JSONBinaryTag.Array, reader.ReadByte());
		Assert.Equal(1, reader.ReadInt32());
		Assert.Equal((byte)JSONBinaryTag.Literal, reader.ReadByte());
		Assert.Equal("true", reader.ReadString());
		// Ending exactly at the stream's length shows nothing was written after the last child.
		Assert.Equal(stream.Length, reader.BaseStream.Position);
	}
}
