/*
 * Stores an ordered list of JSON nodes behind the JSONNode indexers. Out-of-range reads return a
 * JSONLazyCreator tied to this array, and out-of-range writes append. String keys are ignored:
 * reading by key gives a lazy creator and writing by key appends. The list feeds enumeration,
 * three text renderings that differ in spacing and indentation, and a binary form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SimpleJSON
{
    public class JSONArray : JSONNode, IEnumerable
    {
        private List<JSONNode> m_List = new List<JSONNode>();

        public JSONArray()
        {
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                // Reading outside the list never throws; arr[5] on a three-item array returns a
                // lazy creator tied to this array.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set
            {
                // Any out-of-range write, negative or too large, appends: setting arr[10] on a
                // three-item array adds a fourth item at index 3.
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add(value);
                else
                    m_List[aIndex] = value;
            }
        }

        /// <summary>
        /// Arrays have no keys, so the key is ignored in both directions, just as in Add below.
        /// </summary>
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this); }
            set { m_List.Add(value); }
        }

        public override int Count
        {
            get { return m_List.Count; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }
        
        /// <summary>
        /// Returns null for a bad index and the removed node otherwise.
        /// </summary>
        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            m_List.Remove(aNode);
            // Returns the passed node even when it was not in the list.
            return aNode;
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (JSONNode N in m_List)
                    yield return N;
            }
        }
        public IEnumerator GetEnumerator()
        {
            foreach (JSONNode N in m_List)
                yield return N;
        }

        public override string ToString()
        {
            string result = "[ ";
            foreach (JSONNode N in m_List)
            {
                // The opening text is two characters, so the separator is skipped before the first
                // item only.
                if (result.Length > 2)
                    result += ", ";
                result += N.ToString();
            }
            result += " ]";
            return result;
        }
        public override string ToString(string aPrefix)
        {
            string result = "[ ";
            foreach (JSONNode N in m_List)
            {
                // The threshold is 3, one more than the opening, so the first item gets no leading
                // comma.
                if (result.Length > 3)
                    result += ", ";
                result += "\n" + aPrefix + "   ";
                result += N.ToString(aPrefix + "   ");
            }
            result += "\n" + aPrefix + "]";
            return result;
        }
        public override string ToJSON(int prefix)
        {
            // Indent is two spaces per level plus one: prefix 0 gives 2 spaces, prefix 1 gives 4,
            // and children render one level deeper.
            string s = new string(' ', (prefix + 1) * 2);
            string result = "[ ";
            foreach (JSONNode N in m_List)
            {
                if (result.Length > 3)
                    result += ", ";
                result += "\n" + s;
                result += N.ToJSON(prefix + 1);
            }
            result += "\n" + s + "]";
            return result;
        }
        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            // Layout is the Array tag byte, the count as a 32-bit int, then each child in list
            // order; a reader must follow the same order.
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Serialize(aWriter);
            }
        }
    }
}
