using IAIR.GenerelTree;

namespace Connet
{
	/// <summary>
	/// A node of a knowledge tree. Its serial has four characters a level ("0001", "00010003"),
	/// so the parent's serial is the serial less its last four characters.
	/// </summary>
	public class KnowNode
	{
		private string _name;
		private string _serial;
		private KnowTree _knowTree;
		private KnowNode _parent;

		public KnowNode(string name, string serial, KnowTree knowTree, KnowNode parent)
		{
			_name = name;
			_serial = serial;
			_knowTree = knowTree;
			_parent = parent;
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public string Serial
		{
			get
			{
				return _serial;
			}
		}

		public KnowTree KnowTree
		{
			get
			{
				return _knowTree;
			}
		}

		/// <summary>
		/// The node one level up, or null at the top level.
		/// </summary>
		public KnowNode Parent
		{
			get
			{
				return _parent;
			}
		}
	}
}
