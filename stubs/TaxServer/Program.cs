// Stands in for the tax system's server: an HttpListener on 127.0.0.1 that knows the taxpayers
// of a file given at its start, gives tokens to correctly signed requests, takes invoice packets,
// validates each invoice and answers inquiries by reference number.
// Usage: TaxServer.exe PORT TAXPAYERS_FILE [STATE_FILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;
using TaxCollectData.Library.Utils;

namespace TaxServer
{
    class Taxpayer
    {
        public string ClientId { get; set; }
        public string EconomicCode { get; set; }
        public string NameTrade { get; set; }
        public string PublicKey { get; set; }
    }

    /// <summary>What the server remembers: the tax ids it accepted and each packet's result.</summary>
    class State
    {
        public HashSet<string> Accepted { get; set; } = new HashSet<string>();
        public Dictionary<string, InquiryResultModel> Results { get; set; } = new Dictionary<string, InquiryResultModel>();
    }

    class Program
    {
        static List<Taxpayer> _taxpayers;
        static readonly Dictionary<string, Taxpayer> Tokens = new Dictionary<string, Taxpayer>();
        static State _state = new State();
        static string _stateFile;

        static void Main(string[] args)
        {
            _taxpayers = JsonConvert.DeserializeObject<List<Taxpayer>>(File.ReadAllText(args[1]));
            _stateFile = args.Length > 2 ? args[2] : null;
            if (_stateFile != null && File.Exists(_stateFile))
                _state = JsonConvert.DeserializeObject<State>(File.ReadAllText(_stateFile));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("tax server listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                var context = listener.GetContext();
                try { Handle(context); }
                catch (Exception ex) { Reply(context, 500, new { error = ex.Message }); }
            }
        }

        static void Reply(HttpListenerContext context, int status, object body)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static RSACryptoServiceProvider PublicKey(Taxpayer taxpayer)
        {
            var pem = string.Concat(taxpayer.PublicKey.Split('\n').Where(l => !l.StartsWith("-----")));
            var der = new Der(Convert.FromBase64String(pem));
            der.Enter(0x30);
            der.Read(0x30);
            var bits = der.Read(0x03);
            var key = new Der(bits.Skip(1).ToArray());
            key.Enter(0x30);
            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(new RSAParameters { Modulus = key.Integer(), Exponent = key.Integer() });
            return rsa;
        }

        static void Handle(HttpListenerContext context)
        {
            var body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var path = context.Request.Url.AbsolutePath.Trim('/');
            if (path == "server-information")
            {
                Reply(context, 200, new ServerInformationModel { ServerTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
                return;
            }
            if (path == "token")
            {
                var taxpayer = _taxpayers.FirstOrDefault(t => t.ClientId == context.Request.Headers["X-Client-Id"]);
                var signature = context.Request.Headers["X-Signature"] ?? "";
                if (taxpayer == null || !PublicKey(taxpayer).VerifyData(Encoding.UTF8.GetBytes(body), CryptoConfig.MapNameToOID("SHA256"), Convert.FromBase64String(signature)))
                {
                    Reply(context, 401, new { error = "The signature does not verify." });
                    return;
                }
                var token = Guid.NewGuid().ToString("N");
                Tokens[token] = taxpayer;
                Reply(context, 200, new TokenModel { Token = token, ExpiresIn = 3600 });
                return;
            }
            var auth = (context.Request.Headers["Authorization"] ?? "").Replace("Bearer ", "");
            if (!Tokens.TryGetValue(auth, out var sender))
            {
                Reply(context, 401, new { error = "No valid token." });
                return;
            }
            switch (path)
            {
                case "fiscal-information":
                    var memoryId = (string)Newtonsoft.Json.Linq.JObject.Parse(body)["memoryId"];
                    var known = _taxpayers.FirstOrDefault(t => t.ClientId == memoryId);
                    if (known == null) Reply(context, 404, new { error = "Unknown memory id." });
                    else Reply(context, 200, new FiscalInformationModel { NameTrade = known.NameTrade, FiscalStatus = "ACTIVE", EconomicCode = known.EconomicCode });
                    return;
                case "invoices":
                    var response = new AsyncResponseModel { Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                    foreach (var invoice in JsonConvert.DeserializeObject<List<InvoiceDto>>(body))
                    {
                        var packet = new PacketResponse { Uid = Guid.NewGuid().ToString(), ReferenceNumber = Guid.NewGuid().ToString(), PacketType = "INVOICE.V01" };
                        var errors = Validate(invoice, sender);
                        if (!errors.Any()) _state.Accepted.Add(invoice.Header.taxid);
                        _state.Results[packet.ReferenceNumber] = new InquiryResultModel
                        {
                            Uid = packet.Uid,
                            ReferenceNumber = packet.ReferenceNumber,
                            PacketType = packet.PacketType,
                            FiscalId = sender.ClientId,
                            Status = errors.Any() ? "FAILED" : "SUCCESS",
                            Data = errors.Any() ? JsonConvert.SerializeObject(new { error = errors, warning = new object[0] }) : null
                        };
                        response.Result.Add(packet);
                    }
                    if (_stateFile != null) File.WriteAllText(_stateFile, JsonConvert.SerializeObject(_state));
                    Reply(context, 200, response);
                    return;
                case "inquiry-by-reference":
                    var references = JsonConvert.DeserializeObject<List<string>>(body);
                    Reply(context, 200, references.Where(_state.Results.ContainsKey).Select(r => _state.Results[r]).ToList());
                    return;
                default:
                    Reply(context, 404, new { error = "Unknown path." });
                    return;
            }
        }

        static List<object> Validate(InvoiceDto invoice, Taxpayer sender)
        {
            var errors = new List<object>();
            void Error(string code, string message) => errors.Add(new { code, message });
            var header = invoice.Header;
            if (header == null)
            {
                Error("HEADER", "The invoice has no header.");
                return errors;
            }
            var taxId = header.taxid ?? "";
            if (taxId.Length != 22)
                Error("TAXID_LENGTH", "The tax id must be 22 characters.");
            else if (TaxIdGenerator.CheckDigit(taxId.Substring(0, 21)) != taxId[21])
                Error("TAXID_CHECK_DIGIT", "The tax id's check digit is wrong.");
            else if (!taxId.StartsWith(sender.ClientId))
                Error("TAXID_MEMORY_ID", "The tax id does not start with the sender's memory id.");
            if (_state.Accepted.Contains(taxId))
                Error("TAXID_DUPLICATE", "An invoice with this tax id was already accepted.");
            if (header.tins != sender.EconomicCode)
                Error("SELLER_ECONOMIC_CODE", "The seller's economic code is not the sender's.");
            if (header.ins < 1 || header.ins > 4)
                Error("INS", "The subject (ins) must be 1 to 4.");
            if (header.ins >= 2 && header.ins <= 4 && !_state.Accepted.Contains(header.irtaxid ?? ""))
                Error("IRTAXID", "irtaxid names no accepted invoice.");
            if (header.ins != 3 && (invoice.Body == null || !invoice.Body.Any()))
                Error("BODY", "A sale or return needs at least one line.");
            return errors;
        }
    }
}
