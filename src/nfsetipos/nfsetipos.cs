/*
 * Defines the XML shapes of the requests the integrator gives to plug-ins, read and written with
 * XmlSerializer as Le does. Each Beltaro*Envio root class bundles Ambiente and Credenciais with
 * one ABRASF message, and the sending request also carries extra complement blocks. Every type is
 * bound to Abrasf.NAMESPACE, so input files must put every element in that namespace. Elements
 * missing from the file leave reference properties null and numeric properties at 0.
 */
using System;
using System.Xml.Serialization;

// Envios que o integrador entrega aos plug-ins: Ambiente, Credenciais e a mensagem ABRASF v2.01,
// com os membros que o plug-in lê.
namespace nfsetipos
{
    /// <summary>
    /// Program reads this type for "enviar", "enviarsincrono" and "gerarnfse". With no name given
    /// in XmlRoot, the root element is named after the class.
    /// </summary>
    [XmlType(Namespace = Abrasf.NAMESPACE)]
    [XmlRoot(Namespace = Abrasf.NAMESPACE)]
    public class BeltaroEnviarLoteRpsEnvio
    {
        public string Ambiente { get; set; }
        public tcCredenciais Credenciais { get; set; }
        public EnviarLoteRpsEnvio EnviarLoteRpsEnvio { get; set; }
        public tcComplementoLote ComplementoLote { get; set; }
        /// <summary>
        /// XmlElement on an array makes each item a repeated sibling ComplementoRps element with no
        /// wrapper. Three such elements give an array of length 3, and none leaves the property
        /// null.
        /// </summary>
        [XmlElement("ComplementoRps")]
        public tcComplementoRps[] ComplementoRps { get; set; }
        [XmlElement("ComplementoServicos")]
        public tcComplementoServicos[] ComplementoServicos { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    [XmlRoot(Namespace = Abrasf.NAMESPACE)]
    public class BeltaroConsultarLoteRpsEnvio
    {
        public string Ambiente { get; set; }
        public tcCredenciais Credenciais { get; set; }
        public ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    [XmlRoot(Namespace = Abrasf.NAMESPACE)]
    public class BeltaroConsultarNfseRpsEnvio
    {
        public string Ambiente { get; set; }
        public tcCredenciais Credenciais { get; set; }
        public ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio { get; set; }
    }

    /// <summary>
    /// This type declares no members, so the serializer matches only the root element and skips any
    /// children it contains.
    /// </summary>
    [XmlType(Namespace = Abrasf.NAMESPACE)]
    [XmlRoot(Namespace = Abrasf.NAMESPACE)]
    public class BeltaroConsultarNfseEnvio
    {
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    [XmlRoot(Namespace = Abrasf.NAMESPACE)]
    public class BeltaroCancelarNfseEnvio
    {
        public string Ambiente { get; set; }
        public tcCredenciais Credenciais { get; set; }
        public CancelarNfseEnvio CancelarNfseEnvio { get; set; }
    }

    public static class Abrasf
    {
        /// <summary>
        /// Every XmlType and XmlRoot in this file uses this constant, so changing it changes the
        /// namespace that all request files must use.
        /// </summary>
        public const string NAMESPACE = "http://www.abrasf.org.br/nfse.xsd";
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcCredenciais
    {
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class EnviarLoteRpsEnvio
    {
        public tcLoteRps LoteRps { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcLoteRps
    {
        public tcCpfCnpj CpfCnpj { get; set; }
        /// <summary>
        /// QuantidadeRps is read on its own and is not derived from ListaRps, so the serializer
        /// does not check that the two agree.
        /// </summary>
        public int QuantidadeRps { get; set; }
        /// <summary>
        /// ListaRps is a wrapper element whose children are named Rps. A ListaRps holding two Rps
        /// elements becomes an array of length 2.
        /// </summary>
        [XmlArrayItem("Rps")]
        public tcDeclaracaoPrestacaoServico[] ListaRps { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcCpfCnpj
    {
        /// <summary>
        /// This is an XML choice: either a Cnpj or a Cpf element fills Item. The serializer records
        /// which one in ItemElementName, so &lt;Cpf&gt;123&lt;/Cpf&gt; gives Item "123" and
        /// ItemElementName Cpf. When writing, ItemElementName picks the element name.
        /// </summary>
        [XmlElement("Cnpj", typeof(string))]
        [XmlElement("Cpf", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        /// <summary>
        /// XmlIgnore keeps the choice marker from becoming an element of its own; only
        /// XmlChoiceIdentifier sets it.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    /// <summary>
    /// The member names must match the element names in the choice exactly, because the serializer
    /// maps them by name.
    /// </summary>
    [XmlType(Namespace = Abrasf.NAMESPACE, IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        Cnpj,
        Cpf
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcDeclaracaoPrestacaoServico
    {
        public tcInfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcInfDeclaracaoPrestacaoServico
    {
        public tcInfRps Rps { get; set; }
        public tcDadosServico Servico { get; set; }
        public tcDadosTomador Tomador { get; set; }
        /// <summary>
        /// An sbyte field accepts only integer text from -128 to 127; any other text makes
        /// deserialization throw.
        /// </summary>
        public sbyte OptanteSimplesNacional { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcInfRps
    {
        public tcIdentificacaoRps IdentificacaoRps { get; set; }
        /// <summary>
        /// DataType "date" reads an xs:date such as yyyy-MM-dd with no time part. Any time held in
        /// the DateTime is dropped when the value is written.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime DataEmissao { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcIdentificacaoRps
    {
        /// <summary>
        /// Numero and Serie are strings, so leading zeros in the text survive.
        /// </summary>
        public string Numero { get; set; }
        public string Serie { get; set; }
        public sbyte Tipo { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcDadosServico
    {
        public tcValoresDeclaracaoServico Valores { get; set; }
        public sbyte ResponsavelRetencao { get; set; }
        public string ItemListaServico { get; set; }
        public string Discriminacao { get; set; }
        public int CodigoMunicipio { get; set; }
        public string CodigoPais { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcValoresDeclaracaoServico
    {
        /// <summary>
        /// Decimal text is parsed in the XML number format, with a dot as the decimal separator and
        /// no thousands separator.
        /// </summary>
        public decimal ValorServicos { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorCofins { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorIr { get; set; }
        public decimal ValorCsll { get; set; }
        public decimal ValorIss { get; set; }
        public decimal Aliquota { get; set; }
        public decimal DescontoIncondicionado { get; set; }
        public decimal DescontoCondicionado { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcDadosTomador
    {
        public tcIdentificacaoTomador IdentificacaoTomador { get; set; }
        public string RazaoSocial { get; set; }
        public tcEndereco Endereco { get; set; }
        public tcContato Contato { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcIdentificacaoTomador
    {
        public tcCpfCnpj CpfCnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcEndereco
    {
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public int CodigoMunicipio { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcContato
    {
        public string Telefone { get; set; }
        public string Email { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcComplementoLote
    {
        public tcDadosPrestador DadosPrestador { get; set; }
        public string NomeMunicipioPrestador { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcDadosPrestador
    {
        public tcEndereco Endereco { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcComplementoRps
    {
        public tcIdentificacaoRps IdentificacaoRps { get; set; }
        public string InscricaoEstadualTomador { get; set; }
        public string NomeMunicipioTomador { get; set; }
        /// <summary>
        /// These rates are kept as strings, so their text is passed through without being parsed or
        /// checked as numbers.
        /// </summary>
        public string AliquotaCSLL { get; set; }
        public string AliquotaPIS { get; set; }
        public string AliquotaCOFINS { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcComplementoServicos
    {
        public tcDadosServico Servico { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class ConsultarLoteRpsEnvio
    {
        public tcIdentificacaoPrestador Prestador { get; set; }
        /// <summary>
        /// Protocolo is opaque text, copied as it appears in the file.
        /// </summary>
        public string Protocolo { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class ConsultarNfseRpsEnvio
    {
        public tcIdentificacaoRps IdentificacaoRps { get; set; }
        public tcIdentificacaoPrestador Prestador { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcIdentificacaoPrestador
    {
        public tcCpfCnpj CpfCnpj { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class CancelarNfseEnvio
    {
        public tcPedidoCancelamento Pedido { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcPedidoCancelamento
    {
        public tcInfPedidoCancelamento InfPedidoCancelamento { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcInfPedidoCancelamento
    {
        public tcIdentificacaoNfse IdentificacaoNfse { get; set; }
        /// <summary>
        /// CodigoCancelamento is a string, so whatever code the file holds is passed through
        /// unchanged.
        /// </summary>
        public string CodigoCancelamento { get; set; }
    }

    [XmlType(Namespace = Abrasf.NAMESPACE)]
    public class tcIdentificacaoNfse
    {
        public string Numero { get; set; }
        public tcCpfCnpj CpfCnpj { get; set; }
        public string InscricaoMunicipal { get; set; }
        /// <summary>
        /// CodigoMunicipio is an int here, so leading zeros in the file's text are lost on reading.
        /// </summary>
        public int CodigoMunicipio { get; set; }
    }
}
