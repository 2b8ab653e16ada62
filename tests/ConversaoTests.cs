/*
 * Checks how plugin_melrodex maps the ABRASF lot in enviar.xml onto the municipal EnvNfe fields,
 * along with its version, its URLs and the operations it declines. Most tests convert once, change
 * one input (the declaration, the ComplementoRps, Ambiente or a Configurador.ini entry) and then
 * convert again. Each later assertion therefore reflects every change made earlier in the same
 * test. The Pasta base class supplies the working folder and the plugin instance.
 */
using System.IO;
using nfse_melrodex;
using nfsetipos;
using plugins;
using Xunit;

namespace tests
{
    // Versão, operações não implementadas e as regras de ConverteEnviarLoteRpsEnvio sobre o lote de exemplo.
    public class ConversaoTests : Pasta
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this freshly read request and any change
        /// made to it stay inside one test.
        /// </summary>
        private readonly BeltaroEnviarLoteRpsEnvio envio = Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml");

        private tcInfDeclaracaoPrestacaoServico Declaracao
        {
            // This is the first RPS of the lot, the one every conversion assertion below refers
            // to.
            get { return envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico; }
        }

        private EnvNfe Converte()
        {
            // Each call converts the current state of envio, so edits made to it or to
            // Configurador.ini between calls show up in the result.
            return new plugin_melrodex().ConverteEnviarLoteRpsEnvio(envio);
        }

        [Fact]
        public void VersaoERetornaURLs()
        {
            string versao = "", producao = "", homologacao = "";
            plugin.Versao(ref versao);
            plugin.RetornaURLs(ref producao, ref homologacao);
            Assert.Equal("7", versao);
            Assert.Equal("https://www.primaxonline.com.br/issqn/wservice/", producao);
            // The homologation address differs from production only by the explicit :443 port.
            Assert.Equal("https://www.primaxonline.com.br:443/issqn/wservice/", homologacao);
        }

        [Fact]
        public void OperacoesNaoImplementadas()
        {
            string sincrono = "", gerar = "", consultar = "";
            // The URL points at port 1 and the certificate is null. The assertions expect the
            // OperacaoNaoImplementada text, so these calls must answer without reaching any
            // service.
            plugin.BeltaroEnviarLoteRpsSincrono(envio, "http://127.0.0.1:1/", null, 3, 5, ref sincrono);
            plugin.BeltaroEnviarLoteRpsGerarNfse(envio, "http://127.0.0.1:1/", null, ref gerar);
            plugin.BeltaroConsultarNfse(new BeltaroConsultarNfseEnvio(), "http://127.0.0.1:1/", null, ref consultar);
            Assert.Contains("<Codigo>E99</Codigo><Mensagem>Operação EnviarLoteRpsSincrono não implementada", sincrono);
            Assert.Contains("<Mensagem>Operação GerarNfse não implementada", gerar);
            Assert.Contains("<Mensagem>Operação ConsultarNfse não implementada", consultar);
        }

        [Fact]
        public void CredenciaisDeProducaoEDeHomologacao()
        {
            EnvNfe producao = Converte();
            // "h" switches to homologation. The lot identity (ctr 101) stays the same, but prf and
            // usr change to fixed registrations and usuario and pass become empty.
            envio.Ambiente = "h";
            EnvNfe homologacao = Converte();
            Assert.Equal(new[] { "75.771.253/0001-68", "melrodex", "segredo", "11.222.333/0001-81", "101" }, new[] { producao.prf, producao.usuario, producao.pass, producao.usr, producao.ctr });
            Assert.Equal(new[] { "00.000.000/0000-00", "", "", "57.657.017/0001-33", "101" }, new[] { homologacao.prf, homologacao.usuario, homologacao.pass, homologacao.usr, homologacao.ctr });
        }

