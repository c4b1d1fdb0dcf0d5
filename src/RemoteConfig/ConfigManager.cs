using System;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace QuaviZo.RemoteConfig
{
    internal class ConfigManager
    {
        private string configPath;

        /// <summary>
        /// Anchored to the executable's folder, not the working directory.
        /// </summary>
        public ConfigManager()
        {
            // O caminho do arquivo de configuração
            configPath = Path.Combine(Application.StartupPath, "config_periferico.json");
        }

        // Verifica se o arquivo de configuração existe
        public bool VerificarArquivoConfig()
        {
            return File.Exists(configPath);
        }

        // Método que retorna a configuração lida do arquivo
        public dynamic LerConfiguracao()
        {
            // A missing file and unreadable or malformed JSON both return null, so callers can't
            // tell them apart.
            if(!File.Exists(configPath))
                return null;
            
            // The result is an untyped JSON token; its members resolve only at run time.
            try
            {
                // Lê o conteúdo do arquivo
                string configContent = File.ReadAllText(configPath);
                // Converte o JSON em um objeto dinâmico
                return JsonConvert.DeserializeObject(configContent);
            }
            catch(Exception ex)
            {
                Console.WriteLine("Erro ao ler configuração: " + ex.Message);
                return null;
            }
        }
    }
}
