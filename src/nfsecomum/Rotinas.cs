namespace nfsecomum
{
    public static class Rotinas
    {
        // Resposta ABRASF para uma operação que o município não oferece.
        public static string OperacaoNaoImplementada(string operacao)
        {
            // operacao goes in unescaped, so it must be a bare element name such as ConsultarNfse.
            return "<" + operacao + "Resposta xmlns=\"" + nfsetipos.Abrasf.NAMESPACE + "\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>Operação " + operacao + " não implementada para este município</Mensagem></MensagemRetorno></ListaMensagemRetorno></" + operacao + "Resposta>";
        }
    }
}
