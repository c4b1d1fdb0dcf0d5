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
    }
}
