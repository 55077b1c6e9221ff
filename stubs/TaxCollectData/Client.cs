// Stands in for the tax system's client library TaxCollectData.Library: it keeps the
// configuration given to Init, signs each request with the taxpayer's private key and talks
// JSON over HTTP to the tax server at baseAddress.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TaxCollectData.Library.Abstraction;
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Properties;
using TaxCollectData.Library.Dto.Transfer;

namespace TaxCollectData.Library.Dto.Config
{
    /// <summary>The signing key: base64 of a PKCS#8 RSA private key. A key that does not parse throws.</summary>
    public class SignatoryConfig
    {
        public SignatoryConfig(string privateKey)
        {
            var der = new Utils.Der(Convert.FromBase64String(privateKey));
            der.Enter(0x30);
            der.Read(0x02);
            der.Read(0x30);
            var rsaKey = new Utils.Der(der.Read(0x04));
            rsaKey.Enter(0x30);
            rsaKey.Read(0x02);
            var modulus = rsaKey.Integer();
            var parameters = new RSAParameters
            {
                Modulus = modulus,
                Exponent = rsaKey.Integer(),
                D = rsaKey.Integer(modulus.Length),
                P = rsaKey.Integer(modulus.Length / 2),
                Q = rsaKey.Integer(modulus.Length / 2),
                DP = rsaKey.Integer(modulus.Length / 2),
                DQ = rsaKey.Integer(modulus.Length / 2),
                InverseQ = rsaKey.Integer(modulus.Length / 2)
            };
            Key = new RSACryptoServiceProvider();
            Key.ImportParameters(parameters);
        }

        internal RSACryptoServiceProvider Key { get; }

        internal string Sign(string content)
        {
            return Convert.ToBase64String(Key.SignData(Encoding.UTF8.GetBytes(content), CryptoConfig.MapNameToOID("SHA256")));
        }
    }
}

namespace TaxCollectData.Library.Abstraction
{
    public interface ITaxApis
    {
        Task<ServerInformationModel> GetServerInformationAsync();
        Task<TokenModel> RequestTokenAsync();
        Task<FiscalInformationModel> GetFiscalInformationAsync(string memoryId);
        HttpResponse<AsyncResponseModel> SendInvoices(List<InvoiceDto> invoices, Dictionary<string, string> headers = null);
        List<InquiryResultModel> InquiryByReferenceId(List<string> referenceIds);
    }
}

namespace TaxCollectData.Library.Business
{
    public class TaxApiService
    {
        public static TaxApiService Instance { get; } = new TaxApiService();

        public ITaxApis TaxApis { get; private set; }

        public void Init(string clientId, SignatoryConfig signatoryConfig, NormalProperties properties, string baseAddress)
        {
            TaxApis = new TaxApis(clientId, signatoryConfig, baseAddress);
        }
    }

    class TaxApis : ITaxApis
    {
        readonly string _clientId;
        readonly SignatoryConfig _signatory;
        readonly HttpClient _http;
        string _token;

        public TaxApis(string clientId, SignatoryConfig signatory, string baseAddress)
        {
            _clientId = clientId;
            _signatory = signatory;
            _http = new HttpClient(new HttpClientHandler { UseProxy = false }) { BaseAddress = new Uri(baseAddress.TrimEnd('/') + "/") };
        }

        /// <summary>Sends the body signed; gives the status and the answer's text.</summary>
        async Task<(HttpStatusCode, string)> PostAsync(string path, object body)
        {
            var json = JsonConvert.SerializeObject(body);
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            request.Headers.Add("X-Client-Id", _clientId);
            request.Headers.Add("X-Signature", _signatory.Sign(json));
            if (_token != null) request.Headers.Add("Authorization", "Bearer " + _token);
            var response = await _http.SendAsync(request).ConfigureAwait(false);
            return (response.StatusCode, await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        public async Task<ServerInformationModel> GetServerInformationAsync()
        {
            var (status, text) = await PostAsync("server-information", new { }).ConfigureAwait(false);
            return status == HttpStatusCode.OK ? JsonConvert.DeserializeObject<ServerInformationModel>(text) : null;
        }

        /// <summary>Null where the server refuses the signature.</summary>
        public async Task<TokenModel> RequestTokenAsync()
        {
            var (status, text) = await PostAsync("token", new { clientId = _clientId, time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }).ConfigureAwait(false);
            if (status != HttpStatusCode.OK) return null;
            var token = JsonConvert.DeserializeObject<TokenModel>(text);
            _token = token.Token;
            return token;
        }

        /// <summary>Null where the server knows no such memory id.</summary>
        public async Task<FiscalInformationModel> GetFiscalInformationAsync(string memoryId)
        {
            var (status, text) = await PostAsync("fiscal-information", new { memoryId }).ConfigureAwait(false);
            return status == HttpStatusCode.OK ? JsonConvert.DeserializeObject<FiscalInformationModel>(text) : null;
        }

        public HttpResponse<AsyncResponseModel> SendInvoices(List<InvoiceDto> invoices, Dictionary<string, string> headers = null)
        {
            var (status, text) = PostAsync("invoices", invoices).GetAwaiter().GetResult();
            return new HttpResponse<AsyncResponseModel>
            {
                Status = (int)status,
                Body = status == HttpStatusCode.OK ? JsonConvert.DeserializeObject<AsyncResponseModel>(text) : null
            };
        }

        public List<InquiryResultModel> InquiryByReferenceId(List<string> referenceIds)
        {
            var (status, text) = PostAsync("inquiry-by-reference", referenceIds).GetAwaiter().GetResult();
            if (status != HttpStatusCode.OK) throw new HttpRequestException("inquiry: " + (int)status + " " + text);
            return JsonConvert.DeserializeObject<List<InquiryResultModel>>(text);
        }
    }
}
