// Part of the SQL Server stand-in (see Program.cs): the part of TDS 7.4 that System.Data.SqlClient
// uses here. Prelogin answers that encryption is not supported, so nothing is encrypted; login7
// is accepted; RPC calls of stored procedures are carried out by Database and answered with typed
// result sets, row counts and ERROR tokens.
using System.Net.Sockets;
using System.Text;

class TdsSession
{
    const byte Reply = 0x04;
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly Database database;
    int packetSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public TdsSession(TcpClient client, Database database)
    {
        this.client = client;
        this.stream = client.GetStream();
        this.database = database;
    }

    public void Run()
    {
        try
        {
            byte[] data;
            int type;
            while ((type = Receive(out data)) >= 0)
            {
                switch (type)
                {
                    case 0x12: Send(Prelogin()); break;
                    case 0x10: Send(Login(data)); break;
                    case 0x03: Send(Rpc(data)); break;
                    case 0x06: Send(Done(0xFD, 0x20, 0, 0)); break;
                    default: Send(Error("The stand-in takes stored procedure calls only.", "", 0xFD)); break;
                }
            }
        }
        catch (IOException) { }
        finally { client.Close(); }
    }

    int Receive(out byte[] message)
    {
        var all = new MemoryStream();
        byte[] header = new byte[8];
        int type;
        do
        {
            if (!Fill(header)) { message = null; return -1; }
            type = header[0];
            byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!Fill(body)) { message = null; return -1; }
            all.Write(body, 0, body.Length);
        } while ((header[1] & 0x01) == 0);
        message = all.ToArray();
        return type;
    }

    bool Fill(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
        return true;
    }

    void Send(byte[] payload)
    {
        int id = 1;
        for (int at = 0; at < payload.Length || at == 0; id++)
        {
            int n = Math.Min(packetSize - 8, payload.Length - at);
            bool last = at + n >= payload.Length;
            byte[] packet = new byte[n + 8];
            packet[0] = Reply;
            packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[6] = (byte)id;
            Array.Copy(payload, at, packet, 8, n);
            stream.Write(packet, 0, packet.Length);
            at += n;
            if (last) break;
        }
    }

    static byte[] Prelogin()
    {
        // options VERSION, ENCRYPTION (2: not supported), INSTOPT, MARS, then their data
        return new byte[] { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
            15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 };
    }

    byte[] Login(byte[] login7)
    {
        // The login's user name, password and database are never read, so any of them is accepted;
        // SQL Server checks each.
        packetSize = BitConverter.ToInt32(login7, 8);
        if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
        var w = new BinaryWriter(new MemoryStream());
        EnvChange(w, 1, B("VelreBex"), B("master"));
        EnvChange(w, 7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });
        byte[] name = B("Microsoft SQL Server");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write(name);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        EnvChange(w, 4, B(packetSize.ToString()), B(packetSize.ToString()));
        w.Write(Done(0xFD, 0, 0, 0));
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] now, byte[] before)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + now.Length + before.Length));
        w.Write(type);
        w.Write(now);
        w.Write(before);
    }

    /// <summary>B_VARCHAR: a length in characters in one byte, then UTF-16.</summary>
    static byte[] B(string s)
    {
        return new byte[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
    }

    static byte[] Done(byte token, ushort status, ushort command, long count)
    {
        var w = new BinaryWriter(new MemoryStream());
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    static byte[] Error(string message, string procedure, byte doneToken)
    {
        var w = new BinaryWriter(new MemoryStream());
        byte[] server = B("VelreBex"), proc = B(procedure);
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + server.Length + proc.Length + 4));
        // Every error carries number 50000, state 1 and severity 16, so SqlException.Number is
        // 50000 whatever went wrong. SQL Server reports each error's own number.
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        w.Write(server);
        w.Write(proc);
        w.Write(1);
        w.Write(Done(doneToken, 0x02, 0, 0));
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    byte[] Rpc(byte[] data)
    {
        string name = "";
        try
        {
            var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
            r.BaseStream.Position = r.ReadUInt32();                 // ALL_HEADERS
            ushort length = r.ReadUInt16();
            // Calls by procedure id, which SQL Server accepts for system procedures such as
            // sp_executesql, are refused here.
            if (length == 0xFFFF) throw new SqlError("Procedure ids are not supported.");
            name = Encoding.Unicode.GetString(r.ReadBytes(length * 2));
            r.ReadUInt16();                                         // option flags
            var args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (r.BaseStream.Position < data.Length && data[r.BaseStream.Position] != 0x80 && data[r.BaseStream.Position] != 0xFF)
            {
                string parameter = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)).TrimStart('@');
                byte status = r.ReadByte();
                object value = ReadValue(r);
                if ((status & 0x02) == 0) args[parameter] = value;   // 0x02: default, the procedure's default applies
            }
            return Answer(database.Execute(name, args));
        }
        catch (SqlError e)
        {
            return Error(e.Message, name, 0xFE);
        }
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x30: return (int)r.ReadByte();
            case 0x32: return r.ReadByte() != 0;
            case 0x34: return (int)r.ReadInt16();
            case 0x38: return r.ReadInt32();
            case 0x7F: return r.ReadInt64();
            case 0x26:                                              // INTN
            case 0x68:                                              // BITN
            case 0x6D:                                              // FLTN
            case 0x6F:                                              // DATETIMN
                {
                    r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return null;
                    if (type == 0x68) return r.ReadByte() != 0;
                    if (type == 0x6D) return length == 4 ? r.ReadSingle() : r.ReadDouble();
                    if (type == 0x6F)
                        return length == 4 ? new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16())
                            : new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() / 0.3));
                    return length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? r.ReadInt32() : (object)r.ReadInt64();
                }
            case 0xE7:                                              // NVARCHAR
            case 0xEF:                                              // NCHAR
            case 0xA7:                                              // VARCHAR
            case 0xAF:                                              // CHAR
                {
                    // VARCHAR and CHAR are decoded as Latin-1 whatever the collation, whereas SQL
                    // Server uses the collation's code page.
                    Encoding encoding = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1;
                    ushort max = r.ReadUInt16();
                    r.ReadBytes(5);
                    if (max != 0xFFFF)
                    {
                        ushort length = r.ReadUInt16();
                        return length == 0xFFFF ? null : encoding.GetString(r.ReadBytes(length));
                    }
                    if (r.ReadUInt64() == ulong.MaxValue) return null;   // PLP: total, then chunks
                    var text = new MemoryStream();
                    for (uint chunk; (chunk = r.ReadUInt32()) != 0;)
                        text.Write(r.ReadBytes((int)chunk));
                    return encoding.GetString(text.ToArray());
                }
        }
        // Other parameter types SQL Server accepts, such as decimal, money, varbinary or
        // uniqueidentifier, end here as an error.
        throw new SqlError("The stand-in does not take parameters of TDS type 0x" + type.ToString("X2") + ".");
    }

    static byte[] Answer(Outcome outcome)
    {
        var w = new BinaryWriter(new MemoryStream());
        foreach (ResultSet set in outcome.Sets)
        {
            w.Write((byte)0x81);
            w.Write((ushort)set.Names.Count);
            for (int i = 0; i < set.Names.Count; i++)
            {
                w.Write(0u);
                w.Write((ushort)0x0001);                            // nullable
                switch (set.Types[i])
                {
                    case 'i': w.Write(new byte[] { 0x26, 4 }); break;
                    case 'b': w.Write(new byte[] { 0x68, 1 }); break;
                    case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
                    case 'f': w.Write(new byte[] { 0x6D, 8 }); break;
                    // Every string column goes out as nvarchar(max), whatever type the script
                    // declared; SQL Server reports the declared type.
                    default: w.Write(new byte[] { 0xE7, 0xFF, 0xFF }); w.Write(Collation); break;
                }
                w.Write(B(set.Names[i]));
            }
            foreach (object[] row in set.Rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++)
                    WriteValue(w, set.Types[i], row[i]);
            }
            w.Write(Done(0xFF, 0x11, Database.Select, set.Rows.Count));
        }
        if (outcome.Changed >= 0)
            w.Write(Done(0xFF, 0x11, outcome.Command, outcome.Changed));
        w.Write((byte)0x79);
        w.Write(0);
        // The return status is always 0, whereas SQL Server sends the value the procedure gives
        // with RETURN.
        w.Write(Done(0xFE, 0, 0xE0, 0));
        return ((MemoryStream)w.BaseStream).ToArray();
    }

    static void WriteValue(BinaryWriter w, char type, object v)
    {
        if (type == 's')
        {
            if (v == null) { w.Write(ulong.MaxValue); return; }
            byte[] text = Encoding.Unicode.GetBytes((string)v);
            w.Write((ulong)text.Length);
            if (text.Length > 0) { w.Write((uint)text.Length); w.Write(text); }
            w.Write(0u);
            return;
        }
        if (v == null) { w.Write((byte)0); return; }
        switch (type)
        {
            case 'i': w.Write((byte)4); w.Write((int)v); break;
            case 'b': w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); break;
            case 'f': w.Write((byte)8); w.Write((double)v); break;
            case 'd':
                DateTime d = (DateTime)v;
                w.Write((byte)8);
                w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((uint)Math.Min(25919999, Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3)));
                break;
        }
    }
}
