/*
 * Applies mute settings from a local configuration file to a USB audio device.
 * ProcessarConfiguracao checks that the file exists, reads it and converts it to a ConfigResponse.
 * Only a valid config naming one specific model leads to a device lookup by vendor and product ID,
 * followed by setting output and then input mute. Dispose releases only the audio controller.
 */
using AudioSwitcher.AudioApi.CoreAudio;
using Newtonsoft.Json;
using System;

namespace QuaviZo.RemoteConfig
{
    public class PerifericoManager
    {
        private ConfigManager configManager;
        private USBDeviceManager usbManager;
        private AudioController audioController;

        public PerifericoManager()
        {
            configManager = new ConfigManager();
            usbManager = new USBDeviceManager();
            audioController = new AudioController();
        }

        public void ProcessarConfiguracao(string vid, string pid)
        {
            if (!configManager.VerificarArquivoConfig())
            {
                Console.WriteLine("Arquivo config_periferico.json não encontrado.");
                return;
            }

            var jsonConfig = configManager.LerConfiguracao();
            if (jsonConfig == null)
            {
                Console.WriteLine("Erro ao ler configuração.");
                return;
            }

            // The parsed result is turned back into text and deserialized again into the typed
            // response.
            var configResponse = JsonConvert.DeserializeObject<ConfigResponse>(jsonConfig.ToString());
            // An invalid config or any other model name returns without a console message.
            if (configResponse.valid && configResponse.config.nome == "EVO II X2")
            {
                string nomeDispositivo = "obvavia UCH20";
                // The same fixed name is used for the lookup and for both audio calls.
                if (usbManager.EncontrarDispositivo(vid, pid, nomeDispositivo))
                {
                    // Only a value of exactly 1 mutes; 0, 2 or any other value unmutes.
                    bool saidaMutada = configResponse.config.mute_out == 1;
                    audioController.ControlarSaidaAudio(nomeDispositivo, saidaMutada);

                    bool entradaMutada = configResponse.config.mute_in == 1;
                    audioController.ControlarEntradaAudio(nomeDispositivo, entradaMutada);

                    Console.WriteLine($"Configuração aplicada para {configResponse.config.nome}");
                }
                else
                {
                    Console.WriteLine($"Dispositivo {configResponse.config.nome} não encontrado.");
                }
            }
        }

        public void Dispose()
        {
            audioController?.Dispose();
        }
    }
}
