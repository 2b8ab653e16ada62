/*
 * Runs the plug-in's remote operations end to end against the local web service started by
 * stubs.Program.Inicia. Every test starts its own server, so that service's in-memory notes begin
 * empty each time. The operations depend on each other through files the plug-in writes under
 * controle in the working folder. A send stores the service's reply, a lot consultation stores the
 * issued NFSe, and cancellation reads that NFSe file. Tests therefore call Envia, ConsultaLote and
 * Cancela in the order each scenario needs.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using nfsetipos;
using Xunit;

namespace tests
{
    // Os jobs remotos, com os arquivos de exemplo, contra o stand-in do web service numa porta livre.
    public class JobsTests : Pasta
    {
        private readonly HttpListener servidor;
        private readonly string url;

        public JobsTests()
        {
            // Binding port 0 makes the OS pick a free port. The listener is stopped right away so
            // that HttpListener can take that port.
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            servidor = stubs.Program.Inicia(porta);
            url = "http://127.0.0.1:" + porta + "/";
        }

        /// <summary>
        /// The server is closed first, then the base class restores the previous folder and deletes
        /// the test folder.
        /// </summary>
        public override void Dispose()
        {
            servidor.Close();
            base.Dispose();
        }

        private string Envia(BeltaroEnviarLoteRpsEnvio envio)
        {
            string resposta = "";
            // No certificate is passed; the local server listens on plain HTTP.
            plugin.BeltaroEnviarLoteRps(envio, url, null, ref resposta);
            return resposta;
        }

        private string ConsultaLote()
        {
            string resposta = "";
            plugin.BeltaroConsultarLoteRps(Le<BeltaroConsultarLoteRpsEnvio>("consultarlote.xml"), url, null, ref resposta);
            return resposta;
        }

        private string Cancela()
        {
            string resposta = "";
            plugin.BeltaroCancelarNfse(Le<BeltaroCancelarNfseEnvio>("cancelar.xml"), url, null, ref resposta);
            return resposta;
        }

        [Fact]
        public void EnviaEmProducao()
        {
            string resposta = Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            Assert.Contains("<NumeroLote>101</NumeroLote><DataRecebimento>", resposta);
            Assert.Contains("<Protocolo>101</Protocolo>", resposta);
            // A production send leaves the service's reply in controle, in a file named after the
            // prestador's CNPJ digits with the control number 101 as extension.
            Assert.Contains("<nfecontrole>101</nfecontrole>", File.ReadAllText("controle\\11222333000181.101"));
        }

        [Fact]
        public void EnviaEmHomologacao()
        {
            BeltaroEnviarLoteRpsEnvio envio = Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml");
            envio.Ambiente = "h";
            // The homologation page only answers OK, yet the plug-in still returns lot 101,
            // today's date at midnight and protocol 101, the control number.
            Assert.Contains("<NumeroLote>101</NumeroLote><DataRecebimento>" + System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00</DataRecebimento><Protocolo>101</Protocolo>", Envia(envio));
        }

        [Fact]
        public void EnvioRecusadoPeloMunicipio()
        {
            // The first send stores control 101. Repeating it makes the service refuse, and its
            // message reaches the ABRASF reply as E99.
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            string resposta = Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>Numero de controle 101 ja utilizado pelo prestador 11.222.333/0001-81 </Mensagem>", resposta);
        }

        [Fact]
        public void ConsultaLotePeloProtocolo()
        {
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            string resposta = ConsultaLote();
            // Situacao 4 carries NFSe number 1, the first number the service gives this prestador,
            // and an 8-hex-digit verification code. The consultation also writes
            // controle\<CNPJ>\<CNPJ>.1, named by the NFSe number.
            Assert.Matches("<Situacao>4</Situacao><ListaNfse>\n<CompNfse><Nfse><InfNfse><Numero>1</Numero><CodigoVerificacao>[0-9A-F]{8}</CodigoVerificacao>", resposta);
            Assert.Contains("<Numero>101</Numero>", resposta);
            Assert.Contains("<nfenumero>1</nfenumero>", File.ReadAllText("controle\\11222333000181\\11222333000181.1"));
        }

        [Fact]
        public void ConsultaDeProtocoloDesconhecido()
        {
            // With nothing sent first, the service finds no note, and the plug-in reports Situacao
            // 1 together with the E99 message.
            Assert.Contains("<Situacao>1</Situacao><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>Nota de controle 101 nao encontrada", ConsultaLote());
        }

        [Fact]
        public void ConsultaNfsePorRps()
        {
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            string resposta = "";
            plugin.BeltaroConsultarNfseRps(Le<BeltaroConsultarNfseRpsEnvio>("consultarnfserps.xml"), url, null, ref resposta);
            Assert.Matches("<ConsultarNfseRpsResposta .*<Numero>1</Numero><CodigoVerificacao>[0-9A-F]{8}</CodigoVerificacao>.*<IdentificacaoRps><Numero>101</Numero>", resposta);
            // Data fora do padrão ISO na resposta do município: a competência sai convertida como a emissão.
            resposta = new plugins.plugin_melrodex().ConverteConsultarNfseRpsRespostaOrig("<r><nfecontrole>101</nfecontrole><nfenumerorps>101</nfenumerorps><nfenumero>1</nfenumero><nfedata>2026/12/10</nfedata><nfeautenticacao>7799A3E9</nfeautenticacao></r>", Le<BeltaroConsultarNfseRpsEnvio>("consultarnfserps.xml"));
            Assert.Contains("<DataEmissao>2026-12-10T00:00:00</DataEmissao> <Status>0</Status></Rps><Competencia>2026-12-10T00:00:00</Competencia>", resposta);
        }

        [Fact]
        public void CancelaAposConsulta()
        {
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            // This consultation writes the NFSe file that the cancellation reads;
            // CancelaSemConsulta shows what happens without it.
            ConsultaLote();
            Assert.Contains("<Confirmacao><Pedido><InfPedidoCancelamento Id=\"\"><IdentificacaoNfse><Numero>1</Numero>", Cancela());
            string log = File.ReadAllText("integrador.log");
            // Everything logged after the last "SOAP Enviado" must contain exactly one envelope,
            // so the cancellation sends a single request.
            Assert.Single(Regex.Matches(log.Substring(log.LastIndexOf("SOAP Enviado")), "<soapenv:Envelope"));
        }

        [Fact]
        public void CancelaSemConsulta()
        {
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            // Without the consultation file the plug-in stops with Codigo 99, not E99, before any
            // request to cancel.
            Assert.Contains("<CancelarNfseResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno><Codigo>99</Codigo><Mensagem>Arquivo 11222333000181.1 não encontrado na pasta controle!</Mensagem>", Cancela());
        }

        [Fact]
        public void CancelaPorNumeroDeControle()
        {
            // With CancelarPorNumeroDeControle on, cancelling after a consultation still confirms
            // NFSe 1.
            Configura("CancelarPorNumeroDeControle=nao", "CancelarPorNumeroDeControle=sim");
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            ConsultaLote();
            Assert.Contains("<Confirmacao><Pedido><InfPedidoCancelamento Id=\"\"><IdentificacaoNfse><Numero>1</Numero>", Cancela());
        }

        [Fact]
        public void CancelaPorNumeroDeControleSemConsulta()
        {
            // O campo vale em qualquer caixa, tanto no pedido quanto na leitura da resposta.
            Configura("CancelarPorNumeroDeControle=nao", "CancelarPorNumeroDeControle=Sim");
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            // Here the missing consultation file does not produce the Codigo 99 message. The
            // answer is E99 with a [2] correction text instead.
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>Erro ao cancelar a NF</Mensagem><Correcao>[2] - erro ao cancelar nfse", Cancela());
        }

        [Fact]
        public void FalhaDeComunicacao()
        {
            // Uma página que o web service não tem (HTTP 404) e depois nenhum servidor: o erro volta como E99, sem exceção.
            string resposta = "";
            // Appending "x" asks for a page the local service answers with HTTP 404, which
            // surfaces as ProtocolError.
            plugin.BeltaroEnviarLoteRps(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"), url + "x", null, ref resposta);
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>Erro de comunicação com o web service: ProtocolError", resposta);
            plugin.BeltaroConsultarLoteRps(Le<BeltaroConsultarLoteRpsEnvio>("consultarlote.xml"), url + "x", null, ref resposta);
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>Erro de comunicação com o web service: ProtocolError", resposta);
            // With the server closed, nothing listens on the port, so the cancel attempt fails
            // with ConnectFailure.
            servidor.Close();
            Configura("CancelarPorNumeroDeControle=nao", "CancelarPorNumeroDeControle=sim");
            // This minimal NFSe file lets the cancellation get past its file check and actually
            // try the network.
            File.WriteAllText("controle\\11222333000181\\11222333000181.1", "<r><nfecontrole>101</nfecontrole><nfenumero>1</nfenumero></r>");
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>Erro de comunicação com o web service: ConnectFailure", Cancela());
        }
    }
}
