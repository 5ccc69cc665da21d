/*
 * Base of every JSON node. Each member answers as a node that holds nothing: no children, an empty
 * value and empty renderings; JSONArray, JSONClass, JSONData and JSONLazyCreator override what they
 * hold. AsArray and AsObject give the node as that container, or null; the conversion to string
 * gives the bare value, where ToString renders JSON text.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SimpleJSON
{
	public class JSONNode
	{
		public virtual JSONNode this[int aIndex]
		{
			get { return null; }
			set { }
		}

		public virtual JSONNode this[string aKey]
		{
			get { return null; }
			set { }
		}

		public virtual string Value
		{
			get { return ""; }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual void Add(string aKey, JSONNode aItem)
		{
		}

		public virtual JSONNode Remove(int aIndex)
		{
			return null;
		}

		public virtual JSONNode Remove(JSONNode aNode)
		{
			return aNode;
		}

		public virtual IEnumerable<JSONNode> Children
		{
			get { yield break; }
		}

		public virtual JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public virtual JSONClass AsObject
		{
			get { return this as JSONClass; }
		}

		public override string ToString()
		{
			return "";
		}

		public virtual string ToString(string aPrefix)
		{
			return ToString();
		}

		public virtual string ToJSON(int prefix)
		{
			return ToString();
		}

		public virtual void Serialize(BinaryWriter aWriter)
		{
		}

		public static implicit operator string(JSONNode aNode)
		{
			return ReferenceEquals(aNode, null) ? null : aNode.Value;
		}

		/// <summary>
		/// The text as a JSON string: quoted, with quotes, backslashes and control characters
		/// escaped.
		/// </summary>
		internal static string Quote(string aText)
		{
			StringBuilder result = new StringBuilder("\"");
			foreach (char c in aText)
			{
				switch (c)
				{
					case '"': result.Append("\\\""); break;
					case '\\': result.Append("\\\\"); break;
					case '\b': result.Append("\\b"); break;
					case '\f': result.Append("\\f"); break;
					case '\n': result.Append("\\n"); break;
					case '\r': result.Append("\\r"); break;
					case '\t': result.Append("\\t"); break;
					default:
						if (c < ' ')
							result.Append("\\u").Append(((int)c).ToString("x4"));
						else
							result.Append(c);
						break;
				}
			}
			return result.Append('"').ToString();
		}
	}
}
