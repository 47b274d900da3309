// STAND-IN: part of the stand-in SQL Server. The part of TDS that System.Data.SqlClient uses:
// PRELOGIN, LOGIN7, SQL batch and RPC (sp_executesql) requests, and the replies they need.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace DORDEREX.Stubs.SqlServer
{
    /// <summary>
    /// Listens on 127.0.0.1 and serves each client on its own thread.
    /// </summary>
    public class TdsServer : IDisposable
    {
        #region Private Fields

        // Latin1_General_CI_AS: LCID 0x0409, flags, sort id.
        private static readonly byte[] _collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly Catalog _catalog;
        private readonly TcpListener _listener;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Port 0 takes a free port; Port tells which.
        /// </summary>
        public TdsServer(string catalogPath, int port)
            : this(Catalog.Load(catalogPath), port)
        {
        }

        internal TdsServer(Catalog catalog, int port)
        {
            this._catalog = catalog;
            this._listener = new TcpListener(IPAddress.Loopback, port);
            this._listener.Start();
        }

        #endregion Constructors

        #region Public Properties

        public int Port
        {
            get { return ((IPEndPoint)this._listener.LocalEndpoint).Port; }
        }

        #endregion Public Properties

        #region Public Methods

        public void Dispose()
        {
            this._listener.Stop();
        }

        /// <summary>
        /// Accepts clients until the server is disposed.
        /// </summary>
        public void Run()
        {
            try
            {
                while (true)
                {
                    TcpClient client = this._listener.AcceptTcpClient();
                    new Thread(() => this.Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Runs the server on a background thread.
        /// </summary>
        public TdsServer Start()
        {
            new Thread(this.Run) { IsBackground = true }.Start();
            return this;
        }

        #endregion Public Methods

        #region Private Methods

        private void Serve(TcpClient client)
        {
            XElement database = null;
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte type;
                        byte[] payload = ReadMessage(stream, out type);
                        if (payload == null)
                            return;

                        var reply = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                        switch (type)
                        {
                            case 0x12: // PRELOGIN: version 15.0, no encryption, instance ok, thread id, no MARS
                                // The reply is fixed, because the client's PRELOGIN options, such
                                // as its encryption setting, are not read. SQL Server shapes its
                                // answer to what the client sends.
                                reply.Write(new byte[] { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF,
                                    15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0, 0, 0, 0, 0x00 });
                                break;
                            case 0x10: // LOGIN7
                                // Only the database name is read from LOGIN7, at its fixed offset,
                                // and the user name and password are never checked, unlike SQL
                                // Server, which authenticates the login. An empty database name
                                // finds no database and fails with 4060, where SQL Server would
                                // open the login's default database.
                                string name = ReadLoginString(payload, 68);
                                database = this._catalog.GetDatabase(name);
                                if (database == null)
                                {
                                    WriteError(reply, 4060, String.Format("Cannot open database \"{0}\" requested by the login. The login failed.", name));
                                    WriteDone(reply, 0xFD, 0x0002, 0);
                                    break;
                                }
                                WriteEnvChange(reply, 1, (string)database.Attribute("name"), "master");
                                // Every database reports the same collation, where SQL Server
                                // reports the collation of the database in use.
                                reply.Write((byte)0xE3); reply.Write((short)8); reply.Write((byte)7); reply.Write((byte)5); reply.Write(_collation); reply.Write((byte)0);
                                WriteEnvChange(reply, 4, "4096", "4096");
                                byte[] program = Encoding.Unicode.GetBytes("Microsoft SQL Server");
                                reply.Write((byte)0xAD); reply.Write((short)(10 + program.Length)); reply.Write((byte)1);
                                reply.Write(new byte[] { 0x74, 0, 0, 4 }); reply.Write((byte)(program.Length / 2)); reply.Write(program);
                                reply.Write(new byte[] { 15, 0, 0x07, 0xD0 });
                                WriteDone(reply, 0xFD, 0, 0);
                                break;
                            case 0x01: // SQL batch: ALL_HEADERS, then the text
                                this.WriteResult(reply, database, Encoding.Unicode.GetString(payload, BitConverter.ToInt32(payload, 0), payload.Length - BitConverter.ToInt32(payload, 0)), false);
                                break;
                            case 0x03: // RPC: the statement is sp_executesql's first parameter
                                // The procedure named in the RPC request is not checked, and only
                                // the statement text is read. Its parameter values are dropped, so
                                // nothing is bound, as sp_executesql in SQL Server would do.
                                this.WriteResult(reply, database, ReadRpcStatement(payload), true);
                                break;
                            case 0x06: // attention
                                WriteDone(reply, 0xFD, 0x0020, 0);
                                break;
                            default:
                                return;
                        }
                        WriteMessage(stream, 0x04, ((MemoryStream)reply.BaseStream).ToArray());
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            byte status = 0;
            while ((status & 0x01) == 0)
            {
                byte[] header = ReadExactly(stream, 8);
                if (header == null)
                    return null;
                type = header[0];
                status = header[1];
                byte[] body = ReadExactly(stream, ((header[2] << 8) | header[3]) - 8);
                if (body == null)
                    return null;
                message.Write(body, 0, body.Length);
            }
            return message.ToArray();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return null;
            return buffer;
        }

        /// <summary>
        /// A LOGIN7 string: its offset and length in characters stand at the given place.
        /// </summary>
        private static string ReadLoginString(byte[] payload, int place)
        {
            return Encoding.Unicode.GetString(payload, BitConverter.ToUInt16(payload, place), BitConverter.ToUInt16(payload, place + 2) * 2);
        }

        /// <summary>
        /// Reads the first parameter of an RPC request: an NVARCHAR, or a PLP NVARCHAR(MAX) value.
        /// </summary>
        private static string ReadRpcStatement(byte[] payload)
        {
            int position = BitConverter.ToInt32(payload, 0);
            position += BitConverter.ToUInt16(payload, position) == 0xFFFF ? 4 : 2 + 2 * BitConverter.ToUInt16(payload, position);
            position += 2; // option flags
            position += 1 + 2 * payload[position] + 1; // parameter name, status flags
            byte typeId = payload[position];
            ushort maxLength = BitConverter.ToUInt16(payload, position + 1);
            position += 1 + 2 + (typeId == 0xE7 || typeId == 0xEF ? 5 : 0);
            if (maxLength != 0xFFFF)
                return Encoding.Unicode.GetString(payload, position + 2, BitConverter.ToUInt16(payload, position));

            var text = new MemoryStream();
            position += 8;
            for (int chunk; (chunk = BitConverter.ToInt32(payload, position)) != 0; position += 4 + chunk)
                text.Write(payload, position + 4, chunk);
            return Encoding.Unicode.GetString(text.ToArray());
        }

        private static void WriteMessage(Stream stream, byte type, byte[] payload)
        {
            // Packets are always split at 4096 bytes, the size announced in the login reply,
            // whatever packet size the client asked for in LOGIN7. SQL Server uses the size the
            // client requests, within its limits.
            const int size = 4096 - 8;
            for (int offset = 0, packet = 1; offset < payload.Length || offset == 0; offset += size, packet++)
            {
                int length = Math.Min(size, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                stream.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)packet, 0 }, 0, 8);
                stream.Write(payload, offset, length);
                if (last)
                    break;
            }
        }

        private static void WriteBVarChar(BinaryWriter writer, string value)
        {
            writer.Write((byte)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }

        private static void WriteDone(BinaryWriter writer, byte token, short status, long count)
        {
            writer.Write(token);
            writer.Write(status);
            writer.Write((short)0xC1);
            writer.Write(count);
        }

        private static void WriteEnvChange(BinaryWriter writer, byte type, string newValue, string oldValue)
        {
            writer.Write((byte)0xE3);
            writer.Write((short)(3 + 2 * (newValue.Length + oldValue.Length)));
            writer.Write(type);
            WriteBVarChar(writer, newValue);
            WriteBVarChar(writer, oldValue);
        }

        private static void WriteError(BinaryWriter writer, int number, string message)
        {
            writer.Write((byte)0xAA);
            writer.Write((short)(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * "standin".Length + 1 + 4));
            writer.Write(number);
            writer.Write((byte)1);
            writer.Write((byte)16);
            writer.Write((short)message.Length);
            writer.Write(Encoding.Unicode.GetBytes(message));
            WriteBVarChar(writer, "standin");
            writer.Write((byte)0);
            writer.Write(1);
        }

        /// <summary>
        /// COLMETADATA, the rows and the closing DONE tokens of a statement, or an error reply for a
        /// statement that the stand-in does not run.
        /// </summary>
        private void WriteResult(BinaryWriter writer, XElement database, string sql, bool rpc)
        {
            ResultSet result = database == null ? null : this._catalog.Execute(database, sql);
            if (result == null)
            {
                // Any statement that the catalog does not answer fails with error 50000 at
                // severity 16, where SQL Server would run it.
                WriteError(writer, 50000, "The SQL Server stand-in does not run this statement: " + sql.Trim());
                WriteDone(writer, rpc ? (byte)0xFE : (byte)0xFD, 0x0002, 0);
                return;
            }

            writer.Write((byte)0x81);
            writer.Write((short)result.Columns.Count);
            foreach (KeyValuePair<string, ColumnKind> column in result.Columns)
            {
                writer.Write(0);
                writer.Write((short)0x0001);
                if (column.Value == ColumnKind.NVarChar)
                {
                    writer.Write((byte)0xE7);
                    writer.Write((short)8000);
                    writer.Write(_collation);
                }
                else
                {
                    writer.Write(column.Value == ColumnKind.Bit ? (byte)0x68 : (byte)0x26);
                    writer.Write(GetSize(column.Value));
                }
                WriteBVarChar(writer, column.Key);
            }

            foreach (object[] row in result.Rows)
            {
                writer.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    ColumnKind kind = result.Columns[i].Value;
                    if (kind == ColumnKind.NVarChar)
                    {
                        byte[] text = row[i] == null ? null : Encoding.Unicode.GetBytes((string)row[i]);
                        writer.Write(text == null ? unchecked((short)0xFFFF) : (short)text.Length);
                        if (text != null)
                            writer.Write(text);
                    }
                    else if (row[i] == null)
                    {
                        writer.Write((byte)0);
                    }
                    else
                    {
                        writer.Write(GetSize(kind));
                        long value = Convert.ToInt64(row[i]);
                        writer.Write(BitConverter.GetBytes(value), 0, GetSize(kind));
                    }
                }
            }

            if (rpc)
            {
                WriteDone(writer, 0xFF, 0x0010, result.Rows.Count);
                writer.Write((byte)0x79);
                writer.Write(0);
                WriteDone(writer, 0xFE, 0, 0);
            }
            else
            {
                WriteDone(writer, 0xFD, 0x0010, result.Rows.Count);
            }
        }

        private static byte GetSize(ColumnKind kind)
        {
            return kind == ColumnKind.Int ? (byte)4 : kind == ColumnKind.SmallInt ? (byte)2 : (byte)1;
        }

        #endregion Private Methods
    }
}
