namespace QuaviZo
{
    partial class F_Principal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.trackBar_Principal = new System.Windows.Forms.TrackBar();
            this.label_Principal = new System.Windows.Forms.Label();
            this.labelValueStart = new System.Windows.Forms.Label();
            this.labelValueEnd = new System.Windows.Forms.Label();
            this.materialLabel4 = new MaterialSkin.Controls.MaterialLabel();
            this.trackBarVolMaximo = new System.Windows.Forms.TrackBar();
            this.Switch_ModoVolume = new MaterialSkin.Controls.MaterialSwitch();
            this.UpDownSom = new System.Windows.Forms.NumericUpDown();
            this.materialCard1 = new MaterialSkin.Controls.MaterialCard();
            this.pictureBoxProduto1 = new System.Windows.Forms.PictureBox();
            this.materialLabelProduto1 = new MaterialSkin.Controls.MaterialLabel();
            this.materialCard2 = new MaterialSkin.Controls.MaterialCard();
            this.pictureBoxProduto2 = new System.Windows.Forms.PictureBox();
            this.materialLabelProduto2 = new MaterialSkin.Controls.MaterialLabel();
            this.materialCard3 = new MaterialSkin.Controls.MaterialCard();
            this.pictureBoxProduto3 = new System.Windows.Forms.PictureBox();
            this.materialLabelProduto3 = new MaterialSkin.Controls.MaterialLabel();
            this.materialCard4 = new MaterialSkin.Controls.MaterialCard();
            this.pictureBoxProduto4 = new System.Windows.Forms.PictureBox();
            this.materialLabelProduto4 = new MaterialSkin.Controls.MaterialLabel();
            this.pictureBoxNaoConectado = new System.Windows.Forms.PictureBox();
            this.timer_ControleVolume = new System.Windows.Forms.Timer(this.components);
            this.timer_dinamico = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoSize = true;
            this.lblDeviceName.Location = new System.Drawing.Point(12, 12);
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // trackBar_Principal
            // 
            this.trackBar_Principal.Location = new System.Drawing.Point(12, 40);
            this.trackBar_Principal.Maximum = 100;
            this.trackBar_Principal.Name = "trackBar_Principal";
            this.trackBar_Principal.Size = new System.Drawing.Size(440, 45);
            this.trackBar_Principal.TickFrequency = 10;
            this.trackBar_Principal.ValueChanged += new System.EventHandler(this.trackBar_Principal_ValueChanged);
            // 
            // label_Principal
            // 
            this.label_Principal.AutoSize = true;
            this.label_Principal.Location = new System.Drawing.Point(470, 45);
            this.label_Principal.Name = "label_Principal";
            this.label_Principal.Text = "0";
            // 
            // labelValueStart
            // 
            this.labelValueStart.AutoSize = true;
            this.labelValueStart.Location = new System.Drawing.Point(12, 90);
            this.labelValueStart.Name = "labelValueStart";
            this.labelValueStart.Text = "0";
            // 
            // labelValueEnd
            // 
            this.labelValueEnd.AutoSize = true;
            this.labelValueEnd.Location = new System.Drawing.Point(420, 90);
            this.labelValueEnd.Name = "labelValueEnd";
            this.labelValueEnd.Text = "0";
            // 
            // materialLabel4
            // 
            this.materialLabel4.AutoSize = true;
            this.materialLabel4.Location = new System.Drawing.Point(470, 90);
            this.materialLabel4.Name = "materialLabel4";
            this.materialLabel4.Text = "0";
            // 
            // trackBarVolMaximo
            // 
            this.trackBarVolMaximo.Location = new System.Drawing.Point(12, 120);
            this.trackBarVolMaximo.Maximum = 100;
            this.trackBarVolMaximo.Name = "trackBarVolMaximo";
            this.trackBarVolMaximo.Size = new System.Drawing.Size(440, 45);
            this.trackBarVolMaximo.TickFrequency = 10;
            // 
            // Switch_ModoVolume
            // 
            this.Switch_ModoVolume.AutoSize = true;
            this.Switch_ModoVolume.Location = new System.Drawing.Point(12, 180);
            this.Switch_ModoVolume.Name = "Switch_ModoVolume";
            this.Switch_ModoVolume.Text = "Bloqueio Direto";
            // 
            // UpDownSom
            // 
            this.UpDownSom.Location = new System.Drawing.Point(300, 180);
            this.UpDownSom.Name = "UpDownSom";
            this.UpDownSom.Size = new System.Drawing.Size(80, 20);
            // 
            // materialCard1
            // 
            this.materialCard1.Controls.Add(this.pictureBoxProduto1);
            this.materialCard1.Controls.Add(this.materialLabelProduto1);
            this.materialCard1.Location = new System.Drawing.Point(12, 230);
            this.materialCard1.Name = "materialCard1";
            this.materialCard1.Size = new System.Drawing.Size(130, 150);
            this.materialCard1.Visible = false;
            // 
            // pictureBoxProduto1
            // 
            this.pictureBoxProduto1.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxProduto1.Name = "pictureBoxProduto1";
            this.pictureBoxProduto1.Size = new System.Drawing.Size(120, 110);
            this.pictureBoxProduto1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // materialLabelProduto1
            // 
            this.materialLabelProduto1.Location = new System.Drawing.Point(5, 120);
            this.materialLabelProduto1.Name = "materialLabelProduto1";
            this.materialLabelProduto1.Size = new System.Drawing.Size(120, 25);
            // 
            // materialCard2
            // 
            this.materialCard2.Controls.Add(this.pictureBoxProduto2);
            this.materialCard2.Controls.Add(this.materialLabelProduto2);
            this.materialCard2.Location = new System.Drawing.Point(152, 230);
            this.materialCard2.Name = "materialCard2";
            this.materialCard2.Size = new System.Drawing.Size(130, 150);
            this.materialCard2.Visible = false;
            // 
            // pictureBoxProduto2
            // 
            this.pictureBoxProduto2.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxProduto2.Name = "pictureBoxProduto2";
            this.pictureBoxProduto2.Size = new System.Drawing.Size(120, 110);
            this.pictureBoxProduto2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // materialLabelProduto2
            // 
            this.materialLabelProduto2.Location = new System.Drawing.Point(5, 120);
            this.materialLabelProduto2.Name = "materialLabelProduto2";
            this.materialLabelProduto2.Size = new System.Drawing.Size(120, 25);
            // 
            // materialCard3
            // 
            this.materialCard3.Controls.Add(this.pictureBoxProduto3);
            this.materialCard3.Controls.Add(this.materialLabelProduto3);
            this.materialCard3.Location = new System.Drawing.Point(292, 230);
            this.materialCard3.Name = "materialCard3";
            this.materialCard3.Size = new System.Drawing.Size(130, 150);
            this.materialCard3.Visible = false;
            // 
            // pictureBoxProduto3
            // 
            this.pictureBoxProduto3.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxProduto3.Name = "pictureBoxProduto3";
            this.pictureBoxProduto3.Size = new System.Drawing.Size(120, 110);
            this.pictureBoxProduto3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // materialLabelProduto3
            // 
            this.materialLabelProduto3.Location = new System.Drawing.Point(5, 120);
            this.materialLabelProduto3.Name = "materialLabelProduto3";
            this.materialLabelProduto3.Size = new System.Drawing.Size(120, 25);
            // 
            // materialCard4
            // 
            this.materialCard4.Controls.Add(this.pictureBoxProduto4);
            this.materialCard4.Controls.Add(this.materialLabelProduto4);
            this.materialCard4.Location = new System.Drawing.Point(432, 230);
            this.materialCard4.Name = "materialCard4";
            this.materialCard4.Size = new System.Drawing.Size(130, 150);
            this.materialCard4.Visible = false;
            // 
            // pictureBoxProduto4
            // 
            this.pictureBoxProduto4.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxProduto4.Name = "pictureBoxProduto4";
            this.pictureBoxProduto4.Size = new System.Drawing.Size(120, 110);
            this.pictureBoxProduto4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // materialLabelProduto4
            // 
            this.materialLabelProduto4.Location = new System.Drawing.Point(5, 120);
            this.materialLabelProduto4.Name = "materialLabelProduto4";
            this.materialLabelProduto4.Size = new System.Drawing.Size(120, 25);
            // 
            // pictureBoxNaoConectado
            // 
            this.pictureBoxNaoConectado.Location = new System.Drawing.Point(12, 230);
            this.pictureBoxNaoConectado.Name = "pictureBoxNaoConectado";
            this.pictureBoxNaoConectado.Size = new System.Drawing.Size(550, 150);
            this.pictureBoxNaoConectado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // timer_ControleVolume
            // 
            this.timer_ControleVolume.Enabled = true;
            this.timer_ControleVolume.Interval = 1000;
            this.timer_ControleVolume.Tick += new System.EventHandler(this.timer_ControleVolume_Tick);
            // 
            // timer_dinamico
            // 
            this.timer_dinamico.Tick += new System.EventHandler(this.timer_dinamico_Tick);
            // 
            // F_Principal
            // 
            this.ClientSize = new System.Drawing.Size(580, 400);
            this.Controls.Add(this.lblDeviceName);
            this.Controls.Add(this.trackBar_Principal);
            this.Controls.Add(this.label_Principal);
            this.Controls.Add(this.labelValueStart);
            this.Controls.Add(this.labelValueEnd);
            this.Controls.Add(this.materialLabel4);
            this.Controls.Add(this.trackBarVolMaximo);
            this.Controls.Add(this.Switch_ModoVolume);
            this.Controls.Add(this.UpDownSom);
            this.Controls.Add(this.materialCard1);
            this.Controls.Add(this.materialCard2);
            this.Controls.Add(this.materialCard3);
            this.Controls.Add(this.materialCard4);
            this.Controls.Add(this.pictureBoxNaoConectado);
            this.Name = "F_Principal";
            this.Text = "QuaviZo";
            this.Load += new System.EventHandler(this.F_Principal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lblDeviceName;
        public System.Windows.Forms.TrackBar trackBar_Principal;
        public System.Windows.Forms.Label label_Principal;
        public System.Windows.Forms.Label labelValueStart;
        public System.Windows.Forms.Label labelValueEnd;
        public MaterialSkin.Controls.MaterialLabel materialLabel4;
        public System.Windows.Forms.TrackBar trackBarVolMaximo;
        public MaterialSkin.Controls.MaterialSwitch Switch_ModoVolume;
        public System.Windows.Forms.NumericUpDown UpDownSom;
        public MaterialSkin.Controls.MaterialCard materialCard1;
        public System.Windows.Forms.PictureBox pictureBoxProduto1;
        public MaterialSkin.Controls.MaterialLabel materialLabelProduto1;
        public MaterialSkin.Controls.MaterialCard materialCard2;
        public System.Windows.Forms.PictureBox pictureBoxProduto2;
        public MaterialSkin.Controls.MaterialLabel materialLabelProduto2;
        public MaterialSkin.Controls.MaterialCard materialCard3;
        public System.Windows.Forms.PictureBox pictureBoxProduto3;
        public MaterialSkin.Controls.MaterialLabel materialLabelProduto3;
        public MaterialSkin.Controls.MaterialCard materialCard4;
        public System.Windows.Forms.PictureBox pictureBoxProduto4;
        public MaterialSkin.Controls.MaterialLabel materialLabelProduto4;
        public System.Windows.Forms.PictureBox pictureBoxNaoConectado;
        public System.Windows.Forms.Timer timer_ControleVolume;
        public System.Windows.Forms.Timer timer_dinamico;
    }
}
