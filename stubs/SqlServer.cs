// Stand-in for SQL Server, which can't be had here: takes TDS logins and SQL batches from
// System.Data.SqlClient on localhost:1433 and runs them on the SQLite file named by args[0].
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

class SqlServer
{
    static string db;

    static void Main(string[] args)
    {
        db = "Data Source=" + args[0];
        var listener = new TcpListener(System.Net.IPAddress.Loopback, 1433);
        listener.Start();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)).Start();
        }
    }

    // Answers each message of one connection until it fails or closes.
    static void Serve(TcpClient client)
    {
        var s = client.GetStream();
        var r = new BinaryReader(s);
        try
        {
            while (true)
            {
                var msg = new MemoryStream();
                byte[] h;
                do
                {
                    h = r.ReadBytes(8);
                    var body = r.ReadBytes((h[2] << 8 | h[3]) - 8);
                    msg.Write(body, 0, body.Length);
                } while ((h[1] & 1) == 0);
                var data = Answer(h[0], msg.ToArray());
                // packets of type 4, none longer than 8000 bytes
                for (int i = 0, n; i == 0 || i < data.Length; i += n)
                {
                    n = Math.Min(7992, data.Length - i);
                    s.Write(new byte[] { 4, (byte)(i + n == data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 }, 0, 8);
                    s.Write(data, i, n);
                }
            }
        }
        catch (Exception)
        {
            // A failing batch closes the connection with no reply, whereas SQL Server sends an
            // ERROR token and keeps the connection open.
            client.Close();
        }
    }

    static byte[] Answer(int type, byte[] msg)
    {
        if (type == 0x12)
        {
            // PRELOGIN: VERSION, and ENCRYPTION not supported
            return new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 };
        }
        var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        long rows = 0;
        // Any login gets LOGINACK without checking credentials in this stub, unlike SQL Server,
        // which rejects bad ones with an error.
        if (type == 0x10)
        {
            // LOGINACK: interface 1, TDS 7.4, program "SQL" version 16
            w.Write(new byte[] { 0xAD, 16, 0, 1, 0x74, 0, 0, 4, 3 });
            w.Write("SQL".ToCharArray());
            w.Write(16);
        }
        else
        {
            // SQL batch: ALL_HEADERS, whose length comes first, then the SQL text
            int skip = BitConverter.ToInt32(msg, 0);
            using (var conn = new SqliteConnection(db))
            {
                conn.Open();
                var r = new SqliteCommand(Encoding.Unicode.GetString(msg, skip, msg.Length - skip), conn).ExecuteReader();
                // COLMETADATA: nullable NVARCHAR or INTN columns
                w.Write((byte)0x81);
                w.Write((short)r.FieldCount);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    w.Write(0);
                    w.Write((short)1);
                    w.Write(r.GetFieldType(i) == typeof(string) ? new byte[] { 0xE7, 0x40, 0x1F, 9, 4, 0xD0, 0, 0x34 } : new byte[] { 0x26, 4 });
                    w.Write((byte)r.GetName(i).Length);
                    w.Write(r.GetName(i).ToCharArray());
                }
                for (; r.Read(); rows++)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        if (r.GetFieldType(i) == typeof(string))
                        {
                            w.Write((short)(r.GetString(i).Length * 2));
                            w.Write(r.GetString(i).ToCharArray());
                        }
                        else
                        {
                            w.Write((byte)4);
                            w.Write(r.GetInt32(i));
                        }
                    }
                }
            }
        }
        // DONE with its row count
        w.Write((byte)0xFD);
        w.Write(0x10);
        w.Write(rows);
        return ((MemoryStream)w.BaseStream).ToArray();
    }
}
