// Stand-in do web service ISSQN do município (www.primaxonline.com.br/issqn/wservice/), que não se alcança daqui.
// Atende em http://127.0.0.1:PORTA/ as páginas para as quais o plug-in posta e guarda as notas em memória enquanto roda.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace stubs
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Inicia(int.Parse(args[0]));
            Console.WriteLine("Web service ISSQN (stand-in) em http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Inicia(int porta)
        {
            WebServiceIssqn ws = new WebServiceIssqn();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            Thread atendimento = new Thread(() =>
            {
                while (listener.IsListening)
                    ws.Atende(listener.GetContext());
            });
            atendimento.IsBackground = true;
            atendimento.Start();
            return listener;
        }
    }

    public class Nota
    {
        public string Controle;
        public int Numero;
        public string Data;
        public string Autenticacao;
        public bool Cancelada;
    }

    public class WebServiceIssqn
    {
        private readonly Dictionary<string, Nota> notas = new Dictionary<string, Nota>();
        private readonly Dictionary<string, int> ultimoNumero = new Dictionary<string, int>();

        public void Atende(HttpListenerContext contexto)
        {
            string pagina = contexto.Request.Url.AbsolutePath.Substring(contexto.Request.Url.AbsolutePath.LastIndexOf('/') + 1);
            XmlDocument corpo = new XmlDocument();
            corpo.XmlResolver = null;
            corpo.Load(contexto.Request.InputStream);
            Func<string, string> campo = nome =>
            {
                XmlNodeList nos = corpo.GetElementsByTagName(nome);
                return nos.Count > 0 ? nos[0].InnerText : "";
            };
            string usr = campo("usr");
            string ctr = campo("ctr");
            string chave = usr + "|" + ctr;
            string operacao, conteudo;
            if (pagina == "wsnfeenvia.php" || pagina == "wsnfe_teste_homologacao.php")
            {
                operacao = "EnvNfe";
                bool producao = pagina == "wsnfeenvia.php";
                string motivo = null;
                if (producao && (campo("usuario") == "" || campo("pass") == ""))
                    motivo = "Usuario ou senha nao informados";
                else if (notas.ContainsKey(chave))
                    motivo = "Numero de controle " + ctr + " ja utilizado pelo prestador " + usr;
                if (motivo != null)
                    conteudo = Retorno(motivo);
                else if (!producao)
                    conteudo = Retorno("OK");
                else
                {
                    int numero;
                    ultimoNumero.TryGetValue(usr, out numero);
                    ultimoNumero[usr] = ++numero;
                    Nota nota = new Nota { Controle = ctr, Numero = numero, Data = DateTime.Today.ToString("yyyy-MM-dd") };
                    nota.Autenticacao = Autenticacao(usr + "|" + ctr + "|" + numero + "|" + nota.Data);
                    notas[chave] = nota;
                    conteudo = Campos(nota, false);
                }
            }
            else if (pagina == "wsnfeconsultaxml.php")
            {
                operacao = "ConsultaNfe";
                conteudo = notas.ContainsKey(chave) ? Campos(notas[chave], true) : Retorno("Nota de controle " + ctr + " nao encontrada para o prestador " + usr);
            }
            else if (pagina == "wsnfecancela.php")
            {
                operacao = "CancelaNfe";
                string okk;
                if (!notas.ContainsKey(chave))
                    okk = "Nota de controle " + ctr + " nao encontrada para o prestador " + usr;
                else if (notas[chave].Cancelada)
                    okk = "Nota " + notas[chave].Numero + " ja cancelada";
                else
                {
                    notas[chave].Cancelada = true;
                    okk = "www.primaxonline.com.br/issqn/nfse/" + notas[chave].Autenticacao;
                }
                conteudo = "<return><okk>" + SecurityElement.Escape(okk) + "</okk></return>";
            }
            else
            {
                contexto.Response.StatusCode = 404;
                contexto.Response.Close();
                return;
            }
            byte[] resposta = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"urn:wsissqn\"><SOAP-ENV:Body><ns1:"
                + operacao + "Response>" + conteudo + "</ns1:" + operacao + "Response></SOAP-ENV:Body></SOAP-ENV:Envelope>");
            contexto.Response.ContentType = "text/xml; charset=UTF-8";
            contexto.Response.OutputStream.Write(resposta, 0, resposta.Length);
            contexto.Response.Close();
        }

        private static string Retorno(string texto)
        {
            return "<return>" + SecurityElement.Escape(texto) + "</return>";
        }

        private static string Campos(Nota nota, bool comAutenticacao)
        {
            return "<nfecontrole>" + SecurityElement.Escape(nota.Controle) + "</nfecontrole><nfenumerorps>" + SecurityElement.Escape(nota.Controle) + "</nfenumerorps><nfenumero>" + nota.Numero
                + "</nfenumero><nfedata>" + nota.Data + "</nfedata>" + (comAutenticacao ? "<nfeautenticacao>" + nota.Autenticacao + "</nfeautenticacao>" : "");
        }

        private static string Autenticacao(string texto)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(texto))).Replace("-", "").Substring(0, 8);
        }
    }
}
