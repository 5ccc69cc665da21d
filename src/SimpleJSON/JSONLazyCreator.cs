/*
 * What a missing entry reads as: it holds nothing, so its value and renderings are empty. Read as
 * an array, it makes an empty JSONArray and adds it to its parent under the missing key.
 */
namespace SimpleJSON
{
	public class JSONLazyCreator : JSONNode
	{
		private JSONNode m_Node;
		private string m_Key;

		public JSONLazyCreator(JSONNode aNode)
		{
			m_Node = aNode;
		}

		public JSONLazyCreator(JSONNode aNode, string aKey)
		{
			m_Node = aNode;
			m_Key = aKey;
		}

		public override JSONArray AsArray
		{
			get
			{
				JSONArray array = new JSONArray();
				m_Node.Add(m_Key, array);
				return array;
			}
		}
	}
}
