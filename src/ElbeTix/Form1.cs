/*
 * Starts the installer and also defines a borderless demo form of skinned controls that Main never
 * shows. Main hooks an unhandled-exception logger, turns the first argument into the path of
 * Data.cab, and passes that path either to VistaSecurity.RestartElevated, when the process is not
 * an administrator, or to a new GaldaLorInstall form that runs the install. Errors in Main and
 * unhandled exceptions both go to the shared GaldaLorInstall.mylog event log.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using ElbeTix.Properties;

namespace ElbeTix
{
    public class Form1 : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components;
        private ElbeTix.BribeliaRadioButton bribeliaRadioButton1;
        private ElbeTix.BribeliaCheckBox bribeliaCheckBox1;
        private ElbeTix.BribeliaProgressBar bribeliaProgressBar1;
        private ElbeTix.BribeliaButton bribeliaButton1;
        private ElbeTix.SkinImage bribeliaSkinControl;
        private ElbeTix.BribeliaScrollbar bribeliaScrollbar1;
        private ElbeTix.BribeliaRadioButton panelBribeliaLicense_bribeliaRadioButton1;
        private ElbeTix.BribeliaScrollbar panelBribeliaLicense_bribeliaScrollbar;
        private ElbeTix.BribeliaProgressBar panelAgentConfig2_progressBar;
        private ElbeTix.BribeliaCheckBox panelAgentConfig2_CBItemLevel;
        private Button button1;
        private Button button2;

        public Form1()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.bribeliaButton1 = new ElbeTix.BribeliaButton();
            this.bribeliaCheckBox1 = new ElbeTix.BribeliaCheckBox();
            this.bribeliaSkinControl = new ElbeTix.SkinImage();
            this.bribeliaProgressBar1 = new ElbeTix.BribeliaProgressBar();
            this.bribeliaRadioButton1 = new ElbeTix.BribeliaRadioButton();
            this.bribeliaScrollbar1 = new ElbeTix.BribeliaScrollbar();
            this.panelBribeliaLicense_bribeliaRadioButton1 = new ElbeTix.BribeliaRadioButton();
            this.panelBribeliaLicense_bribeliaScrollbar = new ElbeTix.BribeliaScrollbar();
            this.panelAgentConfig2_CBItemLevel = new ElbeTix.BribeliaCheckBox();
            this.panelAgentConfig2_progressBar = new ElbeTix.BribeliaProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bribeliaButton1
            // 
            this.bribeliaButton1.BackColor = System.Drawing.Color.Transparent;
            this.bribeliaButton1.BaseColor = System.Drawing.Color.Goldenrod;
            this.bribeliaButton1.ButtonColor = System.Drawing.Color.IndianRed;
            this.bribeliaButton1.ButtonText = null;
            this.bribeliaButton1.Location = new System.Drawing.Point(304, 48);
            this.bribeliaButton1.Name = "bribeliaButton1";
            this.bribeliaButton1.Size = new System.Drawing.Size(100, 32);
            this.bribeliaButton1.TabIndex = 2;
            this.bribeliaButton1.TabStop = false;
            // 
            // bribeliaCheckBox1
            // 
            this.bribeliaCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.bribeliaCheckBox1.Checked = true;
            this.bribeliaCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bribeliaCheckBox1.Location = new System.Drawing.Point(304, 256);
            this.bribeliaCheckBox1.Name = "bribeliaCheckBox1";
            this.bribeliaCheckBox1.Size = new System.Drawing.Size(104, 24);
            this.bribeliaCheckBox1.TabIndex = 2;
            this.bribeliaCheckBox1.Text = "checkBox1";
            this.bribeliaCheckBox1.UseVisualStyleBackColor = false;
            // 
            // bribeliaSkinControl
            // 
            this.bribeliaSkinControl.Scheme = ElbeTix.Schemes.Xp;
            // 
            // bribeliaProgressBar1
            // 
            this.bribeliaProgressBar1.BackColor = System.Drawing.Color.Transparent;
            this.bribeliaProgressBar1.BackgroundColor = System.Drawing.Color.Transparent;
            this.bribeliaProgressBar1.Location = new System.Drawing.Point(184, 136);
            this.bribeliaProgressBar1.Name = "bribeliaProgressBar1";
            this.bribeliaProgressBar1.Size = new System.Drawing.Size(264, 32);
            this.bribeliaProgressBar1.TabIndex = 1;
            this.bribeliaProgressBar1.Value = 50;
            // 
            // bribeliaRadioButton1
            // 
            this.bribeliaRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.bribeliaRadioButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bribeliaRadioButton1.ForeColor = System.Drawing.Color.White;
            this.bribeliaRadioButton1.Location = new System.Drawing.Point(296, 216);
            this.bribeliaRadioButton1.Name = "bribeliaRadioButton1";
            this.bribeliaRadioButton1.Size = new System.Drawing.Size(136, 16);
            this.bribeliaRadioButton1.TabIndex = 3;
            this.bribeliaRadioButton1.Text = "bribeliaRadioButton1";
            this.bribeliaRadioButton1.UseVisualStyleBackColor = false;
            // 
            // bribeliaScrollbar1
            // 
            this.bribeliaScrollbar1.ChannelColor = System.Drawing.Color.LightSkyBlue;
            this.bribeliaScrollbar1.DownArrowImage = ((System.Drawing.Image)(resources.GetObject("bribeliaScrollbar1.DownArrowImage")));
            this.bribeliaScrollbar1.LargeChange = 10;
            this.bribeliaScrollbar1.Location = new System.Drawing.Point(72, 40);
            this.bribeliaScrollbar1.Maximum = 100;
            this.bribeliaScrollbar1.Minimum = 0;
            this.bribeliaScrollbar1.Name = "bribeliaScrollbar1";
            this.bribeliaScrollbar1.Size = new System.Drawing.Size(16, 168);
            this.bribeliaScrollbar1.SmallChange = 1;
            this.bribeliaScrollbar1.TabIndex = 4;
            this.bribeliaScrollbar1.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("bribeliaScrollbar1.ThumbBottomImage")));
            this.bribeliaScrollbar1.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("bribeliaScrollbar1.ThumbBottomSpanImage")));
            this.bribeliaScrollbar1.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("bribeliaScrollbar1.ThumbMiddleImage")));
            this.bribeliaScrollbar1.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("bribeliaScrollbar1.ThumbTopImage")));
            this.bribeliaScrollbar1.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("bribeliaScrollbar1.ThumbTopSpanImage")));
            this.bribeliaScrollbar1.UpArrowImage = ((System.Drawing.Image)(resources.GetObject("bribeliaScrollbar1.UpArrowImage")));
            this.bribeliaScrollbar1.Value = 0;
            // 
            // panelBribeliaLicense_bribeliaRadioButton1
            // 
            this.panelBribeliaLicense_bribeliaRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.panelBribeliaLicense_bribeliaRadioButton1.Location = new System.Drawing.Point(0, 0);
            this.panelBribeliaLicense_bribeliaRadioButton1.Name = "panelBribeliaLicense_bribeliaRadioButton1";
            this.panelBribeliaLicense_bribeliaRadioButton1.Size = new System.Drawing.Size(104, 24);
            this.panelBribeliaLicense_bribeliaRadioButton1.TabIndex = 0;
            this.panelBribeliaLicense_bribeliaRadioButton1.UseVisualStyleBackColor = false;
            // 
            // panelBribeliaLicense_bribeliaScrollbar
            // 
            this.panelBribeliaLicense_bribeliaScrollbar.ChannelColor = System.Drawing.Color.LightSkyBlue;
            this.panelBribeliaLicense_bribeliaScrollbar.DownArrowImage = ((System.Drawing.Image)(resources.GetObject("panelBribeliaLicense_bribeliaScrollbar.DownArrowImage")));
            this.panelBribeliaLicense_bribeliaScrollbar.LargeChange = 10;
            this.panelBribeliaLicense_bribeliaScrollbar.Location = new System.Drawing.Point(0, 0);
            this.panelBribeliaLicense_bribeliaScrollbar.Maximum = 100;
            this.panelBribeliaLicense_bribeliaScrollbar.Minimum = 0;
            this.panelBribeliaLicense_bribeliaScrollbar.Name = "panelBribeliaLicense_bribeliaScrollbar";
            this.panelBribeliaLicense_bribeliaScrollbar.Size = new System.Drawing.Size(16, 90);
            this.panelBribeliaLicense_bribeliaScrollbar.SmallChange = 1;
            this.panelBribeliaLicense_bribeliaScrollbar.TabIndex = 0;
            this.panelBribeliaLicense_bribeliaScrollbar.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("panelBribeliaLicense_bribeliaScrollbar.ThumbBottomImage")));
            this.panelBribeliaLicense_bribeliaScrollbar.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("panelBribeliaLicense_bribeliaScrollbar.ThumbBottomSpanImage")));
            this.panelBribeliaLicense_bribeliaScrollbar.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("panelBribeliaLicense_bribeliaScrollbar.ThumbMiddleImage")));
            this.panelBribeliaLicense_bribeliaScrollbar.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("panelBribeliaLicense_bribeliaScrollbar.ThumbTopImage")));
            this.panelBribeliaLicense_bribeliaScrollbar.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("panelBribeliaLicense_bribeliaScrollbar.ThumbTopSpanImage")));
            this.panelBribeliaLicense_bribeliaScrollbar.UpArrowImage = ((System.Drawing.Image)(resources.GetObject("panelBribeliaLicense_bribeliaScrollbar.UpArrowImage")));
            this.panelBribeliaLicense_bribeliaScrollbar.Value = 0;
            // 
            // panelAgentConfig2_CBItemLevel
            // 
            this.panelAgentConfig2_CBItemLevel.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentConfig2_CBItemLevel.Location = new System.Drawing.Point(0, 0);
            this.panelAgentConfig2_CBItemLevel.Name = "panelAgentConfig2_CBItemLevel";
            this.panelAgentConfig2_CBItemLevel.Size = new System.Drawing.Size(104, 24);
            this.panelAgentConfig2_CBItemLevel.TabIndex = 0;
            this.panelAgentConfig2_CBItemLevel.UseVisualStyleBackColor = false;
            // 
            // panelAgentConfig2_progressBar
            // 
            this.panelAgentConfig2_progressBar.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentConfig2_progressBar.Location = new System.Drawing.Point(0, 0);
            this.panelAgentConfig2_progressBar.Name = "panelAgentConfig2_progressBar";
            this.panelAgentConfig2_progressBar.Size = new System.Drawing.Size(264, 32);
            this.panelAgentConfig2_progressBar.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(72, 246);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 20);
            this.button1.TabIndex = 5;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(92, 289);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 27);
            this.button2.TabIndex = 6;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.BackColor = System.Drawing.Color.CornflowerBlue;
            this.ClientSize = new System.Drawing.Size(560, 352);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.bribeliaScrollbar1);
            this.Controls.Add(this.bribeliaButton1);
            this.Controls.Add(this.bribeliaProgressBar1);
            this.Controls.Add(this.bribeliaCheckBox1);
            this.Controls.Add(this.bribeliaRadioButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Unexpected exception
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // ExceptionObject is cast without a check, so a non-Exception object thrown from other
            // code would make this handler itself throw.
            Exception e = (Exception)args.ExceptionObject;
            GaldaLorInstall.mylog.WriteEntry("UnException" + e.ToString(), EventLogEntryType.Error);
        }
        public static string ProductName = "";
        /// <summary>
        /// Install main entrance
        /// </summary>
        /// <param name="arg"></param>
        [STAThread]
        static void Main(string[] arg)
        {
                try
                {
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                    // With no arguments nothing runs and the process simply ends.
                    if (arg.Length != 0)
                    {
                        string path = "";
                        try
                        {
                            if (arg.Length > 0)
                            {
                                // Builds the Data.cab path from the first argument: "D:\Setup"
                                // gives "D:\Setup\Data.cab", while a drive root such as "C:\"
                                // (three characters) loses its trailing character first, giving
                                // "C:\Data.cab".
                                if (arg[0].Length > 3)
                                {
                                    path = arg[0] + @"\Data.cab";
                                }
                                else
                                {
                                    path = arg[0].Substring(0, (arg[0].Length) - 1) + "\\Data.cab";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Argument error."+ex.ToString(),"ErrorInformation",MessageBoxButtons.OK,MessageBoxIcon.Error);
                            new Form1().Dispose(true);
                            return;
                        }
                        try
                        {
                            // If the admin check itself throws, the exception is ignored and the
                            // install continues in this process.
                            if (!ElbeTix.VistaSecurity.IsAdmin())
                            {
                                ElbeTix.VistaSecurity.RestartElevated(path);
                                return;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // ProductName must be set before the install form is built.
                        ProductName = ElbeTix.Properties.Resources.package;
                        System.Windows.Forms.Application.Run(new ElbeTix.GaldaLorInstall(path));
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged; no dialog is shown here.
                    GaldaLorInstall.mylog.WriteEntry(message : "Main Function Error!" + ex.ToString(), type : EventLogEntryType.Error); 
                }
            
        }
    }
}
