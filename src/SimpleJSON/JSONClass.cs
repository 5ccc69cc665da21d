/*
 * A JSON object: nodes keyed by string, kept in the order they were added. Reading a missing key
 * gives a JSONLazyCreator tied to this object and that key. The three text renderings and the
 * binary form follow JSONArray's, with each child after its quoted key.
 */
using System.Collections.Generic;
using System.IO;

namespace SimpleJSON
{
	public class JSONClass : JSONNode
	{
		private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				if (m_Dict.TryGetValue(aKey, out node))
					return node;
				return new JSONLazyCreator(this, aKey);
			}
		}

		/// <summary>
		/// A key that is already there gets the new node in its place.
		/// </summary>
		public override void Add(string aKey, JSONNode aItem)
		{
			m_Dict[aKey] = aItem;
		}

		public override string ToString()
		{
			string result = "{ ";
			foreach (KeyValuePair<string, JSONNode> item in m_Dict)
			{
				if (result.Length > 2)
					result += ", ";
				result += Quote(item.Key) + " : " + item.Value.ToString();
			}
			result += " }";
			return result;
		}

		public override string ToString(string aPrefix)
		{
			string result = "{ ";
			foreach (KeyValuePair<string, JSONNode> item in m_Dict)
			{
				if (result.Length > 3)
					result += ", ";
				result += "\n" + aPrefix + "   ";
				result += Quote(item.Key) + " : " + item.Value.ToString(aPrefix + "   ");
			}
			result += "\n" + aPrefix + "}";
			return result;
		}

		public override string ToJSON(int prefix)
		{
			string s = new string(' ', (prefix + 1) * 2);
			string result = "{ ";
			foreach (KeyValuePair<string, JSONNode> item in m_Dict)
			{
				if (result.Length > 3)
					result += ", ";
				result += "\n" + s;
				result += Quote(item.Key) + " : " + item.Value.ToJSON(prefix + 1);
			}
			result += "\n" + s + "}";
			return result;
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			// The Class tag byte, the count as a 32-bit int, then each key and its child in order.
			aWriter.Write((byte)JSONBinaryTag.Class);
			aWriter.Write(m_Dict.Count);
			foreach (KeyValuePair<string, JSONNode> item in m_Dict)
			{
				aWriter.Write(item.Key);
				item.Value.Serialize(aWriter);
			}
		}
	}
}
