/*
 * Watches the USB hubs reported by WMI for a fixed set of known peripherals and shows their
 * connection state on the main form. The constructor fills a table keyed by the VID&PID part of a
 * hardware ID. startThread then runs a loop that queries Win32_USBHub every second, matches each
 * entry against that table, and keeps a devices list whose Status flags follow plugging and
 * unplugging. Each new or reconnected device triggers AplicarConfiguracao, and any status change
 * makes updateDeviceScreen redraw up to four product cards.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Net;
using System.Net.Sockets;
using static System.Net.Mime.MediaTypeNames;
using System.ComponentModel.Design.Serialization;

namespace QuaviZo
{
    public class UsbUtils
    {
        Thread trd;
        DateTime dataHoraConectada, dataHoraDesconecao, ultimaAtualizacao;


        /// <summary>
        /// Keyed by the VID&amp;PID part of a hardware ID; the same string becomes
        /// USBDeviceInfo.DeviceID, which is how updateDeviceScreen finds the name and image again.
        /// </summary>
        Dictionary<string, BDUsb> _tiposEquipamentos = new Dictionary<string, BDUsb>();
        /// <summary>
        /// Devices in first-seen order, which fixes their card slot; entries are only ever added,
        /// and an unplugged device stays in the list with Status false.
        /// </summary>
        public List<USBDeviceInfo> devices = new List<USBDeviceInfo>();
        string deviceIdAlvo = "";
        Boolean cameraConectada = false;
        Boolean ultimoStatus = false;
        F_Principal frm = null;
        RemoteConfig.PerifericoManager perifericoManager = new RemoteConfig.PerifericoManager();

        ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");

        public UsbUtils(F_Principal f)
        {
            frm = f;
            ManagementObjectCollection collection = searcher.Get();
            // Dictionary.Add throws on a repeated key, so each VID&PID may appear only once;
            // different keys may share one name and image and then show the same card.
            _tiposEquipamentos.Add("VID_1B3F&PID_2008", new BDUsb("VID_1B3F&PID_2008", "OBVAVIA AHX 3000", "ahx3000", "headset"));
            _tiposEquipamentos.Add("VID_046D&PID_08B6", new BDUsb("VID_046D&PID_08B6", "LOGITECH C920", "c9202", "webcam"));
            _tiposEquipamentos.Add("VID_1D6C&PID_0103", new BDUsb("VID_1D6C&PID_0103", "ACCUTONE THEIA", "Theia 2K", "webcam"));
            _tiposEquipamentos.Add("VID_30DE&PID_6545", new BDUsb("VID_30DE&PID_6545", "AHX-3000 ", "FOne", "Pen Drive"));
            _tiposEquipamentos.Add("VID_046D&PID_0825", new BDUsb("VID_046D&PID_0825", "LOGITECH C270", "c9202", "webcam"));
            _tiposEquipamentos.Add("VID_046D&PID_0A90", new BDUsb("VID_046D&PID_0A90", "OBVAVIA EVO II-X2", "x2_horizon", "headset"));
            _tiposEquipamentos.Add("VID_8086&PID_0808", new BDUsb("VID_8086&PID_0808", "OBVAVIA EVO II-X2", "x2_horizon", "headset"));
            _tiposEquipamentos.Add("VID_1395&PID_0016", new BDUsb("VID_1395&PID_0016", "OBVAVIA EVO II-X2", "x2_horizon", "headset"));
        }


        /// <summary>
        /// Resolves the machine's own host name and returns the first IPv4 address in the list,
        /// skipping IPv6 entries; throws when there is no IPv4 address.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }


        /// <summary>
        /// Polling loop started by startThread; it never returns. Each pass is a mark and sweep:
        /// clear every StatusTemporario, mark the devices found by this query, then treat any
        /// device whose mark no longer matches Status as unplugged.
        /// </summary>
        void ThreadTask()
        {

            Random random = new Random();

            Boolean alterarMostruarioStatus = false;
            Boolean idEncontrado = false;


            while (true)
            {
                Boolean StatusAlterado = false;
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_USBHub");
                ManagementObjectCollection collection = searcher.Get();




                cameraConectada = false;
                alterarMostruarioStatus = false;
                idEncontrado = false;

                // Clearing the marks first is what lets the sweep below detect a device that has
                // gone since the last pass.
                foreach (var item in devices)
                {
                    item.StatusTemporario = false;
                }

                foreach (ManagementBaseObject item in collection)
                {
                    // A hub DeviceID such as USB\VID_046D&PID_08B6\ABC123 splits into USB,
                    // VID_046D&PID_08B6 and ABC123; the middle part is the table key and the last
                    // part is compared with SerialNumber.
                    if (_tiposEquipamentos.ContainsKey(item.GetPropertyValue("DeviceID").ToString().Split('\\')[1])) // Se o ID for de um equipamento conhecido
                    {
                        string dID = item.GetPropertyValue("DeviceID").ToString().Split('\\')[2];
                        idEncontrado = false;


                        alterarMostruarioStatus = true;

                        foreach (var itemDispositivos in devices)
                        {
                            // Devices are matched by the instance part alone, not by VID&PID, and
                            // the break below makes the first match win.
                            if (dID == itemDispositivos.SerialNumber)
                            {
                                itemDispositivos.StatusTemporario = true;
                                idEncontrado = true;

                                // Only a change from false to true counts: a reconnect applies the
                                // peripheral configuration again, while a device that stayed
                                // plugged in causes no redraw.
                                if (itemDispositivos.Status == false)
                                {
                                    StatusAlterado = true;
                                    alterarMostruarioStatus = true;
                                    itemDispositivos.Status = true;
                                    AplicarConfiguracao(itemDispositivos.DeviceID);


                                }
                                else
                                {
                                    alterarMostruarioStatus = false;
                                }
                                break;
                            }

                        }



                        // First sighting of this instance. DeviceID and PnpDeviceID both get the
                        // VID&PID key, Description gets the table name, and the instance part is
                        // stored as SerialNumber.
                        if (!idEncontrado)
                        {
                            USBDeviceInfo deviceTemp2 = new USBDeviceInfo(
                            item.GetPropertyValue("DeviceID").ToString().Split('\\')[1],
                             item.GetPropertyValue("DeviceID").ToString().Split('\\')[1],
                                        this._tiposEquipamentos[item.GetPropertyValue("DeviceID").ToString().Split('\\')[1]].Nome,
                            true, dID, true);

                            alterarMostruarioStatus = true;
                            StatusAlterado = true;

                            devices.Add(deviceTemp2);
                            AplicarConfiguracao(deviceTemp2.DeviceID);
                        }

                    }

                }
                collection.Dispose();
                searcher.Dispose();

                foreach (var item in devices)
                {

                    // After marking, a device that was found has both flags true, and one that was
                    // absent and already disconnected has both false. A mismatch therefore only
                    // occurs for a device that was connected and is now gone.
                    if (item.StatusTemporario != item.Status)
                    {
                        item.Status = false;
                        StatusAlterado = true;

                        // Mudança de Status

                        if (!devices.Exists(d => d.Status))
                        {
                            // painel principal
                            frm.materialCard1.Invoke(new Action(() => { frm.materialCard1.Visible = false; frm.materialCard1.Visible = false; }));
                            // Reached only when no device is left connected: hides the first card
                            // and shows the not-connected picture.
                            frm.pictureBoxNaoConectado.Invoke(new Action(() => { frm.pictureBoxNaoConectado.Visible = true; }));
                        }
                    }

                }

                // The form is redrawn only when a device connected or disconnected in this pass,
                // not on every poll.
                if (StatusAlterado)
                {
                    updateDeviceScreen();
                }

                Thread.Sleep(1000);
            }

        }

        /// <summary>
        /// Hides all four cards, then walks devices in list order and gives the first four
        /// connected ones slots 1 to 4; a fifth connected device gets no card. For devices [A off,
        /// B on, C on], B fills slot 1 and C fills slot 2. Every control change goes through
        /// Invoke, so it runs on the form's UI thread.
        /// </summary>
        public void updateDeviceScreen()
        {
            // Ocultar todos

            frm.Invoke(new Action(() => { frm.materialCard1.Visible = false; frm.materialCard2.Visible = false; frm.materialCard3.Visible = false; frm.materialCard4.Visible = false; }));

            int qntAdicionados = 0;

            foreach (var item in devices)
            {
                if (item.Status)
                {
                    qntAdicionados++;
                    // The image is loaded from the project resources by the table's Imagem name,
                    // and that name is also stored in the picture box's Tag.
                    if (qntAdicionados == 1)
                    {


                        // painel principal
                        frm.pictureBoxProduto1.Invoke(new Action(() => { frm.pictureBoxProduto1.Image = Properties.Resources.ResourceManager.GetObject(_tiposEquipamentos[item.DeviceID].Imagem) as System.Drawing.Image; frm.pictureBoxProduto1.Tag = _tiposEquipamentos[item.DeviceID].Imagem; frm.materialCard1.Visible = true; }));
                        frm.materialLabelProduto1.Invoke(new Action(() => { frm.materialLabelProduto1.Text = _tiposEquipamentos[item.DeviceID].Nome; frm.materialCard1.Visible = true; }));
                        frm.materialCard1.Invoke(new Action(() => { frm.materialCard1.Visible = true; }));

                        frm.pictureBoxNaoConectado.Invoke(new Action(() => { frm.pictureBoxNaoConectado.Visible = false; }));




                    }

                    else if(qntAdicionados==2)
                    {

                        // painel principal
                        frm.pictureBoxProduto2.Invoke(new Action(() => { frm.pictureBoxProduto2.Image = Properties.Resources.ResourceManager.GetObject(_tiposEquipamentos[item.DeviceID].Imagem) as System.Drawing.Image; frm.pictureBoxProduto2.Tag = _tiposEquipamentos[item.DeviceID].Imagem; frm.materialCard2.Visible = true; }));
                        frm.materialLabelProduto2.Invoke(new Action(() => { frm.materialLabelProduto2.Text = _tiposEquipamentos[item.DeviceID].Nome; frm.materialCard2.Visible = true; }));
                        frm.materialCard2.Invoke(new Action(() => { frm.materialCard2.Visible = true; }));

                        frm.pictureBoxNaoConectado.Invoke(new Action(() => { frm.pictureBoxNaoConectado.Visible = false; }));

                    }
                    else if(qntAdicionados == 3)
                    {
                        // painel principal
                        frm.pictureBoxProduto3.Invoke(new Action(() => { frm.pictureBoxProduto3.Image = Properties.Resources.ResourceManager.GetObject(_tiposEquipamentos[item.DeviceID].Imagem) as System.Drawing.Image; frm.materialCard3.Visible = true; frm.pictureBoxProduto3.Tag = _tiposEquipamentos[item.DeviceID].Imagem; }));
                        frm.materialLabelProduto3.Invoke(new Action(() => { frm.materialLabelProduto3.Text = _tiposEquipamentos[item.DeviceID].Nome; frm.materialCard3.Visible = true; }));
                        frm.materialCard3.Invoke(new Action(() => { frm.materialCard3.Visible = true; }));

                        frm.pictureBoxNaoConectado.Invoke(new Action(() => { frm.pictureBoxNaoConectado.Visible = false; }));

                    }
                    else if (qntAdicionados == 4)
                    {

                        // painel principal
                        frm.pictureBoxProduto4.Invoke(new Action(() => { frm.pictureBoxProduto4.Image = Properties.Resources.ResourceManager.GetObject(_tiposEquipamentos[item.DeviceID].Imagem) as System.Drawing.Image; frm.materialCard4.Visible = true; frm.pictureBoxProduto4.Tag = _tiposEquipamentos[item.DeviceID].Imagem; }));
                        frm.materialLabelProduto4.Invoke(new Action(() => { frm.materialLabelProduto4.Text = _tiposEquipamentos[item.DeviceID].Nome; frm.materialCard4.Visible = true; }));
                        frm.materialCard4.Invoke(new Action(() => { frm.materialCard4.Visible = true; }));

                        frm.pictureBoxNaoConectado.Invoke(new Action(() => { frm.pictureBoxNaoConectado.Visible = false; }));





                    }
                }
            }
        }


        /// <summary>
        /// Applies the peripheral config to a known device that has just connected. The table key
        /// VID_046D&amp;PID_0A90 gives VID "046D" and PID "0A90".
        /// </summary>
        void AplicarConfiguracao(string chave)
        {
            // The fixed offsets depend on the key having exactly the VID_xxxx&PID_xxxx layout.
            perifericoManager.ProcessarConfiguracao(chave.Substring(4, 4), chave.Substring(13, 4));
        }

        /// <summary>
        /// Runs ThreadTask on a background thread, so the loop does not keep the process alive once
        /// the form closes; each call starts another loop over the same devices list.
        /// </summary>
        public void startThread()
        {
            trd = new Thread(ThreadTask);
            trd.IsBackground = true;
            trd.Start();
        }
    }

    
}
