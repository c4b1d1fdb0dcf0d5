/*
 * Checks whether a USB device is attached by asking WMI for Plug and Play entities whose DeviceID
 * holds a vendor and product id pair, then matching part of the entity name.
 */
using System;
using System.Management;
using System.Linq;

namespace QuaviZo.RemoteConfig
{
    public class USBDeviceManager
    {
        public bool EncontrarDispositivo(string vid, string pid, string nomeDispositivo)
        {
            try
            {
                // Query para dispositivos USB conectados
                string query = "SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '%VID_" + EscaparWql(vid) + "&PID_" + EscaparWql(pid) + "%'";

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    foreach (ManagementObject device in collection)
                    {
                        string name = device["Name"]?.ToString();
                        device.Dispose();
                        if (!string.IsNullOrEmpty(name) && name.Contains(nomeDispositivo))
                        {
                            Console.WriteLine("Dispositivo encontrado: " + name);
                            // Returns at the first match, and an error or no match gives false.
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao procurar dispositivo USB: " + ex.Message);
            }

            return false;
        }

        // Escapa barras e aspas para uso seguro dentro de uma string WQL
        private static string EscaparWql(string valor)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again: a'b becomes a\'b.
            return valor?.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
