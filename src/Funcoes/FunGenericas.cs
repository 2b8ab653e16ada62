using System.IO;
using System.Xml;

namespace Funcoes
{
    public static class FunGenericas
    {
        // Arquivo de configurações do integrador, na pasta de trabalho: uma seção [CNPJ] por prestador, com linhas Campo=Valor.
        private const string ARQUIVOCONFIGURADOR = "Configurador.ini";

        public static XmlDocument CriaXmlDocument(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities named in the input are never fetched
            // while loading.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            return doc;
        }

        // Valor do campo configurado para o prestador; "" quando não há.
        public static string BuscaComplementosConfigurador(string cnpj, string campo)
        {
            // A missing file gives "", the same as a missing field.
            if (!File.Exists(ARQUIVOCONFIGURADOR))
                return "";
            string secao = "";
            foreach (string linha in File.ReadAllLines(ARQUIVOCONFIGURADOR))
            {
                string texto = linha.Trim();
                // Matching is exact and case-sensitive on both CNPJ and field name. Values are
                // trimmed like the whole line, and the first match in the prestador's section
                // wins.
                if (texto.StartsWith("[") && texto.EndsWith("]"))
                    secao = texto.Substring(1, texto.Length - 2);
                else if (secao == cnpj && texto.StartsWith(campo + "="))
                    return texto.Substring(campo.Length + 1);
            }
            return "";
        }

        // Campo do ComplementoRps do RPS de número, série e tipo dados; "" quando não há.
        public static string BuscaCampoComplementoRps(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string campo, string numero, string serie, sbyte tipo)
        {
            foreach (nfsetipos.tcComplementoRps complemento in envio.ComplementoRps ?? new nfsetipos.tcComplementoRps[0])
            {
                nfsetipos.tcIdentificacaoRps rps = complemento.IdentificacaoRps;
                // Número, série and tipo must all match; the first such complemento wins.
                if (rps != null && rps.Numero == numero && rps.Serie == serie && rps.Tipo == tipo)
                    return (string)typeof(nfsetipos.tcComplementoRps).GetProperty(campo).GetValue(complemento) ?? "";
            }
            return "";
        }
    }
}
