using System;
using System.IO;

namespace nfsecomum
{
    // Log do integrador: integrador.log na pasta de trabalho.
    public static class Log
    {
        public static void WriteLine(string linha)
        {
            File.AppendAllText("integrador.log", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + linha + Environment.NewLine);
        }
    }
}