        [Fact]
        public void ItensPorServicoSimplesNacionalEAgrupados()
        {
            EnvNfe normal = Converte();
            // By default the two services stay separate (1000.00 and 500.00 under 17.01), the
            // Simples fields are empty and sslimite is NAO.
            Assert.Equal(new object[] { "17.01", 1000.00M, "17.01", 500.00M, "", "NAO" }, new object[] { normal.item1, normal.val1, normal.item2, normal.val2, normal.iteser1, normal.sslimite });
            // The five values in the same order are bcsll, irrf, csll, pis and cofins. bcsll is
            // 1000 + 500. csll 15.00, pis 9.75 and cofins 45.00 are 1%, 0.65% and 3% of that base,
            // the rates the ComplementoRps gives in AliquotasDoComplementoRps.
            Assert.Equal(new[] { 1500.00M, 22.50M, 15.00M, 9.75M, 45.00M }, new[] { normal.bcsll, normal.irrf, normal.csll, normal.pis, normal.cofins });
            Assert.Equal("", normal.ssanexo);

            // As an optant, each item's code becomes 52.00, and the service fields iteser, valser
            // and alqser repeat the original values. The ss* fields are filled as well.
            Declaracao.OptanteSimplesNacional = 1;
            EnvNfe simples = Converte();
            Assert.Equal(new object[] { "52.00", "52.00", 1000.00M, 5.00M, "52.00", 500.00M }, new object[] { simples.item1, simples.iteser1, simples.valser1, simples.alqser1, simples.item2, simples.valser2 });
            Assert.Equal(new[] { "180000.00", "III", "01/03/2015" }, new[] { simples.ssrecbr, simples.ssanexo, simples.ssdtini });

            // Configura edits the copied Configurador.ini as plain text, turning grouping on for
            // the rest of the test. The two services collapse into one: 1000 + 500 = 1500.00 in
            // both val1 and valser1, and item2 is empty.
            Configura("AgruparServicos=nao", "AgruparServicos=sim");
            EnvNfe agrupadoSimples = Converte();
            Assert.Equal(new object[] { "52.00", "17.01", 1500.00M, 1500.00M, 5.00M, "" }, new object[] { agrupadoSimples.item1, agrupadoSimples.iteser1, agrupadoSimples.val1, agrupadoSimples.valser1, agrupadoSimples.alqser1, agrupadoSimples.item2 });

            // Grouping is still on here. A non-optant keeps 17.01 in item1, leaves the service
            // fields empty or zero, and puts the grouped 1500.00 in bpis.
            Declaracao.OptanteSimplesNacional = 2;
            EnvNfe agrupado = Converte();
            Assert.Equal(new object[] { "17.01", 1500.00M, "", 0M, 1500.00M }, new object[] { agrupado.item1, agrupado.val1, agrupado.iteser1, agrupado.valser1, agrupado.bpis });
        }

        [Fact]
        public void RetencaoPeloResponsavel()
        {
            // The conditional discount appears unchanged in desco whether or not ISS is withheld.
            Declaracao.Servico.Valores.DescontoCondicionado = 10.00M;
            EnvNfe semRetencao = Converte();
            Assert.Equal(new object[] { "NAO", 0M, 10.00M }, new object[] { semRetencao.ret, semRetencao.issret, semRetencao.desco });
            // Setting ResponsavelRetencao to 1 turns ret to SIM and yields issret 75.00, which is
            // 5% of the 1500.00 total.
            Declaracao.Servico.ResponsavelRetencao = 1;
            EnvNfe comRetencao = Converte();
            Assert.Equal(new object[] { "SIM", 75.00M, 10.00M }, new object[] { comRetencao.ret, comRetencao.issret, comRetencao.desco });
        }

        [Fact]
        public void LocalDaPrestacaoPeloArquivoDeMunicipios()
        {
            Assert.Equal("7667", Converte().loc);
            // O arquivo de municípios foi fechado depois da leitura.
            File.Open("Municipios_Melrodex.txt", FileMode.Open, FileAccess.Write, FileShare.None).Close();
            // This code converts to the "0000" place code instead of a value from the file.
            Declaracao.Servico.CodigoMunicipio = 4113700;
            Assert.Equal("0000", Converte().loc);
        }

        [Fact]
        public void AliquotasDoComplementoRps()
        {
            EnvNfe dest = Converte();
            Assert.Equal(new[] { 1.00M, 0.65M, 3.00M }, new[] { dest.acsll, dest.apis, dest.acofins });
            // BuscaCampoComplementoRps matches Numero, Serie and Tipo. Number 102 no longer
            // matches RPS 101, so the lookup gives "" and all three rates come out 0.
            envio.ComplementoRps[0].IdentificacaoRps.Numero = "102";
            dest = Converte();
            Assert.Equal(new[] { 0M, 0M, 0M }, new[] { dest.acsll, dest.apis, dest.acofins });
        }

        [Fact]
        public void FormataCpfECnpj()
        {
            plugin_melrodex conversor = new plugin_melrodex();
            // The mask follows the digit count: 11 digits give CPF format and 14 give CNPJ format.
            Assert.Equal("123.456.789-09", conversor.formataCpfCnpj("12345678909"));
            Assert.Equal("11.222.333/0001-81", conversor.formataCpfCnpj("11222333000181"));
        }
    }
}
