/*
 * Bridges the host's ABRASF-style NFS-e operations to a municipal web service that takes flat
 * field lists in SOAP-encoded POSTs. Each Beltaro operation turns its request into an EnvNfe
 * object or into hand-built element text, strips wrappers, and passes the body to Transmite, which
 * posts it inside a SOAP envelope. A converter then rebuilds an ABRASF-shaped reply into the ref
 * parameter. Sends and consults save replies as files under a relative controle folder, keyed by
 * CNPJ and number, and both cancel routes read them back, so a cancel needs a file saved by an
 * earlier call. Each url argument is a RetornaURLs base plus a script name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using nfse_melrodex;

namespace plugins
{
    public class plugin_melrodex : nfsecomum.IPluginSolucao
    {
        /// <summary>
        /// Versao hands this value to the host. VERSAO is only written into log lines, so each log
        /// entry shows which build handled the call.
        /// </summary>
        private const string VERSAONOVA = "7";
        private const string VERSAO = "v7 10/04/2025";
        /// <summary>
        /// Every response element this class builds carries this as its default namespace, so the
        /// host reads the replies as NFS-e schema documents.
        /// </summary>
        private const string NAMESPACE = "http://www.abrasf.org.br/nfse.xsd";
        private const string CABECALHO = "<cabecalho versao=\"2.01\"><versaoDados>2.01</versaoDados></cabecalho>";

        /// <summary>
        /// ConverteCancelarNfseEnvio sets this from the saved control file and reads it back in the
        /// same call to fill ctr. Because it is an instance field, it keeps its last value between
        /// calls, and a failed file lookup does not reset it.
        /// </summary>
        private string gsNumeroRps = "";

        public void Versao(ref string versao)
        {
            versao = VERSAONOVA;
        }

        /// <summary>
        /// Both bases end in a slash because every operation appends its script name, such as
        /// wsnfeconsultaxml.php, to the url it receives. The two strings differ only by the
        /// explicit port.
        /// </summary>
        public void RetornaURLs(ref string producao, ref string homologacao)
        {
            producao = "https://www.primaxonline.com.br/issqn/wservice/";
            homologacao = "https://www.primaxonline.com.br:443/issqn/wservice/";
        }

        /// <summary>
        /// Transmite installs this as the process-wide ServicePointManager callback for https
        /// calls. It logs the server certificate's name and accepts the certificate only when the
        /// TLS handshake reported no policy errors. A name mismatch or an untrusted chain therefore
        /// makes the request fail with a WebException, which Transmite catches.
        /// </summary>
        private static bool ValidaCertificado(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            nfsecomum.Log.WriteLine("Validando certificado: " + certificate.GetName());
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Sends the batch. The request is mapped to an EnvNfe, serialized, reduced to its child
        /// elements and posted as the body of an EnvNfe SOAP operation. The reply becomes an
        /// EnviarLoteRpsResposta in resposta, and the raw reply is saved under controle for later
        /// lookups. Only the first RPS supplies ctr and the fallback lot number.
        /// </summary>
        public void BeltaroEnviarLoteRps(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            nfsecomum.Log.WriteLine("plugin_melrodex BeltaroEnviarLoteRps " + VERSAO);
            // Converte envio para objeto principal EnvNfe
            EnvNfe orig = ConverteEnviarLoteRpsEnvio(envio);
            // XmlSerializer writes UTF-8 into the memory stream. The rewind before the read is
            // required: without it, Read starts at the end and returns no bytes. The 512000 is
            // only an initial capacity, and the stream grows past it.
            Stream memstr = new MemoryStream(512000);
            XmlSerializer xmlSer = new XmlSerializer(typeof(EnvNfe));
            xmlSer.Serialize(memstr, orig);
            memstr.Seek(0, SeekOrigin.Begin);
            byte[] vetXML = new byte[memstr.Length];
            memstr.Read(vetXML, 0, (int)memstr.Length);
            // The decoded text starts with the declaration that XmlSerializer writes without an
            // encoding attribute, which the Replace chain matches literally. Both attribute orders
            // of the root tag are removed, so what remains is a bare run of EnvNfe child elements
            // that Transmite wraps in its own EnvNfe element.
            string envXML = Encoding.UTF8.GetString(vetXML);
            // Faz replaces para remover cabeçalho, namespace e tags
            envXML = envXML.Replace("<?xml version=\"1.0\"?>", "")
                           .Replace("<EnvNfe xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">", "")
                           .Replace("<EnvNfe xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">", "")
                           .Replace("</EnvNfe>", "");
            // Only the logged copy has the pass element masked; the credentials travel unmasked in
            // the POST.
            nfsecomum.Log.WriteLine("ENVIO convertido\r\n" + OcultaSenha(envXML));

            proxy_envio.webservice ws = new proxy_envio.webservice();
            proxy_hom_envio.webservice wsHomologacao = new proxy_hom_envio.webservice();
            // Ambiente "p" selects the production script. Any other value, including "P" in upper
            // case, selects the homologation script. ConverteEnviarLoteRpsEnvio already chose the
            // credentials and CNPJs inside envXML with the same test, so both choices always
            // agree.
            if (envio.Ambiente.Equals("p"))
            {
                url = url + "wsnfeenvia.php";
                ws.Url = url;
            }
            else
            {
                url = url + "wsnfe_teste_homologacao.php";
                wsHomologacao.Url = url;
            }
            if (url.StartsWith("https"))
                ws.ClientCertificates.Add(certificado);
            // Transmite builds its own HttpWebRequest for the POST and returns the reply text. On
            // a transport failure it returns a return/okk document instead of throwing.
            string result = Transmite(url, certificado, "EnvNfe", envXML);
            nfsecomum.Log.WriteLine("RESPOSTA\r\n" + result);
            // Remove prefixos e o header XML
            result = result.Replace("ns1:", "").Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?>", "");
            // Uma resposta que não é XML lança aqui, antes do try.
            Funcoes.FunGenericas.CriaXmlDocument(result);
            // The ns1 prefix was stripped above, so the local-name lookups below see the reply's
            // elements under their plain names.
            nfsecomum.Log.WriteLine("RESPOSTA PADRONIZADA\r\n" + result);
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(result);
                // Passing "*" as the namespace matches by local name in any namespace. nfedata is
                // read only in the nfecontrole branch. If it is absent there, nfedataNodes[0] is
                // null and the InnerText access throws into the catch.
                XmlNodeList nfecontroleNodes = doc.GetElementsByTagName("nfecontrole", "*");
                XmlNodeList nfedataNodes = doc.GetElementsByTagName("nfedata", "*");
                // A control number means the lot was accepted. It is used as both NumeroLote and
                // Protocolo, so a later consult by protocol sends it back as ctr.
                if (nfecontroleNodes != null && nfecontroleNodes.Count > 0)
                {
                    resposta = $"<EnviarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"{NAMESPACE}\"><NumeroLote>{nfecontroleNodes[0].InnerText}</NumeroLote><DataRecebimento>{nfedataNodes[0].InnerText}</DataRecebimento><Protocolo>{nfecontroleNodes[0].InnerText}</Protocolo></EnviarLoteRpsResposta>";
                    if (!Directory.Exists("controle"))
                        Directory.CreateDirectory("controle");
                    // The name is the unformatted CNPJ item plus the control number. The file sits
                    // directly in controle, not in the per-CNPJ folder the consults use, and it
                    // overwrites any earlier file of the same name.
                    string fileName = $"{envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item}.{nfecontroleNodes[0].InnerText}";
                    StreamWriter sw = new StreamWriter("controle\\" + fileName);
                    sw.WriteLine(result);
                    sw.Close();
                }
                else
                {
                    // Without a control number, each return element is checked and resposta is
                    // overwritten for each one, so the last element decides. If there is no return
                    // element either, resposta keeps whatever value the caller passed in.
                    XmlNodeList returnNodes = doc.GetElementsByTagName("return", "*");
                    foreach (XmlNode node in returnNodes)
                    {
                        // Only the exact text "OK" (case-sensitive, untrimmed) counts as
                        // acceptance. The first RPS number then stands in for lot and protocol,
                        // and today's date at midnight for DataRecebimento. For example, RPS 57
                        // accepted gives NumeroLote 57, Protocolo 57 and the file
                        // controle\<CNPJ>.57.
                        if (node.InnerText.Equals("OK"))
                        {
                            DateTime today = DateTime.Today;
                            string numeroLote = envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero;
                            resposta = $"<EnviarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"{NAMESPACE}\"><NumeroLote>{numeroLote}</NumeroLote><DataRecebimento>{today.ToString("yyyy-MM-ddT00:00:00")}</DataRecebimento><Protocolo>{numeroLote}</Protocolo></EnviarLoteRpsResposta>";
                            if (!Directory.Exists("controle"))
                                Directory.CreateDirectory("controle");
                            string fileName = $"{envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item}.{numeroLote}";
                            StreamWriter sw = new StreamWriter("controle\\" + fileName);
                            sw.WriteLine(result);
                            sw.Close();
                        }
                        else
                        {
                            // Any other return text becomes an E99 MensagemRetorno with that text
                            // as Mensagem.
                            resposta = "<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>" +
                                       $"<EnviarLoteRpsResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"{NAMESPACE}\">" +
                                       $"<ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>{node.InnerText} </Mensagem></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Parse errors, an absent nfedata, and failures creating or writing the control
                // file all end here. Because resposta is overwritten, a write failure replaces a
                // success response already built above.
                nfsecomum.Log.WriteLine("Nota com erro 2: catch: " + e.Message);
                resposta = $"<EnviarLoteRpsResposta xmlns=\"{NAMESPACE}\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>Verficiar Log do integrador para identificar erro</Mensagem><Correcao>{e.Message}</Correcao></MensagemRetorno></ListaMensagemRetorno></EnviarLoteRpsResposta>";
            }
        }

        // EnviarLoteRps Síncrono (não implementado)
        public void BeltaroEnviarLoteRpsSincrono(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta)
        {
            nfsecomum.Log.WriteLine("plugin_melrodex BeltaroEnviarLoteRpsSincrono " + VERSAO);
            resposta = nfsecomum.Rotinas.OperacaoNaoImplementada("EnviarLoteRpsSincrono");
        }

        // Gerar NFSE (não implementado)
        public void BeltaroEnviarLoteRpsGerarNfse(nfsetipos.BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            nfsecomum.Log.WriteLine("plugin_melrodex BeltaroEnviarLoteRpsGerarNfse " + VERSAO);
            resposta = nfsecomum.Rotinas.OperacaoNaoImplementada("GerarNfse");
        }

        // Consulta de Lote RPS
        public void BeltaroConsultarLoteRps(nfsetipos.BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            nfsecomum.Log.WriteLine("plugin_melrodex BeltaroConsultarLoteRps " + VERSAO);
            // ConverteConsultarLoteRpsEnvio returns a whole SOAP envelope as text, with the
            // envelope opening repeated after a quote character. The steps below unescape it from
            // XmlSerializer's string form and cut the repeated opening, so FiltrarXml receives a
            // single well-formed envelope.
            string origString = ConverteConsultarLoteRpsEnvio(envio);
            // Serializa usando XmlSerializer
            Stream memstr = new MemoryStream(512000);
            // Serializing a string escapes '<', '>' and '&' and wraps the text in a string
            // element. The Replace calls undo only the '<' and '>' escapes and the wrapper. An '&'
            // in a value therefore stays as &amp;, which is still valid for the parse in
            // FiltrarXml.
            XmlSerializer xmlSer = new XmlSerializer(typeof(string));
            xmlSer.Serialize(memstr, origString);
            memstr.Seek(0, SeekOrigin.Begin);
            byte[] vetXML = new byte[memstr.Length];
            memstr.Read(vetXML, 0, (int)memstr.Length);
            string envXML = Encoding.UTF8.GetString(vetXML);
            envXML = envXML.Replace("<?xml version=\"1.0\"?>", "");
            envXML = envXML.Replace("<string>&lt;", "<");
            envXML = envXML.Replace("&lt;", "<");
            envXML = envXML.Replace("&gt;", ">");
            envXML = envXML.Replace("</string>", "");
            // Removes the quote and the second envelope opening. If A is the envelope opening up
            // to ConsultaNfe, the text A"A<usuario>… becomes A<usuario>…, leaving one envelope
            // whose closing tags match.
            envXML = envXML.Replace("\"<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><ConsultaNfe soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">", "");

            // Filtra as tags permitidas em texto
            List<string> listaDeTags = new List<string> { "usuario", "pass", "prf", "usr", "ctr", "tipo" };
            // FiltrarXml keeps only the text of these six elements, in document order, as flat
            // sibling elements. Transmite then wraps that list in a fresh ConsultaNfe envelope, so
            // the envelope built by the converter is never posted as it stands.
            string xmlEnvioFiltrado = FiltrarXml(envXML, listaDeTags);
            nfsecomum.Log.WriteLine($"ENVIO convertido\r\n{OcultaSenha(xmlEnvioFiltrado)}");

            proxy_consultanfse.webservice ws = new proxy_consultanfse.webservice();
            // Lot and RPS consults post to the same consult script; the two requests differ only
            // in the ctr value.
            url = url + "wsnfeconsultaxml.php";
            ws.Url = url;
            string result = Transmite(url, certificado, "ConsultaNfe", xmlEnvioFiltrado);
            nfsecomum.Log.WriteLine($"RESPOSTA\r\n{result}");
            // resposta is set before the save below, so a failure while saving is only logged and
            // never changes the reply.
            resposta = ConverteConsultarLoteRpsRespostaOrig(result, envio);
            nfsecomum.Log.WriteLine($"RESPOSTA convertida\r\n{resposta}");
            try
            {
                string cnpj = envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item;
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(result);
                // The one-argument overload matches the qualified element name, unlike the
                // local-name lookups in the converters. Elements that carry a prefix in the raw
                // reply are therefore not matched here, and nothing is saved. A non-empty
                // nfecontrole without any nfenumero makes nfeNumeroList[0] null and ends in the
                // catch.
                XmlNodeList nfeControleList = xml.GetElementsByTagName("nfecontrole");
                XmlNodeList nfeNumeroList = xml.GetElementsByTagName("nfenumero");
                if (nfeControleList.Count > 0 && !string.IsNullOrEmpty(nfeControleList[0].InnerText))
                {
                    // The raw reply goes to controle\<CNPJ>\<CNPJ>.<nfenumero>, the file
                    // ConverteCancelarNfsePorNumeroControleEnvio reads to find the control number
                    // for a cancel. CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory("controle\\" + cnpj);
                    string arquivo = cnpj + "." + nfeNumeroList[0].InnerText;
                    StreamWriter sw = new StreamWriter("controle\\" + cnpj + "\\" + arquivo);
                    sw.WriteLine(result);
                    sw.Close();
                    nfsecomum.Log.WriteLine($"Arquivo salvo com sucesso ! nfecontrole: {nfeControleList[0].InnerText} nfenumero: {nfeNumeroList[0].InnerText}");
                }
            }
            catch (Exception e)
            {
                nfsecomum.Log.WriteLine($"Erro ao salvar arquivo de consulta lote: {e.Message}");
            }
        }

        // Consulta NFSE RPS
        public void BeltaroConsultarNfseRps(nfsetipos.BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            nfsecomum.Log.WriteLine("plugin_melrodex BeltaroConsultarNfseRps " + VERSAO);
            // Same pipeline as BeltaroConsultarLoteRps, except that ctr is the RPS number instead
            // of the protocol. The saved files land in the same places, so the cancel by control
            // number finds notes consulted either way.
            string origString = ConverteConsultarNfseRpsEnvio(envio);
            Stream memstr = new MemoryStream(512000);
            XmlSerializer xmlSer = new XmlSerializer(typeof(string));
            xmlSer.Serialize(memstr, origString);
            memstr.Seek(0, SeekOrigin.Begin);
            byte[] vetXML = new byte[memstr.Length];
            memstr.Read(vetXML, 0, (int)memstr.Length);
            string envXML = Encoding.UTF8.GetString(vetXML);
            envXML = envXML.Replace("<?xml version=\"1.0\"?>", "");
            envXML = envXML.Replace("<string>&lt;", "<");
            envXML = envXML.Replace("&lt;", "<");
            envXML = envXML.Replace("&gt;", ">");
            envXML = envXML.Replace("</string>", "");
            envXML = envXML.Replace("\"<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><ConsultaNfe soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">", "");
            List<string> listaDeTags = new List<string> { "usuario", "pass", "prf", "usr", "ctr", "tipo" };
            string xmlEnvioFiltrado = FiltrarXml(envXML, listaDeTags);
            nfsecomum.Log.WriteLine($"ENVIO convertido\r\n{OcultaSenha(xmlEnvioFiltrado)}");
            proxy_consultanfse.webservice ws = new proxy_consultanfse.webservice();
            url = url + "wsnfeconsultaxml.php";
            ws.Url = url;
            string result = Transmite(url, certificado, "ConsultaNfe", xmlEnvioFiltrado);
            nfsecomum.Log.WriteLine($"RESPOSTA\r\n{result}");
            // Besides building the reply, this converter writes its own converted copy directly
            // under controle, keyed by nfenumero.
            resposta = ConverteConsultarNfseRpsRespostaOrig(result, envio);
            nfsecomum.Log.WriteLine($"RESPOSTA convertida\r\n{resposta}");
            try
            {
                // This save follows the same rules as the one in BeltaroConsultarLoteRps,
                // including the qualified-name lookup and a catch that only logs.
                string cnpj = envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item;
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(result);
                XmlNodeList nfeControleList = xml.GetElementsByTagName("nfecontrole");
                XmlNodeList nfeNumeroList = xml.GetElementsByTagName("nfenumero");
                if (nfeControleList.Count > 0 && !string.IsNullOrEmpty(nfeControleList[0].InnerText))
                {
                    Directory.CreateDirectory("controle\\" + cnpj);
                    string arquivo = cnpj + "." + nfeNumeroList[0].InnerText;
                    StreamWriter sw = new StreamWriter("controle\\" + cnpj + "\\" + arquivo);
                    sw.WriteLine(result);
                    sw.Close();
                    nfsecomum.Log.WriteLine($"Arquivo salvo com sucesso ! nfecontrole: {nfeControleList[0].InnerText} nfenumero: {nfeNumeroList[0].InnerText}");
                }
            }
            catch (Exception e)
            {
                nfsecomum.Log.WriteLine($"Erro ao salvar arquivo de consulta lote: {e.Message}");
            }
        }

        // Consulta NFSE (não implementado)
        public void BeltaroConsultarNfse(nfsetipos.BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            nfsecomum.Log.WriteLine("plugin_melrodex BeltaroConsultarNfse " + VERSAO);
            resposta = nfsecomum.Rotinas.OperacaoNaoImplementada("ConsultarNfse");
        }

        /// <summary>
        /// Cancels a note by one of two routes, chosen per provider CNPJ by the
        /// CancelarPorNumeroDeControle setting. One route sends the control number read from
        /// controle\&lt;CNPJ&gt;\ with tipo 1; the other sends the RPS number read from a converted
        /// consult reply with tipo 2. When the needed file cannot be read, the reply is built
        /// locally and the service is not called.
        /// </summary>
        public void BeltaroCancelarNfse(nfsetipos.BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            nfsecomum.Log.WriteLine("plugin_melrodex BeltaroCancelarNfse " + VERSAO);
            // Verifica se o modo é cancelamento por número de controle
            string cancelarPorControle = Funcoes.FunGenericas.BuscaComplementosConfigurador(envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item, "CancelarPorNumeroDeControle");
            string origString = "";
            // The setting is compared ignoring case, so "Sim" and "SIM" also select this route.
            // The same test picks the response converter after the call.
            if (cancelarPorControle.Equals("sim", StringComparison.OrdinalIgnoreCase))
            {
                origString = ConverteCancelarNfsePorNumeroControleEnvio(envio);
                // Both error texts of the control-number converter contain "erro", which is how a
                // failed lookup is told apart from a request fragment.
                if (origString.Contains("erro"))
                {
                    resposta = "<CancelarNfseResposta xmlns=\"" + NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>Erro ao cancelar a NF</Mensagem><Correcao>" + origString + "</Correcao></MensagemRetorno></ListaMensagemRetorno></CancelarNfseResposta>";
                    return;
                }
            }
            else
            {
                origString = ConverteCancelarNfseEnvio(envio);
                // The RPS-number converter signals a file it could not read or parse by returning
                // a ListaMensagemRetorno fragment, which is wrapped as it stands.
                if (origString.StartsWith("<ListaMensagemRetorno>"))
                {
                    resposta = "<CancelarNfseResposta xmlns=\"" + NAMESPACE + "\">" + origString + "</CancelarNfseResposta>";
                    return;
                }
            }
            // The request fragment has no single root, so it does not go through FiltrarXml. It
            // only goes through the string serialization and unescaping, then straight into
            // Transmite's CancelaNfe element.
            Stream memstr = new MemoryStream(512000);
            XmlSerializer xmlSer = new XmlSerializer(typeof(string));
            xmlSer.Serialize(memstr, origString);
            memstr.Seek(0, SeekOrigin.Begin);
            byte[] vetXML = new byte[memstr.Length];
            memstr.Read(vetXML, 0, (int)memstr.Length);
            string envXML = Encoding.UTF8.GetString(vetXML);
            envXML = envXML.Replace("<?xml version=\"1.0\"?>", "");
            envXML = envXML.Replace("<string>&lt;", "<");
            envXML = envXML.Replace("&lt;", "<");
            envXML = envXML.Replace("&gt;", ">");
            envXML = envXML.Replace("</string>", "");
            envXML = envXML.Replace("\"<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><CancelaNfe soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">", "");
            nfsecomum.Log.WriteLine("ENVIO convertido\r\n" + OcultaSenha(envXML));
            proxy_consultanfse.webservice ws = new proxy_consultanfse.webservice();
            url = url + "wsnfecancela.php";
            ws.Url = url;
            string result = Transmite(url, certificado, "CancelaNfe", envXML);
            nfsecomum.Log.WriteLine("RESPOSTA\r\n" + result);
            // The control-number route expects an okk element whose text starts with "www". The
            // other route accepts either an nfecontrole element or a return text containing the
            // service host name.
            if (cancelarPorControle.Equals("sim", StringComparison.OrdinalIgnoreCase))
            {
                resposta = ConverteCancelarNfsePorControleResposta(result, envio);
            }
            else
            {
                resposta = ConverteCancelarNfseRespostaOrig(result, envio);
            }
            nfsecomum.Log.WriteLine("RESPOSTA convertida\r\n" + resposta);
        }

        // Conversão para EnviarLoteRpsEnvio
        public EnvNfe ConverteEnviarLoteRpsEnvio(nfsetipos.BeltaroEnviarLoteRpsEnvio orig)
        {
            // The per-CNPJ configurator settings read here serve two purposes. ReceitaBruta,
            // DataInicioAtividade and Anexo are sent only for Simples Nacional providers;
            // CNPJPrefeitura fills prf. Anexo is upper-cased, so the value goes out the same way
            // whatever case was configured.
            string ReceitaBruta = Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "ReceitaBruta");
            string DataInicioAtividade = Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "DataInicioAtividade");
            string Anexo = Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "Anexo").ToUpper();
            EnvNfe dest = new EnvNfe();
            string cnpjPrefeitura = Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "CNPJPrefeitura");
            // Production sends the host's credentials and formatted CNPJs. Other environments send
            // fixed placeholder identities and empty credentials. In both cases ctr is the first
            // RPS number, which the consult by RPS later sends back.
            if (orig.Ambiente.Equals("p"))
            {
                dest.prf = formataCpfCnpj(cnpjPrefeitura);
                dest.usuario = orig.Credenciais.Usuario;
                dest.pass = orig.Credenciais.Senha;
                dest.usr = formataCpfCnpj(orig.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item);
                dest.ctr = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero;
            }
            else
            {
                dest.prf = "00.000.000/0000-00";
                dest.usuario = "";
                dest.pass = "";
                dest.usr = "57.657.017/0001-33";
                dest.ctr = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero;
            }
            // All buyer fields come from the first RPS and the first ComplementoRps entry, however
            // many RPS the lot holds. ie defaults to a single space when no state registration is
            // given. Absent optional text such as im, cpl, fon and mail becomes an empty string.
            dest.cnpj = formataCpfCnpj(orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.IdentificacaoTomador.CpfCnpj.Item);
            dest.cnpjn = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.RazaoSocial;
            dest.ie = " ";
            if (orig.ComplementoRps[0].InscricaoEstadualTomador != null)
                dest.ie = orig.ComplementoRps[0].InscricaoEstadualTomador;
            dest.im = !string.IsNullOrEmpty(orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.IdentificacaoTomador.InscricaoMunicipal) ? orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.IdentificacaoTomador.InscricaoMunicipal : "";
            dest.lgr = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Endereco;
            dest.num = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Numero;
            dest.cpl = !string.IsNullOrEmpty(orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Complemento) ? orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Complemento : "";
            dest.bai = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Bairro;
            dest.cid = orig.ComplementoRps[0].NomeMunicipioTomador;
            dest.est = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Uf;
            dest.cep = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Endereco.Cep;
            dest.fon = !string.IsNullOrEmpty(orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Contato.Telefone) ? orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Contato.Telefone : "";
            dest.mail = !string.IsNullOrEmpty(orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Contato.Email) ? orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Tomador.Contato.Email : "";
            // In this custom pattern, '/' is the current culture's date separator, so the text
            // depends on the culture of the process.
            dest.dat = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.DataEmissao.ToString("dd/MM/yyyy");
            // The twelve f triples and eight item slots start blank or zero so that XmlSerializer,
            // which skips null strings, emits every element even when no service fills it. The tax
            // bases and amounts start at zero because the loop below only adds to them.
            dest.f1n = ""; dest.f1d = ""; dest.f1v = "";
            dest.f2n = ""; dest.f2d = ""; dest.f2v = "";
            dest.f3n = ""; dest.f3d = ""; dest.f3v = "";
            dest.f4n = ""; dest.f4d = ""; dest.f4v = "";
            dest.f5n = ""; dest.f5d = ""; dest.f5v = "";
            dest.f6n = ""; dest.f6d = ""; dest.f6v = "";
            dest.f7n = ""; dest.f7d = ""; dest.f7v = "";
            dest.f8n = ""; dest.f8d = ""; dest.f8v = "";
            dest.f9n = ""; dest.f9d = ""; dest.f9v = "";
            dest.f10n = ""; dest.f10d = ""; dest.f10v = "";
            dest.f11n = ""; dest.f11d = ""; dest.f11v = "";
            dest.f12n = ""; dest.f12d = ""; dest.f12v = "";
            // Inicializa os itens de serviço
            dest.item1 = ""; dest.aliq1 = 0; dest.val1 = 0; dest.iteser1 = ""; dest.alqser1 = 0; dest.valser1 = 0;
            dest.item2 = ""; dest.aliq2 = 0; dest.val2 = 0; dest.iteser2 = ""; dest.alqser2 = 0; dest.valser2 = 0;
            dest.item3 = ""; dest.aliq3 = 0; dest.val3 = 0; dest.iteser3 = ""; dest.alqser3 = 0; dest.valser3 = 0;
            dest.item4 = ""; dest.aliq4 = 0; dest.val4 = 0; dest.iteser4 = ""; dest.alqser4 = 0; dest.valser4 = 0;
            dest.item5 = ""; dest.aliq5 = 0; dest.val5 = 0; dest.iteser5 = ""; dest.alqser5 = 0; dest.valser5 = 0;
            dest.item6 = ""; dest.aliq6 = 0; dest.val6 = 0; dest.iteser6 = ""; dest.alqser6 = 0; dest.valser6 = 0;
            dest.item7 = ""; dest.aliq7 = 0; dest.val7 = 0; dest.iteser7 = ""; dest.alqser7 = 0; dest.valser7 = 0;
            dest.item8 = ""; dest.aliq8 = 0; dest.val8 = 0; dest.iteser8 = ""; dest.alqser8 = 0; dest.valser8 = 0;
            dest.binss = 0M; dest.birrf = 0M; dest.bcsll = 0M; dest.bpis = 0M; dest.bcofins = 0M;
            dest.inss = 0M; dest.irrf = 0M; dest.csll = 0M; dest.pis = 0M; dest.cofins = 0M;

            // AgruparServicos is compared case-sensitively with "sim", unlike the cancel setting,
            // so "Sim" leaves grouping off.
            string agruparServ = Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "AgruparServicos");
            // Preenche os itens conforme os serviços complementares
            for (int i = 0; i < orig.EnviarLoteRpsEnvio.LoteRps.QuantidadeRps; i++)
            {
                // Totals are added on every pass of both loops, while slot fields are assigned.
                // Repeated outer passes therefore leave each slot at the last value written, but
                // raise the totals each time. For a lot with one RPS, each complement is counted
                // exactly once.
                var optanteSimples = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.OptanteSimplesNacional;
                for (int j = 0; j < orig.ComplementoServicos.Length; j++)
                {
                    // There are three layouts. A Simples provider without grouping puts complement
                    // j in slot j+1, with the fixed code 52.00 in both item and iteser. Grouping
                    // puts everything in slot 1. Otherwise slot j+1 gets the RPS item code and no
                    // iteser values. The default case covers j=0 and also any j of 8 or more, so a
                    // ninth complement overwrites slot 1's values while its amounts still join the
                    // totals.
                    if (optanteSimples == 1 && !agruparServ.Equals("sim"))
                    {
                        switch (j)
                        {
                            case 1:
                                dest.item2 = "52.00";
                                dest.aliq2 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val2 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser2 = "52.00";
                                dest.alqser2 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser2 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                // Every layout fills the bases by the same rule. The INSS and IR
                                // bases take the complement's withheld amounts; the CSLL, PIS and
                                // COFINS bases take its service value; each amount field adds the
                                // matching value. For example, complements of 100 and 50 with PIS
                                // of 0.65 and 0.33 give bpis 150 and pis 0.98.
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                            case 2:
                                dest.item3 = "52.00";
                                dest.aliq3 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val3 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser3 = "52.00";
                                dest.alqser3 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser3 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                            case 3:
                                dest.item4 = "52.00";
                                dest.aliq4 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val4 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser4 = "52.00";
                                dest.alqser4 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser4 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                            case 4:
                                dest.item5 = "52.00";
                                dest.aliq5 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val5 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser5 = "52.00";
                                dest.alqser5 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser5 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                            case 5:
                                dest.item6 = "52.00";
                                dest.aliq6 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val6 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser6 = "52.00";
                                dest.alqser6 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser6 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                            case 6:
                                dest.item7 = "52.00";
                                dest.aliq7 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val7 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser7 = "52.00";
                                dest.alqser7 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser7 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                            case 7:
                                dest.item8 = "52.00";
                                dest.aliq8 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val8 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser8 = "52.00";
                                dest.alqser8 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser8 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                            default:
                                dest.item1 = "52.00";
                                dest.aliq1 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.val1 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.iteser1 = "52.00";
                                dest.alqser1 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                dest.valser1 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                break;
                        }
                    }
                    else
                    {
                        // Grouped, slot 1 carries the RPS item code and the summed value:
                        // complements worth 100 and 50 give val1 150. For a Simples provider, the
                        // code moves to iteser1, item1 becomes 52.00, valser1 sums the same values
                        // and alqser1 is fixed at 5.00.
                        if (agruparServ.Equals("sim"))
                        {
                            dest.item1 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                            if (optanteSimples == 1)
                            {
                                dest.iteser1 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                dest.item1 = "52.00";
                                dest.valser1 += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                dest.alqser1 = 5.00M;
                            }
                            dest.aliq1 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                            dest.val1 += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                            dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                            dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                            dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                            dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                            dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                            dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                            dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                            dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                            dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                            dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                        }
                        else
                        {
                            // This is the ungrouped, non-Simples layout. It uses the same slot
                            // numbering as the Simples switch but sends the RPS item code. iteser,
                            // alqser and valser keep their blank and zero starting values.
                            switch (j)
                            {
                                case 1:
                                    dest.item2 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq2 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val2 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                                case 2:
                                    dest.item3 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq3 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val3 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                                case 3:
                                    dest.item4 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq4 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val4 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                                case 4:
                                    dest.item5 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq5 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val5 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                                case 5:
                                    dest.item6 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq6 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val6 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                                case 6:
                                    dest.item7 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq7 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val7 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                                case 7:
                                    dest.item8 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq8 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val8 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                                default:
                                    dest.item1 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.ItemListaServico;
                                    dest.aliq1 = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota;
                                    dest.val1 = orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.binss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.birrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.bcsll += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bpis += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.bcofins += orig.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    dest.inss += orig.ComplementoServicos[j].Servico.Valores.ValorInss;
                                    dest.irrf += orig.ComplementoServicos[j].Servico.Valores.ValorIr;
                                    dest.csll += orig.ComplementoServicos[j].Servico.Valores.ValorCsll;
                                    dest.pis += orig.ComplementoServicos[j].Servico.Valores.ValorPis;
                                    dest.cofins += orig.ComplementoServicos[j].Servico.Valores.ValorCofins;
                                    break;
                            }
                        }
                    }
                }
                // These fields are reassigned on every outer pass, from the first RPS only. The
                // place code stays 0000 when the provider's municipality code equals the
                // service's. Otherwise it becomes the description found by looking up the
                // provider's municipality name, or empty when the lookup finds nothing.
                dest.loc = "0000";
                int codMunPrest = orig.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio;
                int codMunServ = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.CodigoMunicipio;
                if (codMunPrest != codMunServ)
                    dest.loc = RetornaDescTXT(orig.ComplementoLote.NomeMunicipioPrestador, "Municipios_Melrodex.txt");
                // ret is "SIM" only when ResponsavelRetencao equals 1 as an sbyte. issret below
                // copies ValorIss only in that case and is zero otherwise.
                if (orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.ResponsavelRetencao.Equals((sbyte)1))
                    dest.ret = "SIM";
                else
                    dest.ret = "NAO";
                dest.txt = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Discriminacao;
                dest.val = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.ValorServicos;
                dest.valtrib = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.ValorServicos;
                dest.iss = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.ValorIss;
                dest.issret = dest.ret.Equals("SIM") ? orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.ValorIss : 0;
                dest.desci = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.DescontoIncondicionado;
                dest.desco = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.DescontoCondicionado;
                // The INSS and IR rates reuse the RPS Aliquota and are sent only when the matching
                // base from the loop is non-zero. The CSLL, PIS and COFINS rates come instead from
                // complement fields matched by the RPS number, series and type.
                dest.ainss = !dest.binss.Equals(0M) ? orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota : 0;
                dest.airrf = !dest.birrf.Equals(0M) ? orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.Valores.Aliquota : 0;
                var rpsIdentificacao = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps;
                string aliquotaCsll = Funcoes.FunGenericas.BuscaCampoComplementoRps(orig, "AliquotaCSLL", rpsIdentificacao.Numero, rpsIdentificacao.Serie, rpsIdentificacao.Tipo);
                string aliquotaPis = Funcoes.FunGenericas.BuscaCampoComplementoRps(orig, "AliquotaPIS", rpsIdentificacao.Numero, rpsIdentificacao.Serie, rpsIdentificacao.Tipo);
                string aliquotaCofins = Funcoes.FunGenericas.BuscaCampoComplementoRps(orig, "AliquotaCOFINS", rpsIdentificacao.Numero, rpsIdentificacao.Serie, rpsIdentificacao.Tipo);
                // ParseToDecimal returns 0 for text it cannot read, the same result as an absent
                // field.
                dest.acsll = string.IsNullOrEmpty(aliquotaCsll) ? 0 : ParseToDecimal(aliquotaCsll);
                dest.apis = string.IsNullOrEmpty(aliquotaPis) ? 0 : ParseToDecimal(aliquotaPis);
                dest.acofins = string.IsNullOrEmpty(aliquotaCofins) ? 0 : ParseToDecimal(aliquotaCofins);
                dest.paisest = "";
                // paisest stays empty unless a country code other than the constant 1058 is
                // present.
                if (!string.IsNullOrEmpty(orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.CodigoPais) && !orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.CodigoPais.Equals("1058"))
                {
                    dest.paisest = orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.CodigoPais;
                }
                dest.ssrecbr = "";
                dest.ssanexo = "";
                dest.ssdtini = "";
                dest.percded = "";
                dest.itemsac1 = ""; dest.itemsaq1 = ""; dest.itemsav1 = ""; dest.itemsat1 = "";
                dest.itemsac2 = ""; dest.itemsaq2 = ""; dest.itemsav2 = ""; dest.itemsat2 = "";
                dest.itemsac3 = ""; dest.itemsaq3 = ""; dest.itemsav3 = ""; dest.itemsat3 = "";
                dest.itemsac4 = ""; dest.itemsaq4 = ""; dest.itemsav4 = ""; dest.itemsat4 = "";
                dest.itemsac5 = ""; dest.itemsaq5 = ""; dest.itemsav5 = ""; dest.itemsat5 = "";
                dest.sslimite = "NAO";
                dest.descoutros = 0;
                // The Simples fields are filled only when RPS i is flagged as a Simples provider.
                // They were reset earlier in the same pass, so the last RPS in the lot decides
                // whether they are sent. Empty settings fall back to empty strings.
                if (orig.EnviarLoteRpsEnvio.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.OptanteSimplesNacional.Equals((sbyte)1))
                {
                    dest.ssrecbr = !string.IsNullOrEmpty(ReceitaBruta) ? ReceitaBruta : "";
                    dest.ssanexo = !string.IsNullOrEmpty(Anexo) ? Anexo : "";
                    dest.ssdtini = !string.IsNullOrEmpty(DataInicioAtividade) ? DataInicioAtividade : "";
                }
            }
            return dest;
        }

        // Conversão para ConsultarLoteRpsEnvio
        public string ConverteConsultarLoteRpsEnvio(nfsetipos.BeltaroConsultarLoteRpsEnvio orig)
        {
            // Credentials and identifiers are concatenated without escaping. The envelope opening
            // appears twice, separated by a quote. BeltaroConsultarLoteRps cuts the second copy
            // before parsing, so this text only works through that pipeline. tipo is fixed at 2,
            // and ctr is the protocol, which for accepted lots is the control number.
            return "<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><ConsultaNfe soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\"<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><ConsultaNfe soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><usuario>" + orig.Credenciais.Usuario + "</usuario><pass>" + orig.Credenciais.Senha + "</pass><prf>" + formataCpfCnpj(Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item, "CNPJPrefeitura")) + "</prf><usr>" + formataCpfCnpj(orig.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item) + "</usr><ctr>" + orig.ConsultarLoteRpsEnvio.Protocolo + "</ctr><tipo>2</tipo></ConsultaNfe></soapenv:Body></soapenv:Envelope>";
        }

        // Conversão para ConsultarNfseRpsEnvio
        public string ConverteConsultarNfseRpsEnvio(nfsetipos.BeltaroConsultarNfseRpsEnvio orig)
        {
            // Same envelope as the lot consult, but ctr is the RPS number, the same value
            // BeltaroEnviarLoteRps sent as ctr.
            return "<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><ConsultaNfe soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">\"<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><ConsultaNfe soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><usuario>" + orig.Credenciais.Usuario + "</usuario><pass>" + orig.Credenciais.Senha + "</pass><prf>" + formataCpfCnpj(Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item, "CNPJPrefeitura")) + "</prf><usr>" + formataCpfCnpj(orig.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item) + "</usr><ctr>" + orig.ConsultarNfseRpsEnvio.IdentificacaoRps.Numero + "</ctr><tipo>2</tipo></ConsultaNfe></soapenv:Body></soapenv:Envelope>";
        }

        // Conversão para CancelarNfseEnvio
        public string ConverteCancelarNfseEnvio(nfsetipos.BeltaroCancelarNfseEnvio orig)
        {
            // With FormataNumero set to exactly "sim", numbers longer than nine characters lose
            // their first four characters and then any leading zeros. For example, "123400000056"
            // becomes "00000056" and then "56", so the file looked up is <CNPJ>.56.
            string numNfse = orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;
            if (Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item, "FormataNumero") == "sim")
            {
                numNfse = FormataNumero(numNfse).TrimStart('0');
            }
            string origStr = "";
            string cnpj = orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item;
            string chave = cnpj + "." + numNfse;
            // A directory named like the file is checked first. When there is none, the file is
            // read directly from controle, where the consult converters write their converted
            // replies.
            string path = "controle\\" + chave;
            if (!Directory.Exists(path))
                path = "controle";
            nfsecomum.Log.WriteLine("Chave = " + chave);
            nfsecomum.Log.WriteLine("Diretorio = " + path);
            nfsecomum.Log.WriteLine("Diretorio Completo = " + path + "\\" + chave);
            try
            {
                StreamReader sr = new StreamReader(path + "\\" + chave);
                origStr = sr.ReadToEnd();
                sr.Close();
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(origStr);
                // In a converted consult reply, the first Numero is the NFS-e number and the
                // second is the RPS number under IdentificacaoRps, so index 1 yields the RPS
                // number. With fewer than two Numero elements the index returns null and the
                // access throws.
                XmlNodeList numeroNodes = xml.GetElementsByTagName("Numero", "*");
                gsNumeroRps = numeroNodes[1].InnerText;
            }
            catch
            {
                // Every failure gives this same "not found" text: no file, an unreadable file, or
                // no second Numero. The caller recognizes it by its ListaMensagemRetorno start.
                origStr = "<ListaMensagemRetorno><MensagemRetorno><Codigo>99</Codigo><Mensagem>Arquivo " + chave + " não encontrado na pasta controle!</Mensagem><Correcao>Verifique mensagem retornada</Correcao></MensagemRetorno></ListaMensagemRetorno>";
                return origStr;
            }
            // The fragment has no root element. ctr is the RPS number without leading zeros, tipo
            // is 2, and obs carries the cancellation code.
            return "<usuario>" + orig.Credenciais.Usuario + "</usuario><pass>" + orig.Credenciais.Senha + "</pass><prf>" + formataCpfCnpj(Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item, "CNPJPrefeitura")) + "</prf><usr>" + formataCpfCnpj(orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item) + "</usr><ctr>" + gsNumeroRps.TrimStart('0') + "</ctr><tipo>2</tipo><obs>" + orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.CodigoCancelamento + "</obs>";
        }

        // Conversão para cancelamento por número de controle
        public string ConverteCancelarNfsePorNumeroControleEnvio(nfsetipos.BeltaroCancelarNfseEnvio orig)
        {
            // Unlike the other route, this one always applies FormataNumero. It reads from the
            // per-CNPJ folder written by the two consult methods, for example
            // controle\<CNPJ>\<CNPJ>.56.
            string numNfse = orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;
            string usr = formataCpfCnpj(orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item);
            string prf = formataCpfCnpj(Funcoes.FunGenericas.BuscaComplementosConfigurador(orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item, "CNPJPrefeitura"));
            string numNfseCmp = FormataNumero(numNfse).TrimStart('0');
            string origStr = "";
            string cnpj = orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item;
            string chave = cnpj + "." + numNfseCmp;
            string path = "controle\\" + cnpj + "\\" + chave;
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    origStr = sr.ReadToEnd();
                    sr.Close();
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(origStr);
                    XmlNodeList controleList = xml.GetElementsByTagName("nfecontrole");
                    XmlNodeList numeroList = xml.GetElementsByTagName("nfenumero");
                    // These log lines read element 0 before the count test. A file without
                    // nfecontrole or nfenumero therefore throws here and is reported through the
                    // [2] message rather than [1].
                    nfsecomum.Log.WriteLine("Numero controle para cancelar: " + controleList[0].InnerText);
                    nfsecomum.Log.WriteLine("Numero nota recebido : " + numNfseCmp);
                    nfsecomum.Log.WriteLine("Numero nota do arquivo : " + numeroList[0].InnerText);
                    // The saved nfenumero must equal the requested number after the same trimming.
                    // A match sends tipo 1 with the control number as ctr.
                    if (controleList.Count > 0 && numeroList.Count > 0 && numeroList[0].InnerText.Equals(numNfseCmp))
                    {
                        origStr = "<usuario>" + orig.Credenciais.Usuario + "</usuario><pass>" + orig.Credenciais.Senha + "</pass><prf>" + prf + "</prf><usr>" + usr + "</usr><ctr>" + controleList[0].InnerText + "</ctr><tipo>1</tipo><obs>" + orig.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.CodigoCancelamento + "</obs>";
                    }
                    else
                    {
                        origStr = "[1] - erro ao cancelar nfse: \n A nota fiscal " + numNfseCmp + " nao foi localizada no diretorio " + path + ".\nEfetue uma consulta por lote ou por RPS, verifique se a nota foi salva no diretório e tente novamente.";
                    }
                }
            }
            catch (Exception e)
            {
                nfsecomum.Log.WriteLine("Erro [ConverteCancelarNfsePorNumeroControleEnvio]: " + e.Message);
                // Failing to open, read or parse the file all give this [2] text. Both numbered
                // texts name the path and contain "erro" for the caller's check.
                origStr = "[2] - erro ao cancelar nfse: \n A nota fiscal " + numNfseCmp + " nao foi localizada no diretorio " + path + ".\nEfetue uma consulta por lote ou por RPS, verifique se a nota foi salva no diretório e tente novamente.";
                return origStr;
            }
            return origStr;
        }

        // Método de transmissão comum
        private string Transmite(string url, X509Certificate2 certificado, string operacao, string xml)
        {
            // The caller's body goes, as raw text, inside an element named after the operation
            // that carries the SOAP encodingStyle attribute. The body must therefore already be
            // well-formed element text.
            string posted = "<soapenv:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header/><soapenv:Body><" + operacao + " soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" + xml + "</" + operacao + "></soapenv:Body></soapenv:Envelope>";
            nfsecomum.Log.WriteLine("URL DO SOAP: " + url);
            nfsecomum.Log.WriteLine("SOAP Enviado\r\n" + OcultaSenha(posted));
            // These ServicePointManager settings are static and affect every later request the
            // process makes, not only this one. The validation callback is installed only on https
            // calls, but it stays in place afterwards.
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            HttpWebRequest hwrequest = (HttpWebRequest)WebRequest.Create(url);
            if (url.StartsWith("https"))
            {
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(ValidaCertificado);
                // The client certificate is attached only for https URLs; a plain http URL sends
                // none.
                hwrequest.ClientCertificates.Add(certificado);
            }
            hwrequest.Method = "POST";
            hwrequest.ContentType = "text/xml;charset=UTF-8";
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] dataBytes = encoding.GetBytes(posted);
            // ContentLength is the UTF-8 byte count, not the character count. For example, "ç"
            // counts as two bytes, so the header matches what is written.
            hwrequest.ContentLength = dataBytes.Length;
            string result = "";
            try
            {
                // Only WebException is caught. An error HTTP status makes GetResponse throw one,
                // and the body of that error response is not read. Other exceptions reach the
                // calling operation, which has no handler around this call.
                Stream stream = hwrequest.GetRequestStream();
                stream.Write(dataBytes, 0, dataBytes.Length);
                stream.Close();
                WebResponse webResponse = hwrequest.GetResponse();
                // The reader uses UTF-8 with byte-order-mark detection and does not look at the
                // charset the response declares.
                StreamReader streamResponse = new StreamReader(webResponse.GetResponseStream());
                result = streamResponse.ReadToEnd();
                streamResponse.Close();
            }
            catch (WebException wex)
            {
                nfsecomum.Log.WriteLine("WebException: " + wex.Message);
                // Devolve o erro na forma do retorno do município, que cada conversão de resposta lê como erro.
                result = "<return><okk>Erro de comunicação com o web service: " + wex.Status + ". Verificar o log do integrador.</okk></return>";
            }
            return result;
        }

        // Métodos auxiliares

        public string formataCpfCnpj(string item)
        {
            // Only 11- or 14-character inputs are masked, as CPF or CNPJ, and leading zeros are
            // kept: "01234567890" becomes "012.345.678-90", and "12345678901234" becomes
            // "12.345.678/9012-34". Other lengths, including text already formatted, come back
            // unchanged. An 11- or 14-character value containing non-digits makes ToUInt64 throw.
            if (item.Length == 11)
                return System.Convert.ToUInt64(item).ToString(@"000\.000\.000\-00");
            else if (item.Length == 14)
                return System.Convert.ToUInt64(item).ToString(@"00\.000\.000\/0000\-00");
            else
                return item;
        }

        /// <summary>
        /// Reads the file relative to the working directory and finds the first line whose text
        /// before the first hyphen equals cod exactly (case-sensitive, untrimmed). It returns the
        /// part after that hyphen, up to any next hyphen: "Abc-Def-1" matched by "Abc" gives "Def".
        /// The result is empty when nothing matches or the file cannot be read. A matching line
        /// without a hyphen also ends in the catch with an empty result.
        /// </summary>
        public string RetornaDescTXT(string cod, string nomeArq)
        {
            string desc = "";
            try
            {
                StreamReader sr = new StreamReader(nomeArq);
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    var parts = line.Split('-');
                    if (parts[0].Equals(cod))
                    {
                        desc = parts[1];
                        break;
                    }
                }
                sr.Close();
                if (string.IsNullOrEmpty(desc))
                {
                    nfsecomum.Log.WriteLine("Não foi encontrado o Código no arquivo.");
                }
            }
            catch
            {
                nfsecomum.Log.WriteLine("Arquivo não encontrado.");
            }
            return desc;
        }

        /// <summary>
        /// Rebuilds a ConsultarLoteRpsResposta from the reply's first nfenumero, nfeautenticacao,
        /// nfedata and nfenumerorps. Situation is 4, series A1 and type 1 are fixed, and the
        /// nfedata text is suffixed with T00:00:00 as it stands. The converted text is also written
        /// to controle\&lt;CNPJ&gt;.&lt;nfenumero&gt;, the file ConverteCancelarNfseEnvio reads
        /// back.
        /// </summary>
        public string ConverteConsultarLoteRpsRespostaOrig(string respostaprimax, nfsetipos.BeltaroConsultarLoteRpsEnvio envio)
        {
            string resposta = "";
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(respostaprimax);
                XmlNodeList nfecontroleNodes = xml.GetElementsByTagName("nfecontrole", "*");
                XmlNodeList nfenumerorpsNodes = xml.GetElementsByTagName("nfenumerorps", "*");
                XmlNodeList nfenumeroNodes = xml.GetElementsByTagName("nfenumero", "*");
                XmlNodeList nfedataNodes = xml.GetElementsByTagName("nfedata", "*");
                XmlNodeList nfeautenticacaoNodes = xml.GetElementsByTagName("nfeautenticacao", "*");
                if (nfecontroleNodes != null && nfecontroleNodes.Count > 0)
                {
                    resposta = "<ConsultarLoteRpsResposta xmlns=\"" + NAMESPACE + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"nfse.xsd\"><Situacao>4</Situacao><ListaNfse>\n<CompNfse><Nfse><InfNfse><Numero>"
                              + nfenumeroNodes[0].InnerText + "</Numero><CodigoVerificacao>" + nfeautenticacaoNodes[0].InnerText +
                              "</CodigoVerificacao><DataEmissao>" + nfedataNodes[0].InnerText + "T00:00:00</DataEmissao><DeclaracaoPrestacaoServico><InfDeclaracaoPrestacaoServico><Rps><IdentificacaoRps><Numero>"
                              + nfenumerorpsNodes[0].InnerText + "</Numero><Serie>A1</Serie><Tipo>1</Tipo></IdentificacaoRps><DataEmissao>"
                              + nfedataNodes[0].InnerText + "T00:00:00</DataEmissao> <Status>0</Status></Rps><Competencia>" + nfedataNodes[0].InnerText
                              + "T00:00:00</Competencia></InfDeclaracaoPrestacaoServico></DeclaracaoPrestacaoServico></InfNfse></Nfse></CompNfse></ListaNfse></ConsultarLoteRpsResposta>";
                    // If any of those elements is absent, its list index returns null and the
                    // InnerText access throws, so the caller gets the E97 reply rather than a
                    // partial one.
                    if (!Directory.Exists("controle"))
                        Directory.CreateDirectory("controle");
                    string fileName = envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item + "." + nfenumeroNodes[0].InnerText;
                    StreamWriter sw = new StreamWriter("controle\\" + fileName);
                    sw.WriteLine(resposta);
                    sw.Close();
                }
                else
                {
                    // Without nfecontrole, the last return element's text becomes an E99 error
                    // with situation 1. With no return element either, the method returns an empty
                    // string.
                    XmlNodeList returnNodes = xml.GetElementsByTagName("return", "*");
                    foreach (XmlNode node in returnNodes)
                    {
                        resposta = "<ConsultarLoteRpsResposta xmlns=\"" + NAMESPACE + "\"><Situacao>1</Situacao><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>"
                                   + node.InnerText + "</Mensagem><Correcao>" + node.InnerText + "</Correcao></MensagemRetorno></ListaMensagemRetorno></ConsultarLoteRpsResposta>";
                    }
                }
            }
            catch (Exception e)
            {
                resposta = "<ConsultarLoteRpsResposta xmlns=\"" + NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E97</Codigo><Mensagem>" + e.Message + "</Mensagem></MensagemRetorno></ListaMensagemRetorno></ConsultarLoteRpsResposta>";
            }
            return resposta;
        }

        /// <summary>
        /// Same mapping as the lot converter, but without Situacao or ListaNfse. nfedata goes
        /// through DateTime.Parse with the current culture and is reformatted; text the culture
        /// cannot read throws into the E97 reply.
        /// </summary>
        public string ConverteConsultarNfseRpsRespostaOrig(string respostaprimax, nfsetipos.BeltaroConsultarNfseRpsEnvio envio)
        {
            string resposta = "";
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(respostaprimax);
                XmlNodeList nfecontroleNodes = xml.GetElementsByTagName("nfecontrole", "*");
                XmlNodeList nfenumerorpsNodes = xml.GetElementsByTagName("nfenumerorps", "*");
                XmlNodeList nfenumeroNodes = xml.GetElementsByTagName("nfenumero", "*");
                XmlNodeList nfedataNodes = xml.GetElementsByTagName("nfedata", "*");
                XmlNodeList nfeautenticacaoNodes = xml.GetElementsByTagName("nfeautenticacao", "*");
                if (nfecontroleNodes != null && nfecontroleNodes.Count > 0)
                {
                    DateTime dtnfedata = DateTime.Parse(nfedataNodes[0].InnerText);
                    resposta = "<ConsultarNfseRpsResposta xmlns=\"" + NAMESPACE + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"nfse.xsd\"><CompNfse><Nfse><InfNfse><Numero>"
                              + nfenumeroNodes[0].InnerText + "</Numero><CodigoVerificacao>" + nfeautenticacaoNodes[0].InnerText +
                              "</CodigoVerificacao><DataEmissao>" + dtnfedata.ToString("yyyy-MM-ddT00:00:00") + "</DataEmissao><DeclaracaoPrestacaoServico><InfDeclaracaoPrestacaoServico><Rps><IdentificacaoRps><Numero>"
                              + nfenumerorpsNodes[0].InnerText + "</Numero><Serie>A1</Serie><Tipo>1</Tipo></IdentificacaoRps><DataEmissao>"
                              + dtnfedata.ToString("yyyy-MM-ddT00:00:00") + "</DataEmissao> <Status>0</Status></Rps><Competencia>" + dtnfedata.ToString("yyyy-MM-ddT00:00:00")
                              + "</Competencia></InfDeclaracaoPrestacaoServico></DeclaracaoPrestacaoServico></InfNfse></Nfse></CompNfse></ConsultarNfseRpsResposta>";
                    if (!Directory.Exists("controle"))
                        Directory.CreateDirectory("controle");
                    string fileName = envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item + "." + nfenumeroNodes[0].InnerText;
                    StreamWriter sw = new StreamWriter("controle\\" + fileName);
                    sw.WriteLine(resposta);
                    sw.Close();
                }
                else
                {
                    XmlNodeList returnNodes = xml.GetElementsByTagName("return", "*");
                    foreach (XmlNode node in returnNodes)
                    {
                        resposta = "<ConsultarNfseRpsResposta xmlns=\"" + NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>"
                                   + node.InnerText + "</Mensagem><Correcao></Correcao></MensagemRetorno></ListaMensagemRetorno></ConsultarNfseRpsResposta>";
                    }
                }
            }
            catch (Exception e)
            {
                resposta = "<ConsultarNfseRpsResposta xmlns=\"" + NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E97</Codigo><Mensagem>" + e.Message + "</Mensagem></MensagemRetorno></ListaMensagemRetorno></ConsultarNfseRpsResposta>";
            }
            return resposta;
        }

        /// <summary>
        /// Builds a cancellation confirmation from the request's identifiers, with the fixed
        /// CodigoCancelamento 2. It does so when the reply has nfecontrole, or when a return text
        /// contains the service host name. Any other return text becomes E99, and the last return
        /// element wins.
        /// </summary>
        public string ConverteCancelarNfseRespostaOrig(string respostaprimax, nfsetipos.BeltaroCancelarNfseEnvio envio)
        {
            string resposta = "";
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(respostaprimax);
                XmlNodeList nfecontroleNodes = xml.GetElementsByTagName("nfecontrole", "*");
                if (nfecontroleNodes != null && nfecontroleNodes.Count > 0)
                {
                    // DataHora is the local time at conversion, not a time taken from the service
                    // reply.
                    string datahora = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    resposta = "<CancelarNfseResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"" + NAMESPACE + "\">" +
                               "<RetCancelamento><NfseCancelamento versao=\"2.00\"><Confirmacao><Pedido><InfPedidoCancelamento Id=\"\"><IdentificacaoNfse>" +
                               "<Numero>" + envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero + "</Numero><CpfCnpj><Cnpj>" +
                               envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item + "</Cnpj></CpfCnpj><InscricaoMunicipal>" +
                               envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal + "</InscricaoMunicipal><CodigoMunicipio>" +
                               envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio + "</CodigoMunicipio></IdentificacaoNfse><CodigoCancelamento>2</CodigoCancelamento></InfPedidoCancelamento></Pedido><DataHora>"
                               + datahora + "</DataHora></Confirmacao></NfseCancelamento></RetCancelamento></CancelarNfseResposta>";
                }
                else
                {
                    XmlNodeList returnNodes = xml.GetElementsByTagName("return", "*");
                    foreach (XmlNode node in returnNodes)
                    {
                        if (node.InnerText.Contains("www.primaxonline.com.br"))
                        {
                            string datahora = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                            resposta = "<CancelarNfseResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"" + NAMESPACE + "\">" +
                                       "<RetCancelamento><NfseCancelamento versao=\"2.00\"><Confirmacao><Pedido><InfPedidoCancelamento Id=\"\"><IdentificacaoNfse>" +
                                       "<Numero>" + envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero + "</Numero><CpfCnpj><Cnpj>" +
                                       envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item + "</Cnpj></CpfCnpj><InscricaoMunicipal>" +
                                       envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal + "</InscricaoMunicipal><CodigoMunicipio>" +
                                       envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio + "</CodigoMunicipio></IdentificacaoNfse><CodigoCancelamento>2</CodigoCancelamento></InfPedidoCancelamento></Pedido><DataHora>"
                                       + datahora + "</DataHora></Confirmacao></NfseCancelamento></RetCancelamento></CancelarNfseResposta>";
                        }
                        else
                        {
                            resposta = "<CancelarNfseResposta xmlns=\"" + NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" +
                                       node.InnerText + "</Mensagem><Correcao>" + node.InnerText + "</Correcao></MensagemRetorno></ListaMensagemRetorno></CancelarNfseResposta>";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                resposta = "<CancelarNfseResposta xmlns=\"" + NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E97</Codigo><Mensagem>" +
                           e.Message + "</Mensagem><Correcao>Verifcar erro retornado!</Correcao></MensagemRetorno></ListaMensagemRetorno></CancelarNfseResposta>";
            }
            return resposta;
        }

        /// <summary>
        /// The reply is parsed outside any try, so a non-XML reply throws to BeltaroCancelarNfse
        /// and on to its caller. The first okk element anywhere decides the result. Text starting
        /// with "www", ignoring case, gives a confirmation shaped like the one in
        /// ConverteCancelarNfseRespostaOrig; any other text gives E99. With no okk element, an
        /// empty string is returned.
        /// </summary>
        public string ConverteCancelarNfsePorControleResposta(string resp, nfsetipos.BeltaroCancelarNfseEnvio envio)
        {
            string resposta = "";
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(resp);
            XmlNode okNode = xml.SelectSingleNode("//okk");
            if (okNode != null)
            {
                string texto = okNode.InnerText;
                if (texto.StartsWith("www", StringComparison.OrdinalIgnoreCase))
                {
                    string datahora = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    resposta = "<CancelarNfseResposta xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"" + NAMESPACE + "\">" +
                               "<RetCancelamento><NfseCancelamento versao=\"2.00\"><Confirmacao><Pedido><InfPedidoCancelamento Id=\"\"><IdentificacaoNfse>" +
                               "<Numero>" + envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero + "</Numero><CpfCnpj><Cnpj>" +
                               envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item + "</Cnpj></CpfCnpj><InscricaoMunicipal>" +
                               envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal + "</InscricaoMunicipal><CodigoMunicipio>" +
                               envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio + "</CodigoMunicipio></IdentificacaoNfse><CodigoCancelamento>2</CodigoCancelamento></InfPedidoCancelamento></Pedido><DataHora>"
                               + datahora + "</DataHora></Confirmacao></NfseCancelamento></RetCancelamento></CancelarNfseResposta>";
                }
                else
                {
                    resposta = "<CancelarNfseResposta xmlns=\"" + NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" +
                               texto + "</Mensagem><Correcao>" + texto + "</Correcao></MensagemRetorno></ListaMensagemRetorno></CancelarNfseResposta>";
                }
            }
            return resposta;
        }

        /// <summary>
        /// Numbers of ten or more characters lose their first four: "1234000056" becomes "000056".
        /// Nine characters or fewer pass through unchanged. The callers then trim leading zeros.
        /// </summary>
        private string FormataNumero(string psnumero)
        {
            if (psnumero.Length > 9)
            {
                return psnumero.Substring(4);
            }
            return psnumero;
        }

        // Método para filtrar o XML mantendo apenas o texto das tags permitidas.
        private string FiltrarXml(string xml, List<string> tagsPermitidas)
        {
            // The input must be one well-formed document, or LoadXml throws to the consult
            // operation. Only elements whose local name is in the list and that contain a text
            // node are copied. An empty element such as <usuario/> has no text node and is dropped
            // from the output.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // Cria um novo documento XML que conterá a mensagem filtrada
            XmlDocument novoDoc = new XmlDocument();
            XmlElement root = novoDoc.CreateElement("Root");
            novoDoc.AppendChild(root);

            // Percorre todos os nós de texto para identificar aqueles que pertençam a uma tag permitida
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("//*/text()"))
            {
                XmlElement parent = node.ParentNode as XmlElement;
                if (parent != null && tagsPermitidas.Contains(parent.LocalName))
                {
                    XmlElement novoElemento = novoDoc.CreateElement(parent.LocalName);
                    novoElemento.InnerText = node.Value;
                    root.AppendChild(novoElemento);
                }
            }
            // Removing the Root tags leaves a sequence of sibling elements. When nothing matched,
            // the empty Root serializes as "<Root />", which these Replace calls do not match.
            return novoDoc.OuterXml.Replace("<Root>", "").Replace("</Root>", "");
        }

        // Método para converter uma string para decimal de forma segura.
        private decimal ParseToDecimal(string valor)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            decimal resultado;
            // NumberStyles.Number with the invariant culture reads '.' as the decimal point and
            // ',' as a group separator, so "0.65" gives 0.65 but "0,65" gives 65. The result is
            // rounded to two places with Math.Round's default to-even rule, so "0.125" gives 0.12.
            // Unreadable text gives 0.
            if (decimal.TryParse(valor, System.Globalization.NumberStyles.Number, culture, out resultado))
                return Math.Round(resultado, 2);
            return 0;
        }

        // Oculta a senha antes de gravar o XML no log.
        private static string OcultaSenha(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return xml;
            // The match is non-greedy and single-line, so each pass element is masked separately,
            // even across line breaks, without swallowing the text between two of them. A pass tag
            // that carries attributes or a prefix is not matched, and null or empty input is
            // returned as it came.
            return Regex.Replace(xml, "<pass>.*?</pass>", "<pass>***</pass>", RegexOptions.Singleline);
        }
    }
}
