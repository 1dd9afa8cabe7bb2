// Stand-in for SQL Server, which cannot be had on these machines: a small TDS 7.4 server on
// 127.0.0.1 that accepts any login and hands each statement to an in-memory SQLite database,
// loaded at start from the script named on the command line, answering with the real rows.
// Usage: SqlServer <script.sql> [port]   (port 1433 by default)
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
	public class SqlServer
	{
		// SQL_Latin1_General_CP1_CI_AS: the default collation that the client's string parameters take.
		private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		private static SqliteConnection db;

		public static void Main(string[] args)
		{
			int port = args.Length > 1 ? int.Parse(args[1]) : 1433;
			db = new SqliteConnection("Data Source=:memory:");
			db.Open();
			SqliteCommand load = db.CreateCommand();
			load.CommandText = File.ReadAllText(args[0]);
			load.ExecuteNonQuery();

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(delegate () { Serve(client); }).Start();
			}
		}

		private static void Serve(TcpClient client)
		{
			int packetSize = 4096;
			try
			{
				using (NetworkStream stream = client.GetStream())
				{
					byte type;
					byte[] message;
					while ((message = ReadMessage(stream, out type)) != null)
					{
						byte[] answer;
						if (type == 0x12)
							answer = Prelogin();
						else if (type == 0x10)
							answer = Login(message, ref packetSize);
						else if (type == 0x01)
							answer = Batch(message);
						else if (type == 0x03)
							answer = Rpc(message);
						else
							answer = Done(0xFD, 0x20, 0);	//attention and the rest: acknowledged
						Send(stream, answer, packetSize);
					}
				}
			}
			catch (IOException)
			{
			}
			client.Close();
		}

		/// <summary>
		/// Reads the packets of one message up to the one marked end of message; null at the end
		/// of the stream.
		/// </summary>
		private static byte[] ReadMessage(Stream stream, out byte type)
		{
			MemoryStream message = new MemoryStream();
			byte[] header = new byte[8];
			type = 0;
			do
			{
				if (!ReadFully(stream, header, 8))
					return null;
				type = header[0];
				byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
				if (!ReadFully(stream, body, body.Length))
					return null;
				message.Write(body, 0, body.Length);
			} while ((header[1] & 0x01) == 0);
			return message.ToArray();
		}

		private static bool ReadFully(Stream stream, byte[] buffer, int count)
		{
			int done = 0;
			while (done < count)
			{
				int n = stream.Read(buffer, done, count - done);
				if (n <= 0)
					return false;
				done += n;
			}
			return true;
		}

		/// <summary>
		/// Sends a tabular result in packets of the negotiated size.
		/// </summary>
		private static void Send(Stream stream, byte[] data, int packetSize)
		{
			int offset = 0;
			byte packetId = 1;
			do
			{
				int length = Math.Min(packetSize - 8, data.Length - offset);
				bool last = offset + length == data.Length;
				byte[] packet = new byte[length + 8];
				packet[0] = 0x04;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)((length + 8) >> 8);
				packet[3] = (byte)(length + 8);
				packet[6] = packetId++;
				Array.Copy(data, offset, packet, 8, length);
				stream.Write(packet, 0, packet.Length);
				offset += length;
			} while (offset < data.Length);
		}

		private static byte[] Prelogin()
		{
			// Options: version, encryption NOT_SUP, instance, thread id, MARS off; then their data.
			byte[] options = { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF };
			MemoryStream m = new MemoryStream();
			m.Write(options, 0, options.Length);
			m.Write(new byte[] { 14, 0, 0x07, 0xD0, 0, 0, 0x02, 0, 0, 0, 0, 0, 0 }, 0, 13);
			return m.ToArray();
		}

		private static byte[] Login(byte[] login, ref int packetSize)
		{
			packetSize = BitConverter.ToInt32(login, 8);
			string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
			MemoryStream m = new MemoryStream();
			EnvChange(m, 1, BVarChar(database));
			EnvChange(m, 7, BVarByte(Collation));
			EnvChange(m, 4, BVarChar(packetSize.ToString()));
			MemoryStream ack = new MemoryStream();
			ack.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04 }, 0, 5);
			byte[] name = BVarChar("SQL Server stand-in");
			ack.Write(name, 0, name.Length);
			ack.Write(new byte[] { 14, 0, 0, 0 }, 0, 4);
			Token(m, 0xAD, ack.ToArray());
			byte[] done = Done(0xFD, 0, 0);
			m.Write(done, 0, done.Length);
			return m.ToArray();
		}

		/// <summary>
		/// The length of ALL_HEADERS at the start of a batch or RPC.
		/// </summary>
		private static int Headers(byte[] message)
		{
			return BitConverter.ToInt32(message, 0);
		}

		private static byte[] Batch(byte[] message)
		{
			int headers = Headers(message);
			return Execute(Encoding.Unicode.GetString(message, headers, message.Length - headers), new ArrayList(), false);
		}

		/// <summary>
		/// Runs an RPC: sp_executesql (procedure id 10) with the statement, the parameter
		/// declarations and the parameters' values.
		/// </summary>
		private static byte[] Rpc(byte[] message)
		{
			int p = Headers(message);
			ushort nameLength = BitConverter.ToUInt16(message, p);
			p += 2;
			if (nameLength == 0xFFFF)
			{
				if (BitConverter.ToUInt16(message, p) != 10)
					return Error("Only sp_executesql is served.", true);
				p += 2;
			}
			else
			{
				if (Encoding.Unicode.GetString(message, p, nameLength * 2).ToLower() != "sp_executesql")
					return Error("Only sp_executesql is served.", true);
				p += nameLength * 2;
			}
			p += 2;	//option flags
			ArrayList parameters = new ArrayList();
			while (p < message.Length)
			{
				string name = Encoding.Unicode.GetString(message, p + 1, message[p] * 2);
				p += 1 + message[p] * 2 + 1;	//name, status flags
				object value;
				try
				{
					value = ReadValue(message, ref p);
				}
				catch (NotSupportedException e)
				{
					return Error(e.Message, true);
				}
				parameters.Add(new DictionaryEntry(name, value));
			}
			string sql = (string)((DictionaryEntry)parameters[0]).Value;
			parameters.RemoveRange(0, Math.Min(2, parameters.Count));
			return Execute(sql, parameters, true);
		}

		/// <summary>
		/// Reads one parameter's TYPE_INFO and value: INTN, BITN, FLTN and NVARCHAR/VARCHAR.
		/// </summary>
		private static object ReadValue(byte[] m, ref int p)
		{
			byte type = m[p++];
			if (type == 0x26 || type == 0x68 || type == 0x6D)
			{
				p++;	//maximum length
				int length = m[p++];
				p += length;
				if (length == 0)
					return DBNull.Value;
				if (type == 0x6D)
					return length == 8 ? BitConverter.ToDouble(m, p - 8) : BitConverter.ToSingle(m, p - 4);
				long value = 0;
				for (int i = length - 1; i >= 0; i--)
					value = value << 8 | m[p - length + i];
				return length == 4 ? (int)value : length == 2 ? (short)value : value;
			}
			if (type != 0xE7 && type != 0xA7)
				throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not served.");
			Encoding encoding = type == 0xE7 ? Encoding.Unicode : Encoding.Latin1;
			ushort maxLength = BitConverter.ToUInt16(m, p);
			p += 2 + 5;	//maximum length, collation
			if (maxLength != 0xFFFF)
			{
				ushort length = BitConverter.ToUInt16(m, p);
				p += 2;
				if (length == 0xFFFF)
					return DBNull.Value;
				p += length;
				return encoding.GetString(m, p - length, length);
			}
			// PLP: total length, then chunks up to a zero-length one.
			ulong total = BitConverter.ToUInt64(m, p);
			p += 8;
			if (total == ulong.MaxValue)
				return DBNull.Value;
			MemoryStream text = new MemoryStream();
			int chunk;
			while ((chunk = BitConverter.ToInt32(m, p)) != 0)
			{
				text.Write(m, p + 4, chunk);
				p += 4 + chunk;
			}
			p += 4;
			return encoding.GetString(text.ToArray());
		}

		/// <summary>
		/// Runs the statements against SQLite and answers each result set with COLMETADATA (even
		/// when empty) and its rows; a failing statement gives an ERROR token.
		/// </summary>
		private static byte[] Execute(string sql, ArrayList parameters, bool rpc)
		{
			MemoryStream m = new MemoryStream();
			int affected;
			lock (db)
			{
				try
				{
					using (SqliteCommand command = db.CreateCommand())
					{
						command.CommandText = sql;
						foreach (DictionaryEntry parameter in parameters)
							command.Parameters.AddWithValue((string)parameter.Key, parameter.Value);
						using (SqliteDataReader reader = command.ExecuteReader())
						{
							do
							{
								if (reader.FieldCount > 0)
									WriteResult(m, reader, rpc);
							} while (reader.NextResult());
							affected = reader.RecordsAffected;
						}
					}
				}
				catch (SqliteException e)
				{
					byte[] error = Error(e.Message, rpc);
					m.Write(error, 0, error.Length);
					return m.ToArray();
				}
			}
			byte[] done;
			if (rpc)
			{
				MemoryStream end = new MemoryStream();
				if (affected >= 0)
				{
					done = Done(0xFF, 0x11, affected);
					end.Write(done, 0, done.Length);
				}
				end.Write(new byte[] { 0x79, 0, 0, 0, 0 }, 0, 5);
				done = Done(0xFE, 0, 0);
				end.Write(done, 0, done.Length);
				done = end.ToArray();
			}
			else
				done = Done(0xFD, (ushort)(affected < 0 ? 0 : 0x10), affected < 0 ? 0 : affected);
			m.Write(done, 0, done.Length);
			return m.ToArray();
		}

		/// <summary>
		/// One result set: the column kinds come from the declared type, or else (expressions, for
		/// which SQLite names the value's type, such as INTEGER) from the first value that is not
		/// null: 'i' int, 'l' bigint, 'f' float, 's' nvarchar(max).
		/// </summary>
		private static void WriteResult(MemoryStream m, SqliteDataReader reader, bool rpc)
		{
			ArrayList rows = new ArrayList();
			while (reader.Read())
			{
				object[] row = new object[reader.FieldCount];
				reader.GetValues(row);
				rows.Add(row);
			}
			char[] kinds = new char[reader.FieldCount];
			m.WriteByte(0x81);
			m.Write(BitConverter.GetBytes((ushort)kinds.Length), 0, 2);
			for (int i = 0; i < kinds.Length; i++)
			{
				kinds[i] = Kind(reader.GetDataTypeName(i).ToUpperInvariant(), rows, i);
				m.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00 }, 0, 6);	//user type, flags: nullable
				if (kinds[i] == 's')
				{
					m.Write(new byte[] { 0xE7, 0xFF, 0xFF }, 0, 3);
					m.Write(Collation, 0, Collation.Length);
				}
				else
					m.Write(new byte[] { (byte)(kinds[i] == 'f' ? 0x6D : 0x26), (byte)(kinds[i] == 'i' ? 4 : 8) }, 0, 2);
				byte[] name = BVarChar(reader.GetName(i));
				m.Write(name, 0, name.Length);
			}
			foreach (object[] row in rows)
			{
				m.WriteByte(0xD1);
				for (int i = 0; i < row.Length; i++)
					WriteValue(m, kinds[i], row[i]);
			}
			byte[] done = Done((byte)(rpc ? 0xFF : 0xFD), 0x11, rows.Count);
			m.Write(done, 0, done.Length);
		}

		private static char Kind(string declared, ArrayList rows, int column)
		{
			if (declared.Contains("INT") && declared != "INTEGER")
				return declared.Contains("BIG") ? 'l' : 'i';
			if (declared.Contains("REAL") || declared.Contains("FLOA") || declared.Contains("DOUB"))
				return 'f';
			if (declared.Contains("CHAR") || declared.Contains("TEXT") || declared.Contains("DATE"))
				return 's';
			foreach (object[] row in rows)
			{
				if (row[column] is long)
					return 'l';
				if (row[column] is double)
					return 'f';
				if (row[column] != DBNull.Value)
					return 's';
			}
			return declared == "INTEGER" ? 'l' : 's';
		}

		private static void WriteValue(MemoryStream m, char kind, object value)
		{
			if (kind == 's')
			{
				if (value == DBNull.Value)
				{
					m.Write(BitConverter.GetBytes(ulong.MaxValue), 0, 8);
					return;
				}
				byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value));
				m.Write(BitConverter.GetBytes((ulong)text.Length), 0, 8);
				if (text.Length > 0)
				{
					m.Write(BitConverter.GetBytes(text.Length), 0, 4);
					m.Write(text, 0, text.Length);
				}
				m.Write(new byte[4], 0, 4);
				return;
			}
			if (value == DBNull.Value)
			{
				m.WriteByte(0);
				return;
			}
			byte[] bytes = kind == 'f' ? BitConverter.GetBytes(Convert.ToDouble(value)) :
				kind == 'i' ? BitConverter.GetBytes(Convert.ToInt32(value)) : BitConverter.GetBytes(Convert.ToInt64(value));
			m.WriteByte((byte)bytes.Length);
			m.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF) with its status and row count.
		/// </summary>
		private static byte[] Done(byte token, ushort status, long count)
		{
			byte[] done = new byte[13];
			done[0] = token;
			BitConverter.GetBytes(status).CopyTo(done, 1);
			BitConverter.GetBytes(count).CopyTo(done, 5);
			return done;
		}

		/// <summary>
		/// An ERROR token of class 16, then the DONE that marks the error, so the client raises a
		/// SqlException.
		/// </summary>
		private static byte[] Error(string text, bool rpc)
		{
			MemoryStream e = new MemoryStream();
			e.Write(BitConverter.GetBytes(50000), 0, 4);
			e.Write(new byte[] { 1, 16 }, 0, 2);
			e.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
			byte[] message = Encoding.Unicode.GetBytes(text);
			e.Write(message, 0, message.Length);
			e.Write(new byte[] { 0, 0, 1, 0, 0, 0 }, 0, 6);	//server name, procedure name, line
			MemoryStream m = new MemoryStream();
			Token(m, 0xAA, e.ToArray());
			byte[] done = Done((byte)(rpc ? 0xFE : 0xFD), 0x02, 0);
			m.Write(done, 0, done.Length);
			return m.ToArray();
		}

		private static void EnvChange(MemoryStream m, byte type, byte[] newValue)
		{
			byte[] change = new byte[newValue.Length + 2];
			change[0] = type;
			newValue.CopyTo(change, 1);
			Token(m, 0xE3, change);	//the old value is empty
		}

		private static void Token(MemoryStream m, byte token, byte[] data)
		{
			m.WriteByte(token);
			m.Write(BitConverter.GetBytes((ushort)data.Length), 0, 2);
			m.Write(data, 0, data.Length);
		}

		private static byte[] BVarChar(string s)
		{
			byte[] text = Encoding.Unicode.GetBytes(s);
			byte[] b = new byte[text.Length + 1];
			b[0] = (byte)s.Length;
			text.CopyTo(b, 1);
			return b;
		}

		private static byte[] BVarByte(byte[] data)
		{
			byte[] b = new byte[data.Length + 1];
			b[0] = (byte)data.Length;
			data.CopyTo(b, 1);
			return b;
		}
	}
}
