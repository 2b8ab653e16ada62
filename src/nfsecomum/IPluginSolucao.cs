/*
 * Defines the contract each municipal plug-in implements. Every operation takes a Beltaro request
 * object, the web service URL and an X509 client certificate, and hands its answer back through a
 * ref string rather than a return value. Versao and RetornaURLs fill ref strings with the
 * plug-in's version and its production and homologation addresses.
 */
using System.Security.Cryptography.X509Certificates;

namespace nfsecomum
{
    // Interface pela qual o integrador carrega os plug-ins de cada município.
    public interface IPluginSolucao
    {
        void Versao(ref string versao);
        void RetornaURLs(ref string producao, ref string homologacao);
        void BeltaroEnviarLoteRps(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        /// <summary>
        /// Only this variant adds tentativas and intervalo; the tests expect plugin_melrodex to
        /// answer it with the E99 not-implemented text.
        /// </summary>
        void BeltaroEnviarLoteRpsSincrono(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta);
        void BeltaroEnviarLoteRpsGerarNfse(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarLoteRps(nfsetipos.BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfseRps(nfsetipos.BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroConsultarNfse(nfsetipos.BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
        void BeltaroCancelarNfse(nfsetipos.BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta);
    }
}
