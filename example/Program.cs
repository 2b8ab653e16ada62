/*
 * Runs one plug-in operation from the command line and prints its result. Main creates a single
 * plugins.plugin_melrodex behind the nfsecomum.IPluginSolucao interface and picks the operation
 * from args[0]. Except for "versao", it deserializes the request type that operation expects from
 * the XML file in args[2] through Le, and passes args[1] as the URL. Each plug-in call writes its
 * output into the shared resposta string, which is printed at the end.
 */
using System;
using System.IO;
using System.Xml.Serialization;

// A parte do integrador: cria o plug-in, lê o envio da operação de um arquivo XML e imprime a resposta.
// Uso: example versao | example OPERACAO URL ARQUIVO
namespace example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            nfsecomum.IPluginSolucao plugin = new plugins.plugin_melrodex();
            string resposta = "";
            // An operation name that matches no case leaves resposta empty, so only a blank line
            // is printed.
            switch (args[0])
            {
                case "versao":
                    string producao = "", homologacao = "";
                    plugin.Versao(ref resposta);
                    plugin.RetornaURLs(ref producao, ref homologacao);
                    // The version text comes first, followed by the production and test URLs that
                    // RetornaURLs wrote into the two locals.
                    resposta = "Versao " + resposta + "\nProducao " + producao + "\nHomologacao " + homologacao;
                    break;
                case "enviar":
                    plugin.BeltaroEnviarLoteRps(Le<nfsetipos.BeltaroEnviarLoteRpsEnvio>(args[2]), args[1], null, ref resposta);
                    break;
                case "enviarsincrono":
                    plugin.BeltaroEnviarLoteRpsSincrono(Le<nfsetipos.BeltaroEnviarLoteRpsEnvio>(args[2]), args[1], null, 3, 5, ref resposta);
                    break;
                case "gerarnfse":
                    plugin.BeltaroEnviarLoteRpsGerarNfse(Le<nfsetipos.BeltaroEnviarLoteRpsEnvio>(args[2]), args[1], null, ref resposta);
                    break;
                case "consultarlote":
                    plugin.BeltaroConsultarLoteRps(Le<nfsetipos.BeltaroConsultarLoteRpsEnvio>(args[2]), args[1], null, ref resposta);
                    break;
                case "consultarnfserps":
                    plugin.BeltaroConsultarNfseRps(Le<nfsetipos.BeltaroConsultarNfseRpsEnvio>(args[2]), args[1], null, ref resposta);
                    break;
                case "consultarnfse":
                    plugin.BeltaroConsultarNfse(Le<nfsetipos.BeltaroConsultarNfseEnvio>(args[2]), args[1], null, ref resposta);
                    break;
                case "cancelar":
                    plugin.BeltaroCancelarNfse(Le<nfsetipos.BeltaroCancelarNfseEnvio>(args[2]), args[1], null, ref resposta);
                    break;
            }
            Console.WriteLine(resposta);
        }

        /// <summary>
        /// The file's root element must carry the element name and namespace that T's XmlRoot gives
        /// (the type name in Abrasf.NAMESPACE), or Deserialize throws. The using block disposes the
        /// reader even when that happens.
        /// </summary>
        public static T Le<T>(string arquivo)
        {
            using (StreamReader leitor = new StreamReader(arquivo))
                return (T)new XmlSerializer(typeof(T)).Deserialize(leitor);
        }
    }
}
