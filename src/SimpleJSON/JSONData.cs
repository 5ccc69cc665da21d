/*
 * A leaf value. A string renders quoted and escaped; a literal (a number, true, false or null) is
 * kept as its text and renders bare. Value gives the text itself either way.
 */
using System.IO;

namespace SimpleJSON
{
	public class JSONData : JSONNode
	{
		private string m_Data;
		private bool m_IsLiteral;

		public JSONData(string aData, bool aIsLiteral = false)
		{
			m_Data = aData;
			m_IsLiteral = aIsLiteral;
		}

		public override string Value
		{
			get { return m_Data; }
		}

		public override string ToString()
		{
			return m_IsLiteral ? m_Data : Quote(m_Data);
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			// The tag byte tells a literal from a string, then the text follows.
			aWriter.Write((byte)(m_IsLiteral ? JSONBinaryTag.Literal : JSONBinaryTag.Value));
			aWriter.Write(m_Data);
		}
	}
}
