using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaviZo.Tests
{
    /// <summary>
    /// The tests drive F_Principal with the stand-ins' files next to the program as input. They
    /// share those files, so they run one at a time, and each test puts them back.
    /// </summary>
    public class QuaviZoTests : IDisposable
    {
        static readonly string AudioFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "audio_endpoints.txt");

        static readonly string WmiFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi_objects.txt");

        static readonly string ConfigFile = Path.Combine(Application.StartupPath, "config_periferico.json");

        readonly string audio = File.ReadAllText(AudioFile);

        readonly string wmi = File.ReadAllText(WmiFile);

        /// <summary>
        /// The WMI file is written back only when it changed, since the polling threads of
        /// earlier tests' windows still read it.
        /// </summary>
        public void Dispose()
        {
            File.WriteAllText(AudioFile, audio);
            if (File.ReadAllText(WmiFile) != wmi)
            {
                File.WriteAllText(WmiFile, wmi);
            }
        }

        static void Tick(Timer timer)
        {
            typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timer, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The fields of one endpoint line: flow, state, volume, mute, name. Line 0 is the
        /// default speakers.
        /// </summary>
        static string[] Endpoint(int line)
        {
            return File.ReadAllLines(AudioFile)[line].Split(new[] { ' ' }, 5);
        }

        static void SetVolume(int volume)
        {
            string[] lines = File.ReadAllLines(AudioFile);
            string[] fields = Endpoint(0);
            fields[2] = volume.ToString();
            lines[0] = string.Join(" ", fields);
            File.WriteAllLines(AudioFile, lines);
        }

        /// <summary>
        /// Shows a new main window, which starts its USB polling thread, and pumps its messages
        /// until the condition holds. The window is not disposed afterwards, since its thread runs
        /// on and Invokes on it; only its volume timer is stopped.
        /// </summary>
        static F_Principal ShowUntil(Func<F_Principal, bool> condition)
        {
            var form = new F_Principal();
            form.Show();
            PumpUntil(() => condition(form));
            form.timer_ControleVolume.Stop();
            return form;
        }

        static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void StartAndOneVolumeTickCapDefaultDeviceAtDirectCeiling()
        {
            using (var form = new F_Principal())
            {
                Assert.Equal("80", Endpoint(0)[2]);
                Tick(form.timer_ControleVolume);
                Assert.Equal("Bloqueio Direto", form.Switch_ModoVolume.Text);
                Assert.Equal("65", Endpoint(0)[2]);
            }
        }

        [Fact]
        public void RegistryModeStartsInDynamicLockWithCheckTime()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\obvavia\configuracoes"))
            {
                key.SetValue("volumeMaximo", "70");
                key.SetValue("tempoVerificacao", "30");
                key.SetValue("modoControle", "true");
            }
            try
            {
                using (var form = new F_Principal())
                {
                    Assert.True(form.Switch_ModoVolume.Checked);
                    Assert.Equal("Bloqueio Dinâmico", form.Switch_ModoVolume.Text);
                    Assert.Equal(30, form.UpDownSom.Value);
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\obvavia");
            }
        }

        [Fact]
        public void DynamicLockTimesTheLevelThenFallsBackToDirectCeiling()
        {
            using (var form = new F_Principal())
            {
                form.Switch_ModoVolume.Checked = true;
                SetVolume(97);
                Tick(form.timer_ControleVolume);
                Assert.Equal(20 * 1000, form.timer_dinamico.Interval);
                SetVolume(50);
                Tick(form.timer_ControleVolume);
                Assert.Equal(20 * 1000, form.timer_dinamico.Interval);
                SetVolume(80);
                Tick(form.timer_ControleVolume);
                Assert.Equal(120 * 60 * 1000, form.timer_dinamico.Interval);
                Assert.True(form.timer_dinamico.Enabled);
                Assert.Equal("80", Endpoint(0)[2]);

                Tick(form.timer_dinamico);
                Assert.False(form.Switch_ModoVolume.Checked);
                Assert.Equal(65, form.trackBarVolMaximo.Value);
                Tick(form.timer_ControleVolume);
                Assert.Equal("65", Endpoint(0)[2]);
                Assert.False(form.timer_dinamico.Enabled);
            }
        }

        /// <summary>
        /// The sample's EVO II-X2 hub is plugged again at the end, so that putting the sample back
        /// changes nothing for this window's thread, which runs on.
        /// </summary>
        [Fact]
        public void KnownHubsShowOnCardsUntilUnplugged()
        {
            string[] plugged = File.ReadAllLines(WmiFile).Concat(new[] { @"Win32_USBHub|DeviceID=USB\VID_FFFF&PID_0001\C3" }).ToArray();
            File.WriteAllLines(WmiFile, plugged.Concat(new[] { @"Win32_USBHub|DeviceID=USB\VID_1B3F&PID_2008\B2" }));
            F_Principal form = ShowUntil(f => f.materialCard2.Visible);
            Assert.Equal("OBVAVIA EVO II-X2", form.materialLabelProduto1.Text);
            Assert.Equal("OBVAVIA AHX 3000", form.materialLabelProduto2.Text);
            Assert.True(form.materialCard1.Visible);
            Assert.False(form.materialCard3.Visible);
            Assert.False(form.pictureBoxNaoConectado.Visible);

            File.WriteAllLines(WmiFile, plugged);
            PumpUntil(() => form.materialCard1.Visible && !form.materialCard2.Visible);
            Assert.Equal("OBVAVIA EVO II-X2", form.materialLabelProduto1.Text);

            File.WriteAllLines(WmiFile, plugged.Where(l => !l.Contains(@"\VID_046D&PID_0A90\")));
            PumpUntil(() => !form.materialCard1.Visible && form.pictureBoxNaoConectado.Visible);
            File.WriteAllLines(WmiFile, plugged);
            PumpUntil(() => form.materialCard1.Visible);
        }

        /// <summary>
        /// Writes the config with this name (none when null), starts the program with the
        /// sample's EVO II-X2 hub plugged and returns the mute of the "obvavia UCH20" output and
        /// microphone once its card shows.
        /// </summary>
        string[] MutesAfterConnect(string nome)
        {
            File.WriteAllText(AudioFile, audio);
            File.Delete(ConfigFile);
            if (nome != null)
            {
                File.WriteAllText(ConfigFile, "{\"valid\": true, \"config\": {\"nome\": \"" + nome + "\", \"mute_out\": 1, \"mute_in\": 0}}");
            }
            ShowUntil(f => f.materialLabelProduto1.Text == "OBVAVIA EVO II-X2");
            return new[] { Endpoint(1)[3], Endpoint(2)[3] };
        }

        [Fact]
        public void PeripheralConfigIsAppliedToTheHeadsetWhenItConnects()
        {
            try
            {
                Assert.Equal(new[] { "True", "False" }, MutesAfterConnect("EVO II X2"));
                Assert.Equal(new[] { "False", "True" }, MutesAfterConnect("EVO II X3"));
                Assert.Equal(new[] { "False", "True" }, MutesAfterConnect(null));
            }
            finally
            {
                File.Delete(ConfigFile);
            }
        }

        [Fact]
        public void LocalIPAddressIsAnIPv4AddressOfThisHost()
        {
            IPAddress ip = IPAddress.Parse(UsbUtils.GetLocalIPAddress());
            Assert.Equal(AddressFamily.InterNetwork, ip.AddressFamily);
            Assert.Contains(ip, Dns.GetHostAddresses(Dns.GetHostName()));
        }
    }
}
