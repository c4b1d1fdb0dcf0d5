/*
 * Data types for a configuration reply: a validity flag, a message and one device settings record.
 */
using System;

namespace QuaviZo.RemoteConfig
{
    public class ConfigResponse
    {
        public bool valid { get; set; }

        public string message { get; set; }

        /// <summary>
        /// Binds to RemoteConfig.Config below, not QuaviZo.Config, because the enclosing namespace
        /// is searched first.
        /// </summary>
        public Config config { get; set; }
    }

    /// <summary>
    /// Shares its name with QuaviZo.Config but is a separate type with different members.
    /// </summary>
    public class Config
    {
        public int id { get; set; }

        public string machine_uid { get; set; }

        public int produto_id { get; set; }

        public string tipo { get; set; }

        public string nome { get; set; }

        public string termo { get; set; }

        public int volume { get; set; }

        public string status { get; set; }

        public int protecao { get; set; }

        public int bip { get; set; }

        public int otimizacao { get; set; }

        /// <summary>
        /// Mute settings are stored as int, while the AudioController methods take a bool, so these
        /// values need converting before they can be passed there.
        /// </summary>
        public int mute_out { get; set; }

        public int mute_in { get; set; }

        public string ip { get; set; }

        public string ultimo { get; set; }

        public DateTime created_at { get; set; }

        public DateTime updated_at { get; set; }
    }
}
