/*
 * Environment.CurrentDirectory is process-wide, and the plug-in reads and writes relative paths
 * such as Configurador.ini, integrador.log and controle. That is why the assembly attribute turns
 * off parallel test runs. The constructor remembers the previous folder, copies the two files from
 * the build output and switches into a new temporary folder. Dispose switches back before deleting
 * that folder recursively. Le reads samples from the build output, not from the working folder.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    // Cada teste roda numa pasta de trabalho nova com o que o plug-in lê dela: Configurador.ini e Municipios_Melrodex.txt do exemplo.
    public abstract class Pasta : IDisposable
    {
        private readonly string anterior = Environment.CurrentDirectory;
        protected readonly nfsecomum.IPluginSolucao plugin = new plugins.plugin_melrodex();

        protected Pasta()
        {
            string saida = AppDomain.CurrentDomain.BaseDirectory;
            string pasta = Path.Combine(Path.GetTempPath(), "melrodex_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            foreach (string arquivo in new[] { "Configurador.ini", "Municipios_Melrodex.txt" })
                File.Copy(Path.Combine(saida, arquivo), Path.Combine(pasta, arquivo));
            Environment.CurrentDirectory = pasta;
        }

        protected static T Le<T>(string arquivo)
        {
            return example.Program.Le<T>(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, arquivo));
        }

        protected static void Configura(string de, string para)
        {
            // This is plain text replacement in the working copy. If de is not found, the file is
            // rewritten unchanged.
            File.WriteAllText("Configurador.ini", File.ReadAllText("Configurador.ini").Replace(de, para));
        }

        public virtual void Dispose()
        {
            string pasta = Environment.CurrentDirectory;
            Environment.CurrentDirectory = anterior;
            Directory.Delete(pasta, true);
        }
    }
}
