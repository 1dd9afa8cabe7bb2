/*
 * Holds one tree name with a list of result nodes and two integer bounds, the largest and smallest
 * node level, all readable and all but the name writable.
 */
using System.Collections;
namespace WebSearch
{
	public class treeNameAndIndexList
	{
		private string _treeName ;//树名
		private int _knowNodeSerLength;//结点的深度
		private int _minLength;//树的第一层的结点深度
		private ArrayList _KnowNodeList;//结果集
		public treeNameAndIndexList(string treeName)
		{
			_treeName=treeName;
			_KnowNodeList=new ArrayList();			
			_knowNodeSerLength=0;
			_minLength=0;
		}
		public treeNameAndIndexList(string treeName,int length)
		{
			_treeName=treeName;
			_KnowNodeList=new ArrayList();			
			_knowNodeSerLength=length;
			_minLength=0;
		}
		/// <summary>
		/// The three-argument form sets both bounds at once, so one node's level can seed them.
		/// </summary>
		public treeNameAndIndexList(string treeName,int maxLength,int minLength)
		{
			_treeName=treeName;
			_KnowNodeList=new ArrayList();			
			_knowNodeSerLength=maxLength;
			_minLength=minLength;
		}

		public  int minLength
		{
			get
			{
				return _minLength;
			}
			set
			{
				_minLength=value;
			}
		}
		public string TreeName
		{
			get
			{
				return _treeName;
			}
		}

		public int KnowNodeSerialLength
		{
			get
			{
				return _knowNodeSerLength;
			}
			set
			{
				_knowNodeSerLength=value;
			}
		}
		/// <summary>
		/// Returns the stored list itself, so callers that add or remove items change it in place.
		/// </summary>
		public System.Collections.ArrayList KnowNodeList
		{
			get
			{
				return _KnowNodeList;
			}
			set
			{
				_KnowNodeList=value;
			}
		}
	}
}
