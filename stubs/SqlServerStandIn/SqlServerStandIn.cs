// Stands in for Microsoft SQL Server, which the installer custom actions (velroTor, DashBoardCuctomAction) talk to through
// System.Data.SqlClient. It speaks the TDS 7.4 that Mono's SqlClient sends (PRELOGIN, LOGIN7, SQL batches,
// RPC sp_executesql), on 127.0.0.1 only, with no TLS, and keeps real state in memory: databases with their
// file names, logins, users, role members and tables. It answers with SQL Server's error numbers
// (15401 unknown Windows group, 15024 user already in the database, 4060 no such database, 18456 bad login,
// 2714 object already there, 1801 database already there ...). Every batch, RPC and change of state is
// written to stdout.
//
//   mono SqlServerStandIn.exe PORT [--sa PASSWORD] [--group DOMAIN\name]... [--database NAME]...
//
// PORT 0 takes a free port; the first line printed is "listening 127.0.0.1:PORT".
// --sa      the password of the one SQL login, sa (default: empty)
// --group   a Windows group that sp_grantlogin can resolve (any other name gives 15401)
// --database a database that is there from the start (besides master, tempdb, model, msdb)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
	class Db
	{
		public string Name, DataFile, LogFile;
		public HashSet<string> Tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		public Dictionary<string, string> Users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);	// user -> login
		public Dictionary<string, HashSet<string>> Roles = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
	}

	class Err
	{
		public int Number; public byte Class; public string Text;
		public Err(int number, byte cls, string text) { Number = number; Class = cls; Text = text; }
	}

	static class Server
	{
		public static readonly object Lock = new object();
		public static Dictionary<string, Db> Dbs = new Dictionary<string, Db>(StringComparer.OrdinalIgnoreCase);
		public static HashSet<string> Logins = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "sa" };
		public static HashSet<string> WindowsGroups = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		public static string SaPassword = "";

		public static void Log(string s)
		{
			lock (Lock)
				Console.WriteLine(s);
		}

		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: SqlServerStandIn PORT [--sa PASSWORD] [--group DOMAIN\\name]... [--database NAME]...");
				return 2;
			}
			foreach (var n in new[] { "master", "tempdb", "model", "msdb" })
				Dbs[n] = new Db { Name = n };
			for (int i = 1; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--sa") SaPassword = args[i + 1];
				else if (args[i] == "--group") WindowsGroups.Add(args[i + 1]);
				else if (args[i] == "--database") Dbs[args[i + 1]] = new Db { Name = args[i + 1] };
			}
			var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			listener.Start();
			Log("listening 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			while (true)
			{
				var client = listener.AcceptTcpClient();
				new Thread(() =>
				{
					try { new Connection(client.GetStream()).Run(); }
					catch (EndOfStreamException) { }
					catch (Exception e) { Log("connection ended: " + e.GetType().Name + " " + e.Message); }
					finally { client.Close(); }
				}) { IsBackground = true }.Start();
			}
		}
	}

	class Connection
	{
		Stream s;
		string db = "master";

		public Connection(Stream s) { this.s = s; }

		public void Run()
		{
			while (true)
			{
				byte[] p;
				byte type = Read(out p);
				var w = new TokenWriter();
				switch (type)
				{
					case 0x12: Send(Prelogin()); continue;
					case 0x10: Login(p, w); break;
					case 0x01: Batch(p, w); break;
					case 0x03: Rpc(p, w); break;
					case 0x06: w.Done(0xFD, 0x20, 0); break;	// attention: acknowledge
					default: Server.Log("unhandled packet type 0x" + type.ToString("x2")); w.Done(0xFD, 0x02, 0); break;
				}
				Send(w.ToArray());
			}
		}

		// A message is one or more packets; the last has status bit 0x01 (end of message).
		byte Read(out byte[] payload)
		{
			var ms = new MemoryStream();
			byte type, status;
			do
			{
				var h = ReadN(8);
				type = h[0];
				status = h[1];
				int len = (h[2] << 8) | h[3];
				ms.Write(ReadN(len - 8), 0, len - 8);
			} while ((status & 1) == 0);
			payload = ms.ToArray();
			return type;
		}

		byte[] ReadN(int n)
		{
			var b = new byte[n];
			for (int o = 0, r; o < n; o += r)
				if ((r = s.Read(b, o, n - o)) <= 0) throw new EndOfStreamException();
			return b;
		}

		// Replies go out as tabular-result packets (type 0x04) of at most 4096 bytes.
		void Send(byte[] data)
		{
			int off = 0;
			byte id = 1;
			do
			{
				int n = Math.Min(4096 - 8, data.Length - off);
				bool last = off + n >= data.Length;
				s.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
				s.Write(data, off, n);
				off += n;
			} while (off < data.Length);
			s.Flush();
		}

		// VERSION 9.0.1399, ENCRYPTION = NOT_SUP (so the client sends LOGIN7 in clear), INSTOPT, THREADID, MARS off.
		static byte[] Prelogin()
		{
			var opts = new[] { new byte[] { 9, 0, 0x05, 0x77, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			var head = new MemoryStream();
			var data = new MemoryStream();
			for (int i = 0; i < opts.Length; i++)
			{
				int off = opts.Length * 5 + 1 + (int)data.Length;
				head.Write(new byte[] { (byte)i, (byte)(off >> 8), (byte)off, 0, (byte)opts[i].Length }, 0, 5);
				data.Write(opts[i], 0, opts[i].Length);
			}
			head.WriteByte(0xFF);
			data.WriteTo(head);
			return head.ToArray();
		}

		void Login(byte[] p, TokenWriter w)
		{
			// The offset/length table starts at byte 36: host, user, password, app, server, ext, library, language, database.
			Func<int, string> field = i => Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 36 + 4 * i), BitConverter.ToUInt16(p, 38 + 4 * i) * 2);
			string user = field(1), initDb = field(8);
			// The password is sent with each byte's nibbles swapped and XORed with 0xA5.
			string pw = Encoding.Unicode.GetString(Encoding.Unicode.GetBytes(field(2)).Select(b => (byte)((((b ^ 0xA5) << 4) & 0xF0) | ((b ^ 0xA5) >> 4))).ToArray());
			int sspi = BitConverter.ToUInt16(p, 80);
			Server.Log(string.Format("LOGIN7 user='{0}' database='{1}' sspi={2}", user, initDb, sspi));
			if (sspi > 0 || user != "sa" || pw != Server.SaPassword)
			{
				w.Error(new Err(18456, 14, "Login failed for user '" + user + "'."));
				w.Done(0xFD, 0x02, 0);
				return;
			}
			if (initDb != "")
			{
				bool there;
				lock (Server.Lock)
					there = Server.Dbs.ContainsKey(initDb);
				if (!there)
				{
					w.Error(new Err(4060, 11, "Cannot open database \"" + initDb + "\" requested by the login. The login failed."));
					w.Error(new Err(18456, 14, "Login failed for user '" + user + "'."));
					w.Done(0xFD, 0x02, 0);
					return;
				}
				db = initDb;
			}
			w.EnvChange(1, db, "master");
			w.EnvChangeCollation();
			w.EnvChange(2, "us_english", "");
			w.EnvChange(4, "4096", "4096");
			w.LoginAck();
			w.Done(0xFD, 0, 0);
		}

		void Batch(byte[] p, TokenWriter w)
		{
			int headers = BitConverter.ToInt32(p, 0);
			string sql = Encoding.Unicode.GetString(p, headers, p.Length - headers);
			Server.Log("BATCH[" + db + "] " + Show(sql));
			Match m = Regex.Match(sql, @"^\s*use\s+\[?([^\]\s;]+)\]?\s*;?\s*$", RegexOptions.IgnoreCase);
			if (m.Success)
			{
				bool there;
				lock (Server.Lock)
					there = Server.Dbs.ContainsKey(m.Groups[1].Value);
				if (!there)
				{
					w.Error(new Err(911, 16, "Database '" + m.Groups[1].Value + "' does not exist. Make sure that the name is entered correctly."));
					w.Done(0xFD, 0x02, 0);
					return;
				}
				w.EnvChange(1, m.Groups[1].Value, db);
				db = m.Groups[1].Value;
				w.Done(0xFD, 0, 0);
			}
			else if (Regex.IsMatch(sql, @"^\s*select\s+name\s+from\s+(master\.(dbo)?\.)?sysdatabases\s*$", RegexOptions.IgnoreCase))
			{
				List<string> names;
				lock (Server.Lock)
					names = Server.Dbs.Keys.ToList();
				w.ColumnNVarChar("name", 128);
				foreach (var n in names)
					w.RowNVarChar(n);
				w.Done(0xFD, 0x10, (ulong)names.Count);
			}
			else
			{
				var errs = Script(sql);
				foreach (var e in errs)
					w.Error(e);
				w.Done(0xFD, (ushort)(errs.Count > 0 ? 0x02 : 0), 0);
			}
		}

		// Carries out the CREATE DATABASE and CREATE TABLE statements of an install script,
		// "IF NOT EXISTS (...) CREATE TABLE" only when the table is not there; other statements are only logged.
		List<Err> Script(string sql)
		{
			var errs = new List<Err>();
			var files = Regex.Matches(sql, @"FILENAME\s*=\s*N?'([^']*)'", RegexOptions.IgnoreCase).Cast<Match>().Select(x => x.Groups[1].Value).ToList();
			lock (Server.Lock)
			{
				foreach (Match m in Regex.Matches(sql, @"(IF\s+NOT\s+EXISTS\s*\([^()]*\)\s*)?\bCREATE\s+(DATABASE|TABLE)\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase))
				{
					string name = m.Groups[3].Value;
					bool guarded = m.Groups[1].Success;
					if (m.Groups[2].Value.Equals("DATABASE", StringComparison.OrdinalIgnoreCase))
					{
						if (Server.Dbs.ContainsKey(name))
						{
							errs.Add(new Err(1801, 16, "Database '" + name + "' already exists. Choose a different database name."));
							continue;
						}
						Server.Dbs[name] = new Db { Name = name, DataFile = files.ElementAtOrDefault(0), LogFile = files.ElementAtOrDefault(1) };
						Server.Log("state: database " + name + " data=" + files.ElementAtOrDefault(0) + " log=" + files.ElementAtOrDefault(1));
					}
					else if (Server.Dbs[db].Tables.Add(name))
						Server.Log("state: " + db + " table " + name);
					else if (!guarded)
						errs.Add(new Err(2714, 16, "There is already an object named '" + name + "' in the database."));
				}
			}
			return errs;
		}

		// RPC: sp_executesql (by name or procedure id 10) with NVARCHAR parameters; its statement is a list of
		// "exec [DB..]procedure args" separated by ';', each run in turn, errors collected (as a real server goes on after them).
		void Rpc(byte[] p, TokenWriter w)
		{
			int o = BitConverter.ToInt32(p, 0);
			string proc;
			int nameLen = BitConverter.ToUInt16(p, o);
			o += 2;
			if (nameLen == 0xFFFF) { proc = "procid:" + BitConverter.ToUInt16(p, o); o += 2; }
			else { proc = Encoding.Unicode.GetString(p, o, nameLen * 2); o += nameLen * 2; }
			o += 2;	// option flags
			var pars = new List<KeyValuePair<string, string>>();
			while (o < p.Length && p[o] != 0xFF && p[o] != 0x80)
			{
				int n = p[o++];
				string name = Encoding.Unicode.GetString(p, o, n * 2);
				o += n * 2 + 1;	// name, status flags
				byte type = p[o++];
				if (type != 0xE7 && type != 0xEF) throw new NotSupportedException("parameter type 0x" + type.ToString("x2"));
				int max = BitConverter.ToUInt16(p, o);
				o += 2 + 5;	// max length, collation
				string val = null;
				if (max == 0xFFFF)
				{
					// NVARCHAR(MAX): total length, then chunks ending with a zero-length one
					ulong total = BitConverter.ToUInt64(p, o);
					o += 8;
					if (total != ulong.MaxValue)
					{
						var ms = new MemoryStream();
						for (int chunk; (chunk = BitConverter.ToInt32(p, o)) != 0; o += 4 + chunk)
							ms.Write(p, o + 4, chunk);
						o += 4;
						val = Encoding.Unicode.GetString(ms.ToArray());
					}
				}
				else
				{
					int len = BitConverter.ToUInt16(p, o);
					o += 2;
					if (len != 0xFFFF) { val = Encoding.Unicode.GetString(p, o, len); o += len; }
				}
				pars.Add(new KeyValuePair<string, string>(name, val));
			}
			Server.Log("RPC[" + db + "] " + proc + " " + string.Join(", ", pars.Select(kv => kv.Key + "=" + Show(kv.Value))));
			var errs = new List<Err>();
			if ((proc == "procid:10" || proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) && pars.Count > 0)
			{
				var values = pars.Skip(2).ToDictionary(kv => kv.Key, kv => kv.Value, StringComparer.OrdinalIgnoreCase);
				foreach (var stmt in pars[0].Value.Split(';'))
					errs.AddRange(Exec(stmt.Trim(), values));
			}
			else
				errs.Add(new Err(2812, 16, "Could not find stored procedure '" + proc + "'."));
			foreach (var e in errs)
				w.Error(e);
			w.ReturnStatus(errs.Count > 0 ? 1 : 0);
			w.Done(0xFE, (ushort)(errs.Count > 0 ? 0x02 : 0), 0);
		}

		// exec sp_grantlogin @x | exec DB..sp_grantdbaccess @x, @y | exec DB..sp_addrolemember N'role', @x
		List<Err> Exec(string stmt, Dictionary<string, string> values)
		{
			var errs = new List<Err>();
			if (stmt == "") return errs;
			var m = Regex.Match(stmt, @"^exec\s+(?:(\w+)\.\.)?(\w+)\s*(.*)$", RegexOptions.IgnoreCase);
			if (!m.Success)
			{
				errs.Add(new Err(102, 15, "Incorrect syntax near '" + stmt + "'."));
				return errs;
			}
			string dbName = m.Groups[1].Value != "" ? m.Groups[1].Value : db;
			var a = m.Groups[3].Value.Split(',').Select(x => x.Trim()).Where(x => x != "")
				.Select(x => x.StartsWith("@") ? values[x] : Regex.Replace(x, "^N?'(.*)'$", "$1")).ToList();
			lock (Server.Lock)
			{
				Db d;
				if (!Server.Dbs.TryGetValue(dbName, out d))
				{
					errs.Add(new Err(911, 16, "Database '" + dbName + "' does not exist."));
					return errs;
				}
				switch (m.Groups[2].Value.ToLowerInvariant())
				{
					case "sp_grantlogin":
						if (!Server.WindowsGroups.Contains(a[0]))
							errs.Add(new Err(15401, 16, "Windows NT user or group '" + a[0] + "' not found. Check the name again."));
						else if (Server.Logins.Add(a[0]))
							Server.Log("state: login " + a[0]);
						break;
					case "sp_grantdbaccess":
						string user = a.Count > 1 ? a[1] : a[0];
						if (!Server.Logins.Contains(a[0]))
							errs.Add(new Err(15007, 16, "'" + a[0] + "' is not a valid login or you do not have permission."));
						else if (d.Users.ContainsKey(user))
							errs.Add(new Err(15024, 16, "The group '" + user + "' already exists in the current database."));
						else
						{
							d.Users[user] = a[0];
							Server.Log("state: " + dbName + " user " + user + " (login " + a[0] + ")");
						}
						break;
					case "sp_addrolemember":
						var member = d.Users.Where(u => u.Key.Equals(a[1], StringComparison.OrdinalIgnoreCase) || u.Value.Equals(a[1], StringComparison.OrdinalIgnoreCase)).Select(u => u.Key).FirstOrDefault();
						if (member == null)
							errs.Add(new Err(15410, 11, "User or role '" + a[1] + "' does not exist in this database."));
						else
						{
							if (!d.Roles.ContainsKey(a[0])) d.Roles[a[0]] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
							if (d.Roles[a[0]].Add(member)) Server.Log("state: " + dbName + " role " + a[0] + " member " + member);
						}
						break;
					default:
						errs.Add(new Err(2812, 16, "Could not find stored procedure '" + m.Groups[2].Value + "'."));
						break;
				}
			}
			return errs;
		}

		static string Show(string s)
		{
			if (s == null) return "NULL";
			s = s.Replace("\r", "\\r").Replace("\n", "\\n");
			return s.Length > 300 ? s.Substring(0, 300) + "..." : s;
		}
	}

	// Writes the tokens of a tabular result.
	class TokenWriter
	{
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };	// lcid 1033, case- and accent-insensitive, sort id 52
		MemoryStream m = new MemoryStream();
		BinaryWriter w;

		public TokenWriter() { w = new BinaryWriter(m); }
		public byte[] ToArray() { w.Flush(); return m.ToArray(); }

		void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
		void UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

		public void EnvChange(byte type, string newValue, string oldValue)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(3 + (newValue.Length + oldValue.Length) * 2));
			w.Write(type);
			BVarChar(newValue);
			BVarChar(oldValue);
		}

		public void EnvChangeCollation()
		{
			w.Write((byte)0xE3);
			w.Write((ushort)8);
			w.Write((byte)7);
			w.Write((byte)5);
			w.Write(Collation);
			w.Write((byte)0);
		}

		public void LoginAck()
		{
			string prog = "Microsoft SQL Server";
			w.Write((byte)0xAD);
			w.Write((ushort)(10 + prog.Length * 2));
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0, 0, 4 });	// TDS 7.4
			BVarChar(prog);
			w.Write(new byte[] { 9, 0, 0x05, 0x77 });
		}

		public void Error(Err e)
		{
			Server.Log("  -> error " + e.Number + " (class " + e.Class + "): " + e.Text);
			string srv = "standin";
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + e.Text.Length * 2 + 1 + srv.Length * 2 + 1 + 4));
			w.Write(e.Number);
			w.Write((byte)1);
			w.Write(e.Class);
			UsVarChar(e.Text);
			BVarChar(srv);
			BVarChar("");
			w.Write(1);	// line
		}

		public void ReturnStatus(int v) { w.Write((byte)0x79); w.Write(v); }

		public void Done(byte token, ushort status, ulong count)
		{
			w.Write(token);
			w.Write(status);
			w.Write((ushort)0xC1);
			w.Write(count);
		}

		public void ColumnNVarChar(string name, int chars)
		{
			w.Write((byte)0x81);
			w.Write((ushort)1);
			w.Write(0u);	// user type
			w.Write((ushort)0x0001);	// nullable
			w.Write((byte)0xE7);
			w.Write((ushort)(chars * 2));
			w.Write(Collation);
			BVarChar(name);
		}

		public void RowNVarChar(string v)
		{
			w.Write((byte)0xD1);
			w.Write((ushort)(v.Length * 2));
			w.Write(Encoding.Unicode.GetBytes(v));
		}
	}
}
