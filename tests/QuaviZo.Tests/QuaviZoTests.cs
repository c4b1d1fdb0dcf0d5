using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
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

        readonly string audio = File.ReadAllText(AudioFile);

        readonly string wmi = File.ReadAllText(WmiFile);

        public void Dispose()
        {
            File.WriteAllText(AudioFile, audio);
            File.WriteAllText(WmiFile, wmi);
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
    }
}
