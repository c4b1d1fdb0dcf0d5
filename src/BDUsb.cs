/*
 * Record of one known USB product: its VID&PID key, display name, image resource name and
 * category, set only by the constructor.
 */
namespace QuaviZo
{
    public class BDUsb
    {
        public BDUsb(string deviceID, string nome, string imagem, string tipo)
        {
            DeviceID = deviceID;
            Nome = nome;
            Imagem = imagem;
            Tipo = tipo;
        }

        public string DeviceID { get; private set; }
        public string Nome { get; private set; }
        public string Imagem { get; private set; }
        public string Tipo { get; private set; }
    }
}
