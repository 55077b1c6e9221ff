// Stands in for the data types of the tax system's client library TaxCollectData.Library.
// The invoice fields carry the tax system's names, as Models/MovadianHeader, MovadianBody and
// MovadianPayment of the program name them.
using System.Collections.Generic;
using TaxCollectData.Library.Enums;

namespace TaxCollectData.Library
{
    public enum ApplicationCompany { Parsian }
}

namespace TaxCollectData.Library.Enums
{
    public enum ClientType { InternetSales }
}

namespace TaxCollectData.Library.Dto.Properties
{
    public class NormalProperties
    {
        public NormalProperties(ClientType clientType, string value)
        {
            ClientType = clientType;
            Value = value;
        }

        public ClientType ClientType { get; }
        public string Value { get; }
    }
}

namespace TaxCollectData.Library.Dto.Content
{
    public class ServerInformationModel
    {
        public long ServerTime { get; set; }
    }

    public class TokenModel
    {
        public string Token { get; set; }
        public long ExpiresIn { get; set; }
    }

    public class FiscalInformationModel
    {
        public string NameTrade { get; set; }
        public string FiscalStatus { get; set; }
        public string EconomicCode { get; set; }
    }

    public class InquiryResultModel
    {
        public string Uid { get; set; }
        public string ReferenceNumber { get; set; }
        public string Status { get; set; }
        /// <summary>The errors found, as JSON; null where there are none.</summary>
        public object Data { get; set; }
        public string PacketType { get; set; }
        public string FiscalId { get; set; }
    }

    public class InvoiceDto
    {
        public InvoiceHeaderDto Header { get; set; }
        public List<InvoiceBodyDto> Body { get; set; } = new List<InvoiceBodyDto>();
        public List<PaymentDto> Payments { get; set; } = new List<PaymentDto>();
    }

    public class InvoiceHeaderDto
    {
        public string taxid { get; set; }
        public long? indatim { get; set; }
        public long? indati2m { get; set; }
        public int inty { get; set; }
        public string inno { get; set; }
        public string irtaxid { get; set; }
        public int inp { get; set; }
        public int ins { get; set; }
        public string tins { get; set; }
        public int? tob { get; set; }
        public string bid { get; set; }
        public string tinb { get; set; }
        public string sbc { get; set; }
        public string bpc { get; set; }
        public string bbc { get; set; }
        public int? ft { get; set; }
        public string bpn { get; set; }
        public string scln { get; set; }
        public string scc { get; set; }
        public string cdcn { get; set; }
        public int? cdcd { get; set; }
        public string crn { get; set; }
        public string billid { get; set; }
        public decimal? tprdis { get; set; }
        public decimal? tdis { get; set; }
        public decimal? tadis { get; set; }
        public decimal? tvam { get; set; }
        public decimal? todam { get; set; }
        public decimal? tbill { get; set; }
        public decimal? tonw { get; set; }
        public decimal? torv { get; set; }
        public decimal? tocv { get; set; }
        public int? setm { get; set; }
        public decimal? cap { get; set; }
        public decimal? insp { get; set; }
        public decimal? tvop { get; set; }
        public decimal? tax17 { get; set; }
    }

    public class InvoiceBodyDto
    {
        public string sstid { get; set; }
        public string sstt { get; set; }
        public decimal? am { get; set; }
        public string mu { get; set; }
        public decimal? nw { get; set; }
        public decimal? fee { get; set; }
        public decimal? cfee { get; set; }
        public string cut { get; set; }
        public decimal? exr { get; set; }
        public decimal? ssrv { get; set; }
        public decimal? sscv { get; set; }
        public decimal? prdis { get; set; }
        public decimal? dis { get; set; }
        public decimal? adis { get; set; }
        public decimal? vra { get; set; }
        public decimal? vam { get; set; }
        public string odt { get; set; }
        public decimal? odr { get; set; }
        public decimal? odam { get; set; }
        public string olt { get; set; }
        public decimal? olr { get; set; }
        public decimal? olam { get; set; }
        public decimal? consfee { get; set; }
        public decimal? spro { get; set; }
        public decimal? bros { get; set; }
        public decimal? tcpbs { get; set; }
        public decimal? cop { get; set; }
        public decimal? vop { get; set; }
        public string bsrn { get; set; }
        public decimal? tsstam { get; set; }
    }

    public class PaymentDto
    {
        public string iinn { get; set; }
        public string acn { get; set; }
        public string trmn { get; set; }
        public int? pmt { get; set; }
        public string trn { get; set; }
        public string pcn { get; set; }
        public string pid { get; set; }
        public decimal? pdt { get; set; }
        public decimal? pv { get; set; }
    }
}

namespace TaxCollectData.Library.Dto.Transfer
{
    public class PacketResponse
    {
        public string Uid { get; set; }
        public string ReferenceNumber { get; set; }
        public string PacketType { get; set; }
    }

    public class AsyncResponseModel
    {
        public long Timestamp { get; set; }
        public List<PacketResponse> Result { get; set; } = new List<PacketResponse>();
    }

    /// <summary>An answer of the tax server: its HTTP status and, on 200, its body.</summary>
    public class HttpResponse<T>
    {
        public int Status { get; set; }
        public T Body { get; set; }
    }
}
