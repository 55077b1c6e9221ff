// Stands in for SQL Server: listens on 127.0.0.1 for TDS clients (any login, no encryption) and
// serves SQL batches, RPC calls and transactions from one SQLite file. A new file gets the
// accounting program's tables from accounting.sql.
// Usage: SqlServer.exe PORT DATABASE_FILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    class Program
    {
        static Database _database;
        static readonly object Lock = new object();
        static object _transactionOwner;
        static long _transactions;

        static void Main(string[] args)
        {
            _database = new Database(args[1], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounting.sql"));
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("sql server listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            var connection = new TdsConnection(client);
            try
            {
                byte[] message;
                while ((message = connection.Read(out byte type)) != null)
                {
                    if (type == 0x12) connection.PreLogin();
                    else if (type == 0x10) connection.Login(message);
                    else connection.Send(Request(connection, type, message));
                }
            }
            finally
            {
                lock (Lock)
                    if (_transactionOwner == connection)
                    {
                        _database.Rollback();
                        _transactionOwner = null;
                        Monitor.PulseAll(Lock);
                    }
                client.Close();
            }
        }

        /// <summary>Answers a batch, an RPC call or a transaction request; a connection waits while another holds a transaction.</summary>
        static byte[] Request(TdsConnection connection, byte type, byte[] message)
        {
            var tokens = new TokenWriter();
            var reader = new TokenReader(message);
            lock (Lock)
            {
                while (_transactionOwner != null && _transactionOwner != connection) Monitor.Wait(Lock);
                try
                {
                    if (type == 0x01)
                        Results(tokens, _database.Batch(reader.Text(), null), 0xFD);
                    else if (type == 0x03)
                        Rpc(tokens, reader);
                    else if (type == 0x0E)
                    {
                        var request = reader.UShort();
                        var descriptor = BitConverter.GetBytes(_transactions);
                        // Only begin (5), commit (7) and rollback (8) have any effect. Any other
                        // transaction manager request, such as save (9), gets just a DONE, where
                        // SQL Server carries it out.
                        if (request == 5)
                        {
                            _database.Begin();
                            _transactionOwner = connection;
                            descriptor = BitConverter.GetBytes(++_transactions);
                            tokens.Transaction(8, descriptor);
                        }
                        else if (request == 7 || request == 8)
                        {
                            if (request == 7) _database.Commit(); else _database.Rollback();
                            _transactionOwner = null;
                            Monitor.PulseAll(Lock);
                            tokens.Transaction((byte)(request == 7 ? 9 : 10), descriptor);
                        }
                        tokens.Done(0xFD, 0, 0, 0);
                    }
                }
                catch (Exception ex)
                {
                    tokens.Error(ex is SqlError sqlError ? sqlError.Number : 50000, ex.Message);
                    tokens.Done(type == 0x03 ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0);
                }
            }
            return tokens.ToArray();
        }

        static void Rpc(TokenWriter tokens, TokenReader reader)
        {
            var nameLength = reader.UShort();
            string name;
            if (nameLength == 0xFFFF)
                name = reader.UShort() == 10 ? "sp_executesql" : "";
            else
            {
                var chars = new char[nameLength];
                for (int i = 0; i < nameLength; i++) chars[i] = (char)reader.UShort();
                name = new string(chars);
            }
            reader.UShort();
            var arguments = new List<KeyValuePair<string, object>>();
            while (!reader.AtEnd)
            {
                var parameter = reader.BVarChar().TrimStart('@');
                // The parameter status flags are skipped, so output parameters get no RETURNVALUE
                // token back, unlike SQL Server.
                reader.Byte();
                arguments.Add(new KeyValuePair<string, object>(parameter, reader.Value()));
            }
            var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            List<StatementResult> results;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                for (int i = 2; i < arguments.Count; i++) named[arguments[i].Key] = arguments[i].Value;
                results = _database.Batch((string)arguments[0].Value, named);
            }
            else
            {
                foreach (var argument in arguments) named[argument.Key] = argument.Value;
                results = _database.Call(name, named);
            }
            Results(tokens, results, 0xFF);
            // The return status is always 0, where SQL Server sends the procedure's own RETURN
            // value.
            tokens.ReturnStatus(0);
            tokens.Done(0xFE, 0, 0, 0);
        }

        /// <summary>Writes each statement's rows or count; a batch's last DONE closes the answer.</summary>
        static void Results(TokenWriter tokens, List<StatementResult> results, byte doneToken)
        {
            for (int i = 0; i < results.Count; i++)
            {
                var result = results[i];
                bool last = i == results.Count - 1 && doneToken == 0xFD;
                if (result.Rows != null) tokens.Result(result.Rows);
                long count = result.Rows != null ? result.Rows.Rows.Count : result.Changed;
                tokens.Done(doneToken, (ushort)(0x10 | (last ? 0 : 1)), result.Command, count);
            }
            if (results.Count == 0 && doneToken == 0xFD) tokens.Done(0xFD, 0, 0, 0);
        }
    }
}
