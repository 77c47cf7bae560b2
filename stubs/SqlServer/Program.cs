// Stand-in for Microsoft SQL Server, which no registry here serves: a small server that speaks plain TDS 7.4
// (no TLS) on 127.0.0.1 only, so that SqlUtil's SQL Server jobs run through System.Data.SqlClient.
// It holds master, model, msdb and tempdb, and each user database as a file DATA_FOLDER/NAME.mdf; user sa
// logs in with the password given at start. It answers sp_helpdb, sp_help, create database and drop database,
// and gives other batches SQL Server's error for a statement it does not run.
// Start: mono SqlServerStandIn.exe PORT SA_PASSWORD DATA_FOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace AlneNo.SmartBatch.SqlServerStandIn {
	internal class Program {
		private static readonly string[] systemDatabases = { "master", "model", "msdb", "tempdb" };
		private static readonly string[] keywords = { "select", "insert", "update", "delete", "create", "drop", "alter", "exec", "execute", "use", "set", "declare", "begin", "if", "with", "truncate", "grant" };
		private static string saPassword;
		private static string dataFolder;
		private static int nextSpid = 51;

		static void Main(string[] args) {
			saPassword = args[1];
			dataFolder = Path.GetFullPath(args[2]);
			Directory.CreateDirectory(dataFolder);
			TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			listener.Start();
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
			while (true) {
				TcpClient client = listener.AcceptTcpClient();
				int spid = Interlocked.Increment(ref nextSpid);
				new Thread(() => Serve(client, spid)) { IsBackground = true }.Start();
			}
		}

		/* One connection: PRELOGIN, LOGIN7, then SQL batches until the client goes */
		private static void Serve(TcpClient client, int spid) {
			using (client) {
				try {
					NetworkStream stream = client.GetStream();
					byte type;
					byte[] message;
					while ((message = ReadMessage(stream, out type)) != null) {
						TokenWriter reply = new TokenWriter();
						if (type == 0x12) {
							PreLogin(reply);
						}
						else if (type == 0x10) {
							Login(message, reply);
						}
						else if (type == 0x01) {
							Batch(Encoding.Unicode.GetString(message, BitConverter.ToInt32(message, 0), message.Length - BitConverter.ToInt32(message, 0)).Trim(), reply);
						}
						else if (type == 0x06) {
							reply.Done(0x20, 0);
						}
						else {
							return;
						}
						WriteMessage(stream, reply.ToArray(), spid);
					}
				}
				catch (IOException) {
				}
			}
		}

		/* A client message: the payloads of its packets up to the one marked end of message */
		private static byte[] ReadMessage(Stream stream, out byte type) {
			MemoryStream message = new MemoryStream();
			byte[] header = new byte[8];
			type = 0;
			do {
				if (ReadFully(stream, header) == false) {
					return null;
				}
				type = header[0];
				byte[] payload = new byte[((header[2] << 8) | header[3]) - 8];
				if (ReadFully(stream, payload) == false) {
					return null;
				}
				message.Write(payload, 0, payload.Length);
			}
			while ((header[1] & 0x01) == 0);
			return message.ToArray();
		}

		private static bool ReadFully(Stream stream, byte[] buffer) {
			for (int read = 0, n; read < buffer.Length; read += n) {
				if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) {
					return false;
				}
			}
			return true;
		}

		/* A tabular result, in packets of at most 4096 bytes */
		private static void WriteMessage(Stream stream, byte[] data, int spid) {
			int offset = 0;
			byte packetId = 1;
			do {
				int length = Math.Min(4088, data.Length - offset);
				byte[] packet = new byte[length + 8];
				packet[0] = 0x04;
				packet[1] = (byte)(offset + length == data.Length ? 0x01 : 0x00);
				packet[2] = (byte)((length + 8) >> 8);
				packet[3] = (byte)(length + 8);
				packet[4] = (byte)(spid >> 8);
				packet[5] = (byte)spid;
				packet[6] = packetId++;
				Buffer.BlockCopy(data, offset, packet, 8, length);
				stream.Write(packet, 0, packet.Length);
				offset += length;
			}
			while (offset < data.Length);
		}

		/* PRELOGIN answer: VERSION, and ENCRYPTION 2 (not supported) so the connection stays plain */
		private static void PreLogin(TokenWriter reply) {
			reply.Bytes(0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF);
			reply.Bytes(0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02);
		}

		/* LOGIN7: sa with the right password, into a database it holds */
		private static void Login(byte[] login, TokenWriter reply) {
			string user = LoginString(login, 40, false);
			string password = LoginString(login, 44, true);
			string database = LoginString(login, 68, false);
			if (database.Length == 0) {
				database = "master";
			}
			if (user.ToLower() != "sa" || password != saPassword) {
				reply.Error(18456, 14, "Login failed for user '" + user + "'.");
				reply.Done(0x02, 0);
			}
			else if (Databases().Contains(database, StringComparer.OrdinalIgnoreCase) == false) {
				reply.Error(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
				reply.Done(0x02, 0);
			}
			else {
				reply.EnvChange(1, database, "master");
				TokenWriter ack = new TokenWriter();
				ack.Bytes(0x01, 0x74, 0x00, 0x00, 0x04);
				ack.BVarChar("SQL Server stand-in");
				ack.Bytes(0x0F, 0x00, 0x07, 0xD0);
				reply.Token(0xAD, ack.ToArray());
				reply.Done(0x00, 0);
			}
		}

		/* A LOGIN7 string from its offset and length in characters; a password is unscrambled */
		private static string LoginString(byte[] login, int field, bool password) {
			int offset = BitConverter.ToUInt16(login, field);
			byte[] text = new byte[BitConverter.ToUInt16(login, field + 2) * 2];
			Buffer.BlockCopy(login, offset, text, 0, text.Length);
			if (password) {
				for (int i = 0; i < text.Length; i++) {
					int b = text[i] ^ 0xA5;
					text[i] = (byte)((b << 4) | (b >> 4));
				}
			}
			return Encoding.Unicode.GetString(text);
		}

		private static List<string> Databases() {
			List<string> databases = new List<string>(systemDatabases);
			databases.AddRange(Directory.GetFiles(dataFolder, "*.mdf").Select(file => Path.GetFileNameWithoutExtension(file)).OrderBy(name => name));
			return databases;
		}

		private static void Batch(string sql, TokenWriter reply) {
			Match match;
			if (Regex.IsMatch(sql, @"^sp_helpdb$", RegexOptions.IgnoreCase)) {
				List<string> databases = Databases();
				reply.Table(new[] { "name" }, databases.Select(name => new[] { name }));
				reply.Done(0x10, databases.Count);
			}
			else if (Regex.IsMatch(sql, @"^sp_help$", RegexOptions.IgnoreCase)) {
				reply.Table(new[] { "Name", "Owner", "Object_type" }, new string[0][]);
				reply.Done(0x10, 0);
			}
			else if ((match = Regex.Match(sql, @"^create\s+database\s+\[?(\w+)\]?$", RegexOptions.IgnoreCase)).Success) {
				string file = Path.Combine(dataFolder, match.Groups[1].Value + ".mdf");
				if (File.Exists(file) || systemDatabases.Contains(match.Groups[1].Value.ToLower())) {
					reply.Error(5170, 16, "Cannot create file '" + file + "' because it already exists. Change the file path or the file name, and retry the operation.");
					reply.Done(0x02, 0);
				}
				else {
					File.WriteAllText(file, "");
					reply.Done(0x00, 0);
				}
			}
			else if ((match = Regex.Match(sql, @"^drop\s+database\s+\[?(\w+)\]?$", RegexOptions.IgnoreCase)).Success) {
				string file = Path.Combine(dataFolder, match.Groups[1].Value + ".mdf");
				if (File.Exists(file)) {
					File.Delete(file);
					reply.Done(0x00, 0);
				}
				else {
					reply.Error(3701, 11, "Cannot drop the database '" + match.Groups[1].Value + "', because it does not exist or you do not have permission.");
					reply.Done(0x02, 0);
				}
			}
			else {
				string first = Regex.Match(sql, @"^[\w#@]*").Value;
				if (first.Length > 0 && keywords.Contains(first.ToLower()) == false) {
					reply.Error(2812, 16, "Could not find stored procedure '" + first + "'.");
				}
				else {
					string[] words = sql.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
					reply.Error(102, 15, "Incorrect syntax near '" + (words.Length > 0 ? words[words.Length - 1] : sql) + "'.");
				}
				reply.Done(0x02, 0);
			}
		}
	}

	/* Builds the tokens of a tabular result */
	internal class TokenWriter {
		private readonly MemoryStream data = new MemoryStream();

		public byte[] ToArray() {
			return data.ToArray();
		}

		public void Bytes(params byte[] bytes) {
			data.Write(bytes, 0, bytes.Length);
		}

		private void UShort(int value) {
			Bytes((byte)value, (byte)(value >> 8));
		}

		private void Int(int value) {
			Bytes(BitConverter.GetBytes(value));
		}

		public void BVarChar(string text) {
			Bytes((byte)text.Length);
			Bytes(Encoding.Unicode.GetBytes(text));
		}

		public void UsVarChar(string text) {
			UShort(text.Length);
			Bytes(Encoding.Unicode.GetBytes(text));
		}

		/* A token with a 2-byte length before its data */
		public void Token(byte token, byte[] body) {
			Bytes(token);
			UShort(body.Length);
			Bytes(body);
		}

		public void EnvChange(byte type, string newValue, string oldValue) {
			TokenWriter body = new TokenWriter();
			body.Bytes(type);
			body.BVarChar(newValue);
			body.BVarChar(oldValue);
			Token(0xE3, body.ToArray());
		}

		public void Error(int number, byte severity, string message) {
			TokenWriter body = new TokenWriter();
			body.Int(number);
			body.Bytes(1, severity);
			body.UsVarChar(message);
			body.BVarChar("SQLSTANDIN");
			body.BVarChar("");
			body.Int(1);
			Token(0xAA, body.ToArray());
		}

		/* COLMETADATA of NVARCHAR(128) columns, then a ROW token for each row */
		public void Table(string[] columns, IEnumerable<string[]> rows) {
			Bytes(0x81);
			UShort(columns.Length);
			foreach (string column in columns) {
				Int(0);
				UShort(0x0001);
				Bytes(0xE7);
				UShort(256);
				Bytes(0x09, 0x04, 0xD0, 0x00, 0x34);
				BVarChar(column);
			}
			foreach (string[] row in rows) {
				Bytes(0xD1);
				foreach (string value in row) {
					UShort(value.Length * 2);
					Bytes(Encoding.Unicode.GetBytes(value));
				}
			}
		}

		/* DONE: status (0x02 error, 0x10 count valid, 0x20 attention), current command, row count */
		public void Done(int status, long rowCount) {
			Bytes(0xFD);
			UShort(status);
			UShort(0xC1);
			Bytes(BitConverter.GetBytes(rowCount));
		}
	}
}
