using System;
using System.Windows.Forms;

namespace QuaviZo
{
    public partial class F_Principal : Form
    {
        SafeAndSound safeAndSound;

        UsbUtils usbUtils;

        public F_Principal()
        {
            InitializeComponent();
            safeAndSound = new SafeAndSound(this);
            usbUtils = new UsbUtils(this);
        }

        // The polling thread Invokes on this form, so it starts once the window handle exists.
        private void F_Principal_Load(object sender, EventArgs e)
        {
            usbUtils.startThread();
        }

        private void timer_ControleVolume_Tick(object sender, EventArgs e)
        {
            safeAndSound.ticker_do_tickerVolumeControle();
        }

        // materialLabel4 holds the current level, from which BloqueioDinamico picks the time allowed.
        private void trackBar_Principal_ValueChanged(object sender, EventArgs e)
        {
            materialLabel4.Text = trackBar_Principal.Value.ToString();
        }

        // The time allowed at this level is over: back to the direct lock at 65, just below the
        // lowest timed band, which the next volume tick applies and which stops this timer.
        private void timer_dinamico_Tick(object sender, EventArgs e)
        {
            Switch_ModoVolume.Checked = false;
            trackBarVolMaximo.Value = 65;
        }
    }
}
