using Connet;

namespace IAIR.Utility
{
	/// <summary>
	/// Run once at application start: connects to the database and loads the user's knowledge
	/// trees.
	/// </summary>
	public class Load
	{
		public Load(string userName, string connectionString)
		{
			Server.CurServer = new Server(connectionString);
			PublicModel.LoadTrees(userName);
		}
	}
}
