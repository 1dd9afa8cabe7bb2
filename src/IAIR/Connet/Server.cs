using System.Data;
using System.Data.SqlClient;

namespace Connet
{
	/// <summary>
	/// The database server that the application works with; IAIR.Utility.Load sets CurServer at
	/// application start. Database is the shared connection, closed after each query.
	/// </summary>
	public class Server
	{
		private static Server _curServer;
		private SqlConnection _database;

		public Server(string connectionString)
		{
			_database = new SqlConnection(connectionString);
		}

		public static Server CurServer
		{
			get
			{
				return _curServer;
			}
			set
			{
				_curServer = value;
			}
		}

		public SqlConnection Database
		{
			get
			{
				return _database;
			}
		}

		/// <summary>
		/// Runs a query on the shared connection, which Fill opens and closes again.
		/// </summary>
		internal DataTable Select(SqlCommand command)
		{
			command.Connection = _database;
			DataTable dt = new DataTable();
			new SqlDataAdapter(command).Fill(dt);
			return dt;
		}
	}
}
