/*
 * Keeps the Windows default playback volume under a ceiling set on the main form, and shows that
 * volume in the form's track bars and labels. Construction reads saved settings from the registry,
 * applies the starting volume and picks one of two modes from the mode switch. Direct mode enables
 * the form's control timer, and ticker_do_tickerVolumeControle does the per-tick clamp; dynamic
 * mode sets the form's dynamic timer interval from a level shown in a label. statVolume and
 * trackBar1_Scroll share the start, principal and end fields and one device object, so the track
 * bar value is what gets written back to the device. A change in the number of active audio
 * endpoints, a volume read of -1 or a failure in trackBar1_Scroll restarts the application.
 */
using AudioSwitcher.AudioApi.CoreAudio;
using NAudio.CoreAudioApi;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuaviZo
{
    public class SafeAndSound
    {
        /// <summary>
        /// The form's controls serve as both input and display, and every method reads or writes
        /// them, so the constructor sets this before IniciaProcesso runs.
        /// </summary>
        private F_Principal formP;

        MaterialSkin.MaterialSkinManager materialSkinManager;

        string Thema;

        int _Volume;

        int TempoDinamico;

        int cont;

        /// <summary>
        /// Holds all active render and capture endpoints. statVolume disposes and replaces it, and
        /// compares its length with the first count it recorded to detect added or removed devices.
        /// </summary>
        public MMDevice[] AudioDevices = new MMDeviceEnumerator()
            .EnumerateAudioEndPoints(DataFlow.All, DeviceState.Active)
            .ToArray();

        /// <summary>
        /// Captured once at construction. Every volume read and write here goes through this one
        /// object, on a 0 to 100 scale.
        /// </summary>
        private CoreAudioDevice defaultPlaybackDevice = new CoreAudioController()
            .DefaultPlaybackDevice;


        /// <summary>
        /// Volume positions as fractions of 1. trackBar1_Scroll sets all three to the track bar
        /// value divided by 100, and ticke_do_tiker1 ramps from start to end.
        /// </summary>
        double start = 0.3;
        double principal = 0.3;
        double end = 0.8;
        /// <summary>
        /// Ramp length in seconds and step in milliseconds. ticke_do_tiker1 compares its counter
        /// against duration * 1000, so with 1 and 100 a ramp takes ten steps before the final set.
        /// </summary>
        long duration = 1;
        int interval = 100;


        enum btrVolStatus
        {
            idle,
            working
        }

        enum vcMethod
        {
            Linear,
            Cosine,
            HalfCosine,
            HalfSine
        }

        string mute_altofalante = "";

        private bool _isMicMuted = false;

        double volimeMic = 0.8;

        /// <summary>
        /// Endpoint count from the first successful statVolume; zero means it has not been recorded
        /// yet.
        /// </summary>
        int qtdDispositivos = 0;

        public SafeAndSound(F_Principal f)
        {

            this.formP = f;
            IniciaProcesso();
        }

        public void IniciaProcesso()
        {
            // (int)(0.3 * 100) gives 30 as the starting position; statVolume below replaces it
            // with the device's actual volume.
            formP.trackBar_Principal.Value = (int)(this.start * 100);

            // If this subkey is absent, OpenSubKey returns null and every setting keeps the form's
            // value.
            string subkey = @"SOFTWARE\obvavia\configuracoes";
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry
                .LocalMachine
                .OpenSubKey(subkey))
            // volumeMaximo and tempoVerificacao must exist and hold integers within the controls'
            // ranges, or this throws. modoControle is optional, defaults to "false" and sets the
            // mode switch, so it must read "true" or "false".
            if (key != null)
            {
                string volumeLimite = key
                            .GetValue("volumeMaximo")
                            .ToString();

                int tempoVerificacao = int
                    .Parse(key
                    .GetValue("tempoVerificacao")
                    .ToString());

                formP.trackBarVolMaximo.Value = int.Parse(volumeLimite);
                formP.UpDownSom.Value = tempoVerificacao;

                string com = "false";

                if (key.GetValue("modoControle") != null)
                {
                    com = key
                    .GetValue("modoControle")
                    .ToString();
                }

                formP.Switch_ModoVolume.Checked = bool.Parse(com);
            }

            // Each timer disables itself after its one tick, so timer1 and then timer2 run once
            // each as a short one-shot chain.
            System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer()
            {
                Interval = 1
            };

            System.Windows.Forms.Timer timer2 = new System.Windows.Forms.Timer()
            {
                Interval = 1500
            };

            System.Windows.Forms.Timer timer3 = new System.Windows.Forms.Timer()
            {
                Interval = 1500
            };

            timer1.Tick += (s, e) =>
            {

                formP.lblDeviceName.Text = "Gerendo informações...";
                timer1.Enabled = false;
                timer2.Start();
            };



            timer2.Tick += (s, e) =>
            {
                _Volume = int.Parse($"{defaultPlaybackDevice.Volume}");
                var enumerator = new MMDeviceEnumerator();
                MMDeviceCollection capturedevices = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);

                timer2.Enabled = false;
            };

            timer1.Start();
            // Runs before either timer fires, so the track bar and labels already show the device
            // volume when the mode is applied.
            statVolume();
            _Volume = int.Parse($"{defaultPlaybackDevice.Volume}");




            // The ceiling assigned in either branch replaces any volumeMaximo read from the
            // registry: 100 in dynamic mode, 65 in direct mode.
            if (formP.Switch_ModoVolume.Checked)
            {
                formP.Switch_ModoVolume.Text = "Bloqueio Dinâmico";
                BloqueioDinamico();
                formP.trackBarVolMaximo.Value = 100;

            }
            else
            {
                formP.Switch_ModoVolume.Text = "Bloqueio Direto";
                formP.timer_ControleVolume.Enabled = true;
                formP.timer_dinamico.Enabled = false;
                formP.trackBarVolMaximo.Value = 65;
            }



            // Pushes the track bar value back to the device and reapplies the mode text and
            // timers.
            trackBar1_Scroll();
        }


        /// <summary>
        /// Maps the integer in materialLabel4 to timer_dinamico's interval in bands of five. Above
        /// 95 gives 20 seconds, 91 to 95 gives 15 minutes, and each lower band doubles the
        /// interval, down to 480 minutes for 66 to 70. For example, 88 gives 30 * 60 * 1000 =
        /// 1,800,000 ms. Below 66 nothing changes, and text that is not an integer throws
        /// FormatException.
        /// </summary>
        public void BloqueioDinamico()
        {

            if (int.Parse(formP.materialLabel4.Text) > 95)
            {
                formP.timer_dinamico.Enabled = true;
                formP.timer_dinamico.Interval = 20 * 1000;
                formP.timer_dinamico.Start();

            }
            else if (int.Parse(formP.materialLabel4.Text) <= 95 && !(int.Parse(formP.materialLabel4.Text) < 91))
            {
                formP.timer_dinamico.Interval = (60 * 15) * 1000;
                formP.timer_dinamico.Enabled = true;
                formP.timer_dinamico.Start();


            }
            else if (int.Parse(formP.materialLabel4.Text) <= 90 && !(int.Parse(formP.materialLabel4.Text) < 86))
            {
                formP.timer_dinamico.Interval = (60 * 30) * 1000;
                formP.timer_dinamico.Enabled = true;

            }
            else if (int.Parse(formP.materialLabel4.Text) <= 85 && !(int.Parse(formP.materialLabel4.Text) < 81))
            {
                formP.timer_dinamico.Interval = (60 * 60) * 1000;
                formP.timer_dinamico.Enabled = true;

            }
            else if (int.Parse(formP.materialLabel4.Text) <= 80 && !(int.Parse(formP.materialLabel4.Text) < 76))
            {
                formP.timer_dinamico.Interval = (60 * 120) * 1000;
                formP.timer_dinamico.Enabled = true;

            }
            else if (int.Parse(formP.materialLabel4.Text) <= 75 && !(int.Parse(formP.materialLabel4.Text) < 71))
            {
                formP.timer_dinamico.Interval = (60 * 240) * 1000;
                formP.timer_dinamico.Enabled = true;

            }
            else if (int.Parse(formP.materialLabel4.Text) <= 70 && !(int.Parse(formP.materialLabel4.Text) < 66))
            {
                formP.timer_dinamico.Interval = (60 * 480) * 1000;
                formP.timer_dinamico.Enabled = true;

            }
        }


        /// <summary>
        /// Moves the main track bar to the device volume and re-enumerates endpoints. If the
        /// endpoint count differs from the first one recorded, it restarts the application;
        /// otherwise it writes the volume into three labels. Failures inside the try, such as a
        /// volume outside the track bar's range, are swallowed and skip the rest of the try.
        /// </summary>
        public void statVolume()
        {

            try
            {
                formP.trackBar_Principal.Value = int.Parse($"{defaultPlaybackDevice.Volume}");
                // The old MMDevice wrappers are disposed before the array is replaced.
                Array.ForEach(AudioDevices, device => device.Dispose());
                using (var enumerator = new MMDeviceEnumerator())
                AudioDevices = enumerator
            .EnumerateAudioEndPoints(DataFlow.All, DeviceState.Active)
            .ToArray();

                if (this.qtdDispositivos == 0)
                {
                    this.qtdDispositivos = this.AudioDevices.Length;
                }
                else if (this.qtdDispositivos != this.AudioDevices.Length)
                {
                    // Restart launches a new instance and Exit ends this process at once, so
                    // nothing after this line runs.
                    System.Windows.Forms.Application.Restart();
                    System.Environment.Exit(0);

                }
            }
            catch (Exception)
            {

            }
            Console.WriteLine($"{defaultPlaybackDevice.Volume}");
            // This read is outside the try, so a parse failure here reaches the caller.
            int Volume = int.Parse($"{defaultPlaybackDevice.Volume}");

            // A reading of -1 re-enumerates the devices and then takes the same restart path.
            if(Volume == -1)
            {
                Console.WriteLine($"{defaultPlaybackDevice.Volume}");
                AudioDevices = null;
                AudioDevices = new MMDeviceEnumerator()
            .EnumerateAudioEndPoints(DataFlow.All, DeviceState.Active)
            .ToArray();
                System.Windows.Forms.Application.Restart();
                System.Environment.Exit(0);

                return;
            }


            formP.label_Principal.Text = $"{defaultPlaybackDevice.Volume}";
            formP.labelValueStart.Text = $"{defaultPlaybackDevice.Volume}";
            formP.labelValueEnd.Text = $"{defaultPlaybackDevice.Volume}";
        }

        private void widgetEnabled(bool enabled)
        {
        }

        /// <summary>
        /// Writes the level to the device, then sets the track bar from what the device reports
        /// back and the label from the argument. The track bar assignment throws if the reported
        /// value is outside its range.
        /// </summary>
        public void setVolume(int simpleVolume)
        {

            defaultPlaybackDevice.Volume = simpleVolume;

            formP.trackBar_Principal.Value = int.Parse($"{defaultPlaybackDevice.Volume}");
            formP.label_Principal.Text = $"{simpleVolume}";
        }

        private void setBtrVolIdle()
        {
            btrVolCurrentStatus = btrVolStatus.idle;
        }

        btrVolStatus btrVolCurrentStatus = btrVolStatus.idle;

        vcMethod vcMethodSelector = vcMethod.Linear;
        /// <summary>
        /// Sets the form's control timer to one second, refreshes from the device and reapplies the
        /// track bar. Then, in direct mode, it clamps at the ceiling. With a volume of 80 and a
        /// ceiling of 65, the label reads 80, the track bar becomes 65 and trackBar1_Scroll writes
        /// 65 to the device; at 64 nothing changes.
        /// </summary>
        public void ticker_do_tickerVolumeControle()
        {
            formP.timer_ControleVolume.Interval = 1000;
            statVolume();
            trackBar1_Scroll();
            if (!formP.Switch_ModoVolume.Checked)
            {
                if (int.Parse(formP.label_Principal.Text) < formP.trackBarVolMaximo.Value)
                {

                }
                else
                {
                    formP.trackBar_Principal.Value = formP.trackBarVolMaximo.Value;
                    trackBar1_Scroll();
                }
            }
        }

        /// <summary>
        /// Treats the main track bar as the source: copies its value into the three fraction fields
        /// and their labels, writes it to the device, rereads _Volume and reapplies the mode. Any
        /// exception calls Application.Restart.
        /// </summary>
        private void trackBar1_Scroll()
        {
            try
            {

            
            principal = formP.trackBar_Principal.Value / 100.0;
            formP.label_Principal.Text = formP.trackBar_Principal.Value.ToString();

            start = formP.trackBar_Principal.Value / 100.0;
            formP.labelValueStart.Text = formP.trackBar_Principal.Value.ToString();

            end = formP.trackBar_Principal.Value / 100.0;
            formP.labelValueEnd.Text = formP.trackBar_Principal.Value.ToString();

            setVolume((int)(end * 100));
            _Volume = int.Parse($"{defaultPlaybackDevice.Volume}");
            Console.WriteLine("Getting sound: " + _Volume);

            if (formP.Switch_ModoVolume.Checked)
            {
                formP.Switch_ModoVolume.Text = "Bloqueio Dinâmico";
                BloqueioDinamico();

            }
            else
            {
                formP.Switch_ModoVolume.Text = "Bloqueio Direto";
                formP.timer_ControleVolume.Enabled = true;
                formP.timer_dinamico.Enabled = false;
            }
            }
            catch
            {
                Application.Restart();
            }

        }



        /// <summary>
        /// Interpolates from start at time 0 to end at time duration along the chosen curve. Each
        /// curve meets both ends: for Cosine, t = 0 gives cos 0 = 1, so (start - end)/2 + (start +
        /// end)/2 = start, and t = duration gives cos π = -1, so the result is end. HalfCosine and
        /// HalfSine use a quarter period, so HalfCosine starts slowly and HalfSine ends slowly.
        /// </summary>
        private double volumeContrlFormula(vcMethod volumeContrlMethodSelector, double time, double start, double end, double duration)
        {
            switch (volumeContrlMethodSelector)
            {
                case vcMethod.Linear:
                    return (time * (end - start) / duration) + start;

                case vcMethod.Cosine:
                    return Math.Cos((time * Math.PI) / duration) * ((start - end) / 2) + ((start + end) / 2);

                case vcMethod.HalfCosine:
                    return Math.Cos((time * Math.PI) / (2 * duration)) * (start - end) + end;

                case vcMethod.HalfSine:
                    return Math.Sin((time * Math.PI) / (2 * duration)) * (end - start) + start;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Converts the fraction to a whole percentage and rounds toward start, so a step never
        /// overshoots the curve: Floor when rising, Ceiling when falling, Round when flat. For
        /// example, Linear from 0.3 to 0.8 over 1000 ms at t = 250 gives 0.425, which is 42.5 and
        /// floors to 42.
        /// </summary>
        private int simpleVolumeContrlFormula(vcMethod volumeContrlMethodSelector, double time, double start, double end, double duration)
        {
            var d = volumeContrlFormula(volumeContrlMethodSelector, time, start, end, duration) * 100;

            if (start < end)
            {
                return (int)Math.Floor(d);
            }
            else if (end < start)
            {
                return (int)Math.Ceiling(d);
            }
            else
            {
                return (int)Math.Round(d);
            }
        }

        /// <summary>
        /// Elapsed ramp time in milliseconds. It only grows, so once a ramp completes, later calls
        /// go straight to the final set.
        /// </summary>
        long currentTimer = 0;
        /// <summary>
        /// Performs one ramp step: while the counter is below duration * 1000, it sets the
        /// interpolated volume and advances by interval. After that it sets end and marks the
        /// status idle. The track bar turns dark grey whenever the new level is under the ceiling.
        /// </summary>
        private void ticke_do_tiker1()
        {
            if (currentTimer < duration * 1000)
            {

                var v = simpleVolumeContrlFormula(vcMethodSelector, currentTimer, start, end, duration * 1000);
                setVolume(v);
                currentTimer += interval;

                if (int.Parse(formP.label_Principal.Text) < formP.trackBarVolMaximo.Value)
                {
                    formP.trackBar_Principal.BackColor = Color.FromArgb(42, 42, 42);
                }

            }
            else
            {
                setVolume((int)(end * 100));
                setBtrVolIdle();
            }

        }
    }



}
