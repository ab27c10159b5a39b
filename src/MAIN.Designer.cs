using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace TALVAZA
{
    partial class MAIN
    {
        /// <summary>
        /// The serial port of the CDU's EXEC light, opened by RunDeviceSearch.
        /// </summary>
        private SerialPort MCDUserial;
        /// <summary>
        /// Retries the SimConnect connection every few seconds while no simulator is connected.
        /// </summary>
        private Timer simconnecttimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                simconnect?.Dispose();
                UnregisterDeviceNotification(deviceNotificationHandle);
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MCDUserial = new SerialPort(this.components);
            this.simconnecttimer = new Timer(this.components);
            this.detectcdu = new Label();
            this.detectapmain = new Label();
            this.label3 = new Label();
            this.simconnectstatus = new Label();
            this.loadedplanelabel = new Label();
            this.testexec = new Button();
            this.label1 = new Label();
            this.richTextBox1 = new RichTextBox();
            this.label2 = new Label();
            this.richTextBox2 = new RichTextBox();
            this.SuspendLayout();
            // 
            // simconnecttimer
            // 
            this.simconnecttimer.Interval = 5000;
            this.simconnecttimer.Tick += new System.EventHandler(this.simconnecttimer_Tick);
            // 
            // detectcdu
            // 
            this.detectcdu.AutoSize = true;
            this.detectcdu.ForeColor = Color.Red;
            this.detectcdu.Location = new Point(12, 12);
            this.detectcdu.Name = "detectcdu";
            this.detectcdu.Text = "PU CDU V2 / FLIGHT COMPUTER / MCDU";
            // 
            // detectapmain
            // 
            this.detectapmain.AutoSize = true;
            this.detectapmain.ForeColor = Color.Red;
            this.detectapmain.Location = new Point(12, 36);
            this.detectapmain.Name = "detectapmain";
            this.detectapmain.Text = "PU AUTOPILOT";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(12, 60);
            this.label3.Name = "label3";
            this.label3.Text = "PU AUTOPILOT ADDON";
            // 
            // simconnectstatus
            // 
            this.simconnectstatus.AutoSize = true;
            this.simconnectstatus.ForeColor = Color.Red;
            this.simconnectstatus.Location = new Point(340, 12);
            this.simconnectstatus.Name = "simconnectstatus";
            this.simconnectstatus.Text = "SimConnect not connected";
            // 
            // loadedplanelabel
            // 
            this.loadedplanelabel.AutoSize = true;
            this.loadedplanelabel.Location = new Point(340, 36);
            this.loadedplanelabel.Name = "loadedplanelabel";
            this.loadedplanelabel.Text = "";
            // 
            // testexec
            // 
            this.testexec.Location = new Point(340, 56);
            this.testexec.Name = "testexec";
            this.testexec.Size = new Size(100, 24);
            this.testexec.Text = "EXEC ON";
            this.testexec.Click += new System.EventHandler(this.testexec_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 96);
            this.label1.Name = "label1";
            this.label1.Text = "Input log";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new Point(12, 116);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(320, 330);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(340, 96);
            this.label2.Name = "label2";
            this.label2.Text = "System log";
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new Point(340, 116);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new Size(320, 330);
            // 
            // MAIN
            // 
            this.ClientSize = new Size(672, 458);
            this.Controls.Add(this.detectcdu);
            this.Controls.Add(this.detectapmain);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.simconnectstatus);
            this.Controls.Add(this.loadedplanelabel);
            this.Controls.Add(this.testexec);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.richTextBox2);
            this.Name = "MAIN";
            this.Text = "TALVAZA";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
