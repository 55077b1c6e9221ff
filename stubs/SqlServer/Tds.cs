// Stands in for SQL Server's network side: reads and writes TDS 7.4 messages (pre-login without
// encryption, login, SQL batches, RPC calls and transaction requests) for one client connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServer
{
    /// <summary>The SQL Server type a result column is sent as.</summary>
    enum ColumnKind { Int, BigInt, Bit, Decimal, DateTime, Float, NVarChar, VarBinary }

    class Column
    {
        public string Name;
        public ColumnKind Kind;
        public byte Precision = 18, Scale;
    }

    class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>Builds a TDS token stream.</summary>
    class TokenWriter
    {
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime BaseDate = new DateTime(1900, 1, 1);
        readonly MemoryStream _buffer = new MemoryStream();
        readonly BinaryWriter _out;

        public TokenWriter() { _out = new BinaryWriter(_buffer, Encoding.Unicode); }

        public byte[] ToArray() => _buffer.ToArray();

        void BVarChar(string s) { _out.Write((byte)s.Length); _out.Write(Encoding.Unicode.GetBytes(s)); }

        void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            _out.Write((byte)0xE3);
            _out.Write((ushort)(1 + newValue.Length + oldValue.Length));
            _out.Write(type);
            _out.Write(newValue);
            _out.Write(oldValue);
        }

        static byte[] VarChar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
        static byte[] VarByte(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();

        public void LoginAck(int packetSize)
        {
            // The database is always reported as master, whatever the login asked for, where SQL
            // Server switches to the database named in the login.
            EnvChange(1, VarChar("master"), VarChar("master"));
            EnvChange(7, VarByte(Collation), VarByte(new byte[0]));
            EnvChange(4, VarChar(packetSize.ToString()), VarChar(packetSize.ToString()));
            var name = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            _out.Write((byte)0xAD);
            _out.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            _out.Write((byte)1);
            _out.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            _out.Write((byte)(name.Length / 2));
            _out.Write(name);
            _out.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        public void Transaction(byte type, byte[] descriptor)
        {
            if (type == 8) EnvChange(8, VarByte(descriptor), VarByte(new byte[0]));
            else EnvChange(type, VarByte(new byte[0]), VarByte(descriptor));
        }

        public void Done(byte token, ushort status, ushort command, long rows)
        {
            _out.Write(token);
            _out.Write(status);
            _out.Write(command);
            _out.Write(rows);
        }

        public void ReturnStatus(int value) { _out.Write((byte)0x79); _out.Write(value); }

        public void Error(int number, string message)
        {
            var text = Encoding.Unicode.GetBytes(message);
            var server = Encoding.Unicode.GetBytes("stub");
            _out.Write((byte)0xAA);
            _out.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            _out.Write(number);
            _out.Write((byte)1);
            _out.Write((byte)16);
            _out.Write((ushort)(text.Length / 2));
            _out.Write(text);
            _out.Write((byte)(server.Length / 2));
            _out.Write(server);
            _out.Write((byte)0);
            _out.Write(1);
        }

        public void Result(ResultSet result)
        {
            _out.Write((byte)0x81);
            _out.Write((ushort)result.Columns.Count);
            foreach (var c in result.Columns)
            {
                _out.Write(0);
                // Every column is flagged nullable whatever its table declares, unlike SQL Server.
                _out.Write((ushort)0x0009);
                switch (c.Kind)
                {
                    case ColumnKind.Int: _out.Write(new byte[] { 0x26, 4 }); break;
                    case ColumnKind.BigInt: _out.Write(new byte[] { 0x26, 8 }); break;
                    case ColumnKind.Bit: _out.Write(new byte[] { 0x68, 1 }); break;
                    case ColumnKind.Decimal: _out.Write(new byte[] { 0x6A, 17, c.Precision, c.Scale }); break;
                    case ColumnKind.DateTime: _out.Write(new byte[] { 0x6F, 8 }); break;
                    case ColumnKind.Float: _out.Write(new byte[] { 0x6D, 8 }); break;
                    // Strings always go out as nvarchar(max), and on the next line binary data as
                    // varbinary(max), where SQL Server sends each column's declared type and
                    // length.
                    case ColumnKind.NVarChar: _out.Write((byte)0xE7); _out.Write((ushort)0xFFFF); _out.Write(Collation); break;
                    case ColumnKind.VarBinary: _out.Write((byte)0xA5); _out.Write((ushort)0xFFFF); break;
                }
                BVarChar(c.Name);
            }
            foreach (var row in result.Rows)
            {
                _out.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++) Value(result.Columns[i], row[i]);
            }
        }

        void Value(Column c, object value)
        {
            bool isNull = value == null || value is DBNull;
            if (c.Kind == ColumnKind.NVarChar || c.Kind == ColumnKind.VarBinary)
            {
                if (isNull) { _out.Write(ulong.MaxValue); return; }
                var bytes = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                _out.Write((ulong)bytes.Length);
                if (bytes.Length > 0) { _out.Write(bytes.Length); _out.Write(bytes); }
                _out.Write(0);
                return;
            }
            if (isNull) { _out.Write((byte)0); return; }
            switch (c.Kind)
            {
                case ColumnKind.Int: _out.Write((byte)4); _out.Write(Convert.ToInt32(value)); break;
                case ColumnKind.BigInt: _out.Write((byte)8); _out.Write(Convert.ToInt64(value)); break;
                case ColumnKind.Bit: _out.Write((byte)1); _out.Write((byte)(Convert.ToBoolean(value) ? 1 : 0)); break;
                case ColumnKind.Float: _out.Write((byte)8); _out.Write(Convert.ToDouble(value)); break;
                case ColumnKind.DateTime:
                    var date = Convert.ToDateTime(value);
                    _out.Write((byte)8);
                    _out.Write((int)(date.Date - BaseDate).TotalDays);
                    _out.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case ColumnKind.Decimal:
                    var d = Math.Round(Convert.ToDecimal(value), c.Scale);
                    var bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, c.Scale)));
                    _out.Write((byte)17);
                    _out.Write((byte)(d < 0 ? 0 : 1));
                    _out.Write(bits[0]); _out.Write(bits[1]); _out.Write(bits[2]); _out.Write(0);
                    break;
            }
        }
    }

    /// <summary>Reads values of the parameters of an RPC call.</summary>
    class TokenReader
    {
        readonly BinaryReader _in;
        readonly long _end;

        public TokenReader(byte[] data)
        {
            _in = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
            _end = data.Length;
            _in.BaseStream.Position = _in.ReadInt32();
        }

        public bool AtEnd => _in.BaseStream.Position >= _end;
        public ushort UShort() => _in.ReadUInt16();
        public byte Byte() => _in.ReadByte();
        public string Text() => Encoding.Unicode.GetString(_in.ReadBytes((int)(_end - _in.BaseStream.Position)));
        public string UsVarChar() => Encoding.Unicode.GetString(_in.ReadBytes(_in.ReadUInt16() * 2));
        public string BVarChar() => Encoding.Unicode.GetString(_in.ReadBytes(_in.ReadByte() * 2));

        byte[] Plp()
        {
            if (_in.ReadUInt64() == ulong.MaxValue) return null;
            var data = new MemoryStream();
            for (int chunk; (chunk = _in.ReadInt32()) != 0;) data.Write(_in.ReadBytes(chunk), 0, chunk);
            return data.ToArray();
        }

        /// <summary>Reads a TYPE_INFO and the value after it.</summary>
        public object Value()
        {
            byte type = _in.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6F:
                    {
                        _in.ReadByte();
                        int length = _in.ReadByte();
                        if (length == 0) return null;
                        var b = _in.ReadBytes(length);
                        if (type == 0x68) return b[0] != 0;
                        if (type == 0x6F)
                            return length == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                        return length == 1 ? b[0] : length == 2 ? BitConverter.ToInt16(b, 0) : length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                    }
                case 0x6A: case 0x6C:
                    {
                        _in.ReadByte(); _in.ReadByte();
                        byte scale = _in.ReadByte();
                        int length = _in.ReadByte();
                        if (length == 0) return null;
                        bool positive = _in.ReadByte() == 1;
                        var b = _in.ReadBytes(length - 1).Concat(new byte[16]).ToArray();
                        return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !positive, scale);
                    }
                case 0xA5: case 0xE7:
                    {
                        int max = _in.ReadUInt16();
                        if (type == 0xE7) _in.ReadBytes(5);
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else
                        {
                            int length = _in.ReadUInt16();
                            b = length == 0xFFFF ? null : _in.ReadBytes(length);
                        }
                        if (b == null) return null;
                        return type == 0xA5 ? (object)b : Encoding.Unicode.GetString(b);
                    }
                default:
                    // Only int, bit, datetime, decimal/numeric, varbinary and nvarchar parameters
                    // are read. Float, datetime2, uniqueidentifier, varchar and other types throw
                    // here, while SQL Server accepts them.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }
    }

    /// <summary>One client connection: its packets in and out.</summary>
    class TdsConnection
    {
        readonly NetworkStream _stream;
        int _packetSize = 4096;

        public TdsConnection(TcpClient client) { _stream = client.GetStream(); }

        void ReadExactly(byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = _stream.Read(buffer, read, count - read)) == 0) throw new EndOfStreamException();
        }

        /// <summary>Reads one message, joining its packets; null at the end of the connection.</summary>
        public byte[] Read(out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            try
            {
                do
                {
                    ReadExactly(header, 8);
                    type = header[0];
                    var body = new byte[(header[2] << 8 | header[3]) - 8];
                    ReadExactly(body, body.Length);
                    message.Write(body, 0, body.Length);
                } while ((header[1] & 1) == 0);
            }
            catch (Exception) { return null; }
            return message.ToArray();
        }

        public void Send(byte[] payload)
        {
            int chunk = _packetSize - 8;
            byte id = 1;
            for (int offset = 0; offset == 0 || offset < payload.Length; offset += chunk)
            {
                int length = Math.Min(chunk, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                var packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = id++;
                Array.Copy(payload, offset, packet, 8, length);
                _stream.Write(packet, 0, packet.Length);
                if (last) break;
            }
        }

        public void PreLogin()
        {
            byte[] options = { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF };
            byte[] data = { 15, 0, 0x07, 0xD0, 0, 0, 0x02, 0, 0, 0, 0, 0, 0 };
            // The client's pre-login options are never read and every client gets this same
            // answer, where SQL Server answers according to what the client offers.
            Send(options.Concat(data).ToArray());
        }

        public void Login(byte[] login7)
        {
            int requested = BitConverter.ToInt32(login7, 8);
            var tokens = new TokenWriter();
            tokens.LoginAck(requested >= 512 && requested <= 32767 ? requested : _packetSize);
            tokens.Done(0xFD, 0, 0, 0);
            Send(tokens.ToArray());
            if (requested >= 512 && requested <= 32767) _packetSize = requested;
        }
    }
}
