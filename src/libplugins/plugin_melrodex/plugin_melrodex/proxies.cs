using System.Web.Services;
using System.Web.Services.Protocols;

// Referências web do plug-in: ele só as cria e define Url e ClientCertificates.
namespace proxy_envio
{
    [WebServiceBinding(Name = "webservice")]
    public class webservice : SoapHttpClientProtocol
    {
    }
}

namespace proxy_hom_envio
{
    [WebServiceBinding(Name = "webservice")]
    public class webservice : SoapHttpClientProtocol
    {
    }
}

namespace proxy_consultanfse
{
    [WebServiceBinding(Name = "webservice")]
    public class webservice : SoapHttpClientProtocol
    {
    }
}
