/*
 * Plain data holder for a machine id, a token and two counters.
 */
namespace QuaviZo
{
    public class Config
    {
        public string machine_uid { get; set; }
        public string token { get; set; }
        public int leitura_count { get; set; }
        public int envio_count { get; set; }
    }
}
