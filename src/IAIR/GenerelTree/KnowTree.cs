using System.Collections;

namespace IAIR.GenerelTree
{
	/// <summary>
	/// A knowledge tree: its name and its nodes by serial.
	/// </summary>
	public class KnowTree
	{
		private string _treeName;
		private Hashtable _nodes = new Hashtable();

		public KnowTree(string treeName)
		{
			_treeName = treeName;
		}

		public string TreeName
		{
			get
			{
				return _treeName;
			}
		}

		internal Hashtable Nodes
		{
			get
			{
				return _nodes;
			}
		}
	}
}
