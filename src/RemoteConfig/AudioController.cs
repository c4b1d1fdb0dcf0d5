/*
 * Mutes or unmutes Windows audio endpoints through NAudio's Core Audio wrapper, picking the device
 * by a substring of its friendly name. One enumerator is created in the constructor and reused by
 * both methods. Output control searches render endpoints and microphone control searches capture
 * endpoints, in both cases only active devices. Errors are written to the console rather than
 * thrown.
 */
using System;
using NAudio.CoreAudioApi;
using System.Linq;

namespace QuaviZo.RemoteConfig
{
    public class AudioController
    {
        /// <summary>
        /// Shared by both control methods and released by Dispose.
        /// </summary>
        private MMDeviceEnumerator deviceEnumerator;

        public AudioController()
        {
            deviceEnumerator = new MMDeviceEnumerator();
        }

        // Controlar saída de áudio de um dispositivo específico
        public void ControlarSaidaAudio(string nomeDispositivo, bool mutar)
        {
            try
            {

                var pontoSaida = deviceEnumerator.EnumerateAudioEndPoints(
                    NAudio.CoreAudioApi.DataFlow.Render,
                    NAudio.CoreAudioApi.DeviceState.Active
                    );

                foreach(var device in pontoSaida)
                {
                    // Ordinal, case-sensitive substring match, and the break means only the first
                    // matching endpoint is changed. A null name makes Contains throw, which the
                    // catch below logs.
                    if(device.FriendlyName.Contains(nomeDispositivo))
                    {
                        device.AudioEndpointVolume.Mute = mutar;
                        Console.WriteLine($"Saída de áudio {(mutar ? "mutada" : "desmutada")}: {device.FriendlyName}");
                        break;
                    }
                }

            }
            catch(Exception ex)
            {
                Console.WriteLine("Erro ao controlar saída de áudio: " + ex.Message);
            }
        }

        // Controlar entrada de áudio (microfone) de um dispositivo específico
        public void ControlarEntradaAudio(string nomeDispositivo, bool mutar)
        {
            try
            {

                var pontoEntrada = deviceEnumerator.EnumerateAudioEndPoints(
                    NAudio.CoreAudioApi.DataFlow.Capture,
                    NAudio.CoreAudioApi.DeviceState.Active
                    );

                foreach(var device in pontoEntrada)
                {
                    // Same first-match rule as for output: if no capture device matches, nothing
                    // changes and nothing is printed.
                    if(device.FriendlyName.Contains(nomeDispositivo))
                    {
                        device.AudioEndpointVolume.Mute = mutar;
                        Console.WriteLine($"Entrada de áudio {(mutar ? "mutada" : "desmutada")}: {device.FriendlyName}");
                        break;
                    }
                }

            }
            catch(Exception ex)
            {
                Console.WriteLine("Erro ao controlar entrada de áudio: " + ex.Message);
            }
        }

        public void Dispose()
        {
            deviceEnumerator?.Dispose();
        }
    }
}
