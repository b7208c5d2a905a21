using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Threading;

namespace ElbeTix
{
	public partial class GaldaLorInstall : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GaldaLorInstall));
            this.timer_AfterNormalSized = new System.Timers.Timer();
            this.panelWelcome = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelWelcome_LB_Welcome = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panelBribeliaLicense = new System.Windows.Forms.Panel();
            this.panelBribeliaLicense_RB_Disagree = new System.Windows.Forms.RadioButton();
            this.panelBribeliaLicense_RB_Agree = new System.Windows.Forms.RadioButton();
            this.panelBribeliaLicense_TextBox = new System.Windows.Forms.TextBox();
            this.panelBribeliaLicense_Label2 = new System.Windows.Forms.Label();
            this.panelBribeliaLicense_Label1 = new System.Windows.Forms.Label();
            this.panelCustomInfo = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panelCustomInfo_TB_Organization = new System.Windows.Forms.TextBox();
            this.panelCustomInfo_TB_Name = new System.Windows.Forms.TextBox();
            this.panelCustomInfo_LB_Organization = new System.Windows.Forms.Label();
            this.panelCustomInfo_LB_Name = new System.Windows.Forms.Label();
            this.panelCustomInfo_Label1 = new System.Windows.Forms.Label();
            this.panelSetupPath = new System.Windows.Forms.Panel();
            this.panelSetupPath_BT_Change = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelSetupPath_TB_Path = new System.Windows.Forms.TextBox();
            this.panelSetupPath_Label1 = new System.Windows.Forms.Label();
            this.panelSetupPath_Browser = new System.Windows.Forms.FolderBrowserDialog();
            this.panelDBServMedia = new System.Windows.Forms.Panel();
            this.panelDBServMedia_CB_Server = new System.Windows.Forms.CheckBox();
            this.panelDBServMedia_CB_MediaServer = new System.Windows.Forms.CheckBox();
            this.panelDBServMedia_CB_JobServer = new System.Windows.Forms.CheckBox();
            this.panelDBServMedia_Label12 = new System.Windows.Forms.Label();
            this.panelBeforeInst = new System.Windows.Forms.Panel();
            this.panelBeforeInst_label4 = new System.Windows.Forms.Label();
            this.panelBeforeInst_label3 = new System.Windows.Forms.Label();
            this.panelBeforeInst_label2 = new System.Windows.Forms.Label();
            this.panelBeforeInst_label1 = new System.Windows.Forms.Label();
            this.ServicesSch = new System.Windows.Forms.Label();
            this.ServicesWeb = new System.Windows.Forms.Label();
            this.ServicesMedia = new System.Windows.Forms.Label();
            this.Database = new System.Windows.Forms.Label();
            this.ServicesJob = new System.Windows.Forms.Label();
            this.Company = new System.Windows.Forms.Label();
            this.BRIBELIAName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelInst = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.panelInst_BribeliaProgressBar = new System.Windows.Forms.ProgressBar();
            this.label13 = new System.Windows.Forms.Label();
            this.panelInst_label2 = new System.Windows.Forms.Label();
            this.panelInst_Label1 = new System.Windows.Forms.Label();
            this.panelInst_LB_Pro = new System.Windows.Forms.Label();
            this.panelInst_LB_Feature = new System.Windows.Forms.Label();
            this.panelInst_LB_CopyFileName = new System.Windows.Forms.Label();
            this.panelIBMConfig = new System.Windows.Forms.Panel();
            this.panelIBMConfig_RB_NAMEDPIPES = new BribeliaRadioButton();
            this.panelIBMConfig_RB_SHAREDMEM = new BribeliaRadioButton();
            this.panelIBMConfig_RB_TCPIP = new BribeliaRadioButton();
            this.panelIBMConfig_TB_Password = new System.Windows.Forms.TextBox();
            this.panelIBMConfig_TB_NodeName = new System.Windows.Forms.TextBox();
            this.panelIBMConfig_TB_TCPSevAdd = new System.Windows.Forms.TextBox();
            this.panelIBMConfig_TB_TCPPort = new System.Windows.Forms.TextBox();
            this.panelIBMConfig_Label6 = new System.Windows.Forms.Label();
            this.panelIBMConfig_Label5 = new System.Windows.Forms.Label();
            this.panelIBMConfig_Label4 = new System.Windows.Forms.Label();
            this.panelIBMConfig_Label3 = new System.Windows.Forms.Label();
            this.panelIBMConfig_Label2 = new System.Windows.Forms.Label();
            this.panelIBMConfig_Label1 = new System.Windows.Forms.Label();
            this.panelSQLConfig = new System.Windows.Forms.Panel();
            this.panelSQLConfig_label6 = new System.Windows.Forms.Label();
            this.panelSQLConfig_BT_CheckAuditor = new BribeliaButton();
            this.panelSQLConfig_Pic_DocBribeliaWrong = new System.Windows.Forms.PictureBox();
            this.panelSQLConfig_Pic_AuditorRight = new System.Windows.Forms.PictureBox();
            this.panelSQLConfig_Pic_AuditorWrong = new System.Windows.Forms.PictureBox();
            this.panelSQLConfig_Pic_DocBribeliaRight = new System.Windows.Forms.PictureBox();
            this.panelSQLConfig_BT_CheckDB = new BribeliaButton();
            this.panelSQLConfig_TB_DBHostName = new System.Windows.Forms.TextBox();
            this.panelSQLConfig_TB_DBType = new System.Windows.Forms.TextBox();
            this.panelSQLConfig_label7 = new System.Windows.Forms.Label();
            this.panelSQLConfig_TB_AuditorDBName = new System.Windows.Forms.TextBox();
            this.panelSQLConfig_TB_DBName = new System.Windows.Forms.TextBox();
            this.panelSQLConfig_TB_DBPassword = new System.Windows.Forms.TextBox();
            this.panelSQLConfig_TB_DBUserName = new System.Windows.Forms.TextBox();
            this.panelSQLConfig_label1 = new System.Windows.Forms.Label();
            this.panelSQLConfig_label2 = new System.Windows.Forms.Label();
            this.panelSQLConfig_label3 = new System.Windows.Forms.Label();
            this.panelSQLConfig_label4 = new System.Windows.Forms.Label();
            this.panelSQLConfig_label5 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia = new System.Windows.Forms.Panel();
            this.panelWebDBNetMedia_TB_WebPort = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.panelWebDBNetMedia_TB_HostName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_CB_EnableHttp = new BribeliaCheckBox();
            this.bribeliaCheckBox1 = new BribeliaCheckBox();
            this.panelWebDBNetMedia_label1 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_label2 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_TB_TomcatHostName = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_label3 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_TB_AccountPassword = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_TB_AccountName = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_label7 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_TB_DocBribeliaNetHostName = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_TB_DocBribeliaNet = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_label9 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_TB_ApacheTomcat = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_TB_DocBribeliaMedia = new System.Windows.Forms.TextBox();
            this.panelWebDBNetMedia_label10 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_label12 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_label13 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_label14 = new System.Windows.Forms.Label();
            this.panelWebDBNetMedia_label15 = new System.Windows.Forms.Label();
            this.panelInstService = new System.Windows.Forms.Panel();
            this.panelInstService_label13 = new System.Windows.Forms.Label();
            this.panelInstService_LB_MediaState = new System.Windows.Forms.Label();
            this.panelInstService_LB_DBState = new System.Windows.Forms.Label();
            this.panelInstService_LB_WasCEState = new System.Windows.Forms.Label();
            this.panelInstService_LB_Media = new System.Windows.Forms.Label();
            this.panelInstService_LB_DB = new System.Windows.Forms.Label();
            this.panelInstService_label3 = new System.Windows.Forms.Label();
            this.panelInstService_label2 = new System.Windows.Forms.Label();
            this.panelInstService_LB_WasCE = new System.Windows.Forms.Label();
            this.timer_InstService = new System.Timers.Timer();
            this.panelFinish = new System.Windows.Forms.Panel();
            this.panelFinish_label2 = new System.Windows.Forms.Label();
            this.panelFinish_label1 = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelRollBack = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.returnsback = new System.Windows.Forms.Label();
            this.buttonClose = new BribeliaButton();
            this.buttonMini = new BribeliaButton();
            this.bribeliaSkinControl = new SkinImage();

            ((System.ComponentModel.ISupportInitialize)(this.timer_AfterNormalSized)).BeginInit();
            this.panelWelcome.SuspendLayout();
            this.panelBribeliaLicense.SuspendLayout();
            this.panelCustomInfo.SuspendLayout();
            this.panelSetupPath.SuspendLayout();
            this.panelDBServMedia.SuspendLayout();
            this.panelBeforeInst.SuspendLayout();
            this.panelInst.SuspendLayout();
            this.panelIBMConfig.SuspendLayout();
            this.panelSQLConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_DocBribeliaWrong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_AuditorRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_AuditorWrong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_DocBribeliaRight)).BeginInit();
            this.panelWebDBNetMedia.SuspendLayout();
            this.panelInstService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer_InstService)).BeginInit();
            this.panelFinish.SuspendLayout();
            this.panelRollBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_AfterNormalSized
            // 
            this.timer_AfterNormalSized.Enabled = true;
            this.timer_AfterNormalSized.Interval = 400;
            this.timer_AfterNormalSized.SynchronizingObject = this;
            this.timer_AfterNormalSized.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_AfterNormalSized_Elapsed);
            // 
            // panelWelcome
            // 
            this.panelWelcome.BackColor = System.Drawing.Color.Transparent;
            this.panelWelcome.Controls.Add(this.label9);
            this.panelWelcome.Controls.Add(this.label11);
            this.panelWelcome.Controls.Add(this.panelWelcome_LB_Welcome);
            this.panelWelcome.Controls.Add(this.label10);
            this.panelWelcome.Location = new System.Drawing.Point(-161, -232);
            this.panelWelcome.Name = "panelWelcome";
            this.panelWelcome.Size = new System.Drawing.Size(315, 310);
            this.panelWelcome.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(16, 191);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(299, 48);
            this.label9.TabIndex = 7;
            this.label9.Text = "WARNING:This program is protected by copyright law and international treaties.";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(13, 84);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(299, 85);
            this.label11.TabIndex = 6;
            this.label11.Text = "The Installation Wizard will install SnapManager for Microsoft Office SharePoint Server Manager on your computer. Click Next to continue.";
            // 
            // panelWelcome_LB_Welcome
            // 
            this.panelWelcome_LB_Welcome.Font = new System.Drawing.Font("Tahoma", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWelcome_LB_Welcome.ForeColor = System.Drawing.Color.Black;
            this.panelWelcome_LB_Welcome.Location = new System.Drawing.Point(13, 10);
            this.panelWelcome_LB_Welcome.Name = "panelWelcome_LB_Welcome";
            this.panelWelcome_LB_Welcome.Size = new System.Drawing.Size(299, 73);
            this.panelWelcome_LB_Welcome.TabIndex = 5;
            this.panelWelcome_LB_Welcome.Text = "Welcome to the Installation Wizard for SnapManager for Microsoft Office SharePoin" +
                "t Server Manager";
            this.panelWelcome_LB_Welcome.Click += new System.EventHandler(this.panelWelcome_LB_Welcome_Click);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(-157, -230);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(299, 85);
            this.label10.TabIndex = 4;
            this.label10.Text = "The Installation(R) Wizard will install SnapManager for Microsoft Office SharePoi" +
                "nt Server Manager on your computer.To continue,click Next.";
            // 
            // panelBribeliaLicense
            // 
            this.panelBribeliaLicense.BackColor = System.Drawing.Color.Transparent;
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_RB_Disagree);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_RB_Agree);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_TextBox);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_Label2);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_Label1);
            this.panelBribeliaLicense.Location = new System.Drawing.Point(-345, -206);
            this.panelBribeliaLicense.Name = "panelBribeliaLicense";
            this.panelBribeliaLicense.Size = new System.Drawing.Size(485, 304);
            this.panelBribeliaLicense.TabIndex = 13;
            this.panelBribeliaLicense.Visible = false;
            // 
            // panelBribeliaLicense_RB_Disagree
            // 
            this.panelBribeliaLicense_RB_Disagree.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelBribeliaLicense_RB_Disagree.Location = new System.Drawing.Point(5, 277);
            this.panelBribeliaLicense_RB_Disagree.Name = "panelBribeliaLicense_RB_Disagree";
            this.panelBribeliaLicense_RB_Disagree.Size = new System.Drawing.Size(363, 20);
            this.panelBribeliaLicense_RB_Disagree.TabIndex = 15;
            this.panelBribeliaLicense_RB_Disagree.TabStop = true;
            this.panelBribeliaLicense_RB_Disagree.Text = "I do not accept the terms in the license agreement";
            this.panelBribeliaLicense_RB_Disagree.UseVisualStyleBackColor = false;
            // 
            // panelBribeliaLicense_RB_Agree
            // 
            this.panelBribeliaLicense_RB_Agree.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelBribeliaLicense_RB_Agree.Location = new System.Drawing.Point(5, 258);
            this.panelBribeliaLicense_RB_Agree.Name = "panelBribeliaLicense_RB_Agree";
            this.panelBribeliaLicense_RB_Agree.Size = new System.Drawing.Size(270, 17);
            this.panelBribeliaLicense_RB_Agree.TabIndex = 14;
            this.panelBribeliaLicense_RB_Agree.TabStop = true;
            this.panelBribeliaLicense_RB_Agree.Text = "I accept the terms in the license agreement";
            this.panelBribeliaLicense_RB_Agree.UseVisualStyleBackColor = false;
            this.panelBribeliaLicense_RB_Agree.CheckedChanged += new System.EventHandler(this.panelBribeliaLicense_RB_Agree_CheckedChanged);
            // 
            // panelBribeliaLicense_TextBox
            // 
            this.panelBribeliaLicense_TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelBribeliaLicense_TextBox.Location = new System.Drawing.Point(3, 60);
            this.panelBribeliaLicense_TextBox.Multiline = true;
            this.panelBribeliaLicense_TextBox.Name = "panelBribeliaLicense_TextBox";
            this.panelBribeliaLicense_TextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panelBribeliaLicense_TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.panelBribeliaLicense_TextBox.Size = new System.Drawing.Size(481, 195);
            this.panelBribeliaLicense_TextBox.TabIndex = 13;
            this.panelBribeliaLicense_TextBox.Text = resources.GetString("panelBribeliaLicense_TextBox.Text");
            // 
            // panelBribeliaLicense_Label2
            // 
            this.panelBribeliaLicense_Label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelBribeliaLicense_Label2.ForeColor = System.Drawing.Color.White;
            this.panelBribeliaLicense_Label2.Location = new System.Drawing.Point(16, 17);
            this.panelBribeliaLicense_Label2.Name = "panelBribeliaLicense_Label2";
            this.panelBribeliaLicense_Label2.Size = new System.Drawing.Size(336, 16);
            this.panelBribeliaLicense_Label2.TabIndex = 10;
            this.panelBribeliaLicense_Label2.Text = "Please read the following license agreement carefully.";
            // 
            // panelBribeliaLicense_Label1
            // 
            this.panelBribeliaLicense_Label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelBribeliaLicense_Label1.ForeColor = System.Drawing.Color.White;
            this.panelBribeliaLicense_Label1.Location = new System.Drawing.Point(1, -1);
            this.panelBribeliaLicense_Label1.Name = "panelBribeliaLicense_Label1";
            this.panelBribeliaLicense_Label1.Size = new System.Drawing.Size(208, 16);
            this.panelBribeliaLicense_Label1.TabIndex = 9;
            this.panelBribeliaLicense_Label1.Text = " License Agreement";
            // 
            // panelCustomInfo
            // 
            this.panelCustomInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelCustomInfo.Controls.Add(this.label5);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_TB_Organization);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_TB_Name);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_LB_Organization);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_LB_Name);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_Label1);
            this.panelCustomInfo.Location = new System.Drawing.Point(-448, -65);
            this.panelCustomInfo.Name = "panelCustomInfo";
            this.panelCustomInfo.Size = new System.Drawing.Size(480, 300);
            this.panelCustomInfo.TabIndex = 14;
            this.panelCustomInfo.Visible = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(18, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(264, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Please enter your information below:";
            // 
            // panelCustomInfo_TB_Organization
            // 
            this.panelCustomInfo_TB_Organization.Location = new System.Drawing.Point(25, 126);
            this.panelCustomInfo_TB_Organization.Name = "panelCustomInfo_TB_Organization";
            this.panelCustomInfo_TB_Organization.Size = new System.Drawing.Size(300, 20);
            this.panelCustomInfo_TB_Organization.TabIndex = 5;
            // 
            // panelCustomInfo_TB_Name
            // 
            this.panelCustomInfo_TB_Name.Location = new System.Drawing.Point(25, 85);
            this.panelCustomInfo_TB_Name.Name = "panelCustomInfo_TB_Name";
            this.panelCustomInfo_TB_Name.Size = new System.Drawing.Size(300, 20);
            this.panelCustomInfo_TB_Name.TabIndex = 4;
            // 
            // panelCustomInfo_LB_Organization
            // 
            this.panelCustomInfo_LB_Organization.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelCustomInfo_LB_Organization.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCustomInfo_LB_Organization.ForeColor = System.Drawing.Color.Black;
            this.panelCustomInfo_LB_Organization.Location = new System.Drawing.Point(24, 108);
            this.panelCustomInfo_LB_Organization.Name = "panelCustomInfo_LB_Organization";
            this.panelCustomInfo_LB_Organization.Size = new System.Drawing.Size(80, 16);
            this.panelCustomInfo_LB_Organization.TabIndex = 3;
            this.panelCustomInfo_LB_Organization.Text = "&Organization:";
            // 
            // panelCustomInfo_LB_Name
            // 
            this.panelCustomInfo_LB_Name.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelCustomInfo_LB_Name.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCustomInfo_LB_Name.ForeColor = System.Drawing.Color.Black;
            this.panelCustomInfo_LB_Name.Location = new System.Drawing.Point(24, 68);
            this.panelCustomInfo_LB_Name.Name = "panelCustomInfo_LB_Name";
            this.panelCustomInfo_LB_Name.Size = new System.Drawing.Size(80, 16);
            this.panelCustomInfo_LB_Name.TabIndex = 2;
            this.panelCustomInfo_LB_Name.Text = "&User Name:";
            // 
            // panelCustomInfo_Label1
            // 
            this.panelCustomInfo_Label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCustomInfo_Label1.ForeColor = System.Drawing.Color.White;
            this.panelCustomInfo_Label1.Location = new System.Drawing.Point(5, -1);
            this.panelCustomInfo_Label1.Name = "panelCustomInfo_Label1";
            this.panelCustomInfo_Label1.Size = new System.Drawing.Size(252, 16);
            this.panelCustomInfo_Label1.TabIndex = 0;
            this.panelCustomInfo_Label1.Text = "Customer Information";
            // 
            // panelSetupPath
            // 
            this.panelSetupPath.BackColor = System.Drawing.Color.Transparent;
            this.panelSetupPath.Controls.Add(this.panelSetupPath_BT_Change);
            this.panelSetupPath.Controls.Add(this.label12);
            this.panelSetupPath.Controls.Add(this.label6);
            this.panelSetupPath.Controls.Add(this.panelSetupPath_TB_Path);
            this.panelSetupPath.Controls.Add(this.panelSetupPath_Label1);
            this.panelSetupPath.Location = new System.Drawing.Point(416, 242);
            this.panelSetupPath.Name = "panelSetupPath";
            this.panelSetupPath.Size = new System.Drawing.Size(480, 300);
            this.panelSetupPath.TabIndex = 15;
            this.panelSetupPath.Visible = false;
            // 
            // panelSetupPath_BT_Change
            // 
            this.panelSetupPath_BT_Change.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSetupPath_BT_Change.Location = new System.Drawing.Point(387, 75);
            this.panelSetupPath_BT_Change.Name = "panelSetupPath_BT_Change";
            this.panelSetupPath_BT_Change.Size = new System.Drawing.Size(88, 22);
            this.panelSetupPath_BT_Change.TabIndex = 12;
            this.panelSetupPath_BT_Change.Text = "&Change...";
            this.panelSetupPath_BT_Change.UseVisualStyleBackColor = true;
            this.panelSetupPath_BT_Change.Click += new System.EventHandler(this.panelSetupPath_BT_Change_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(64, 57);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(353, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Install SnapManager for Microsoft Office SharePoint Server Manager to:";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(18, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(408, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "Click Next to install to this folder, or click Change to install to a different f" +
                "older.";
            // 
            // panelSetupPath_TB_Path
            // 
            this.panelSetupPath_TB_Path.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelSetupPath_TB_Path.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panelSetupPath_TB_Path.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSetupPath_TB_Path.Location = new System.Drawing.Point(67, 74);
            this.panelSetupPath_TB_Path.Name = "panelSetupPath_TB_Path";
            this.panelSetupPath_TB_Path.ReadOnly = true;
            this.panelSetupPath_TB_Path.Size = new System.Drawing.Size(301, 14);
            this.panelSetupPath_TB_Path.TabIndex = 2;
            this.panelSetupPath_TB_Path.TextChanged += new System.EventHandler(this.panelSetupPath_TB_Path_TextChanged);
            // 
            // panelSetupPath_Label1
            // 
            this.panelSetupPath_Label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSetupPath_Label1.ForeColor = System.Drawing.Color.White;
            this.panelSetupPath_Label1.Location = new System.Drawing.Point(6, -1);
            this.panelSetupPath_Label1.Name = "panelSetupPath_Label1";
            this.panelSetupPath_Label1.Size = new System.Drawing.Size(217, 16);
            this.panelSetupPath_Label1.TabIndex = 0;
            this.panelSetupPath_Label1.Text = "Destination Folder";
            // 
            // panelDBServMedia
            // 
            this.panelDBServMedia.BackColor = System.Drawing.Color.Transparent;
            this.panelDBServMedia.Controls.Add(this.panelDBServMedia_CB_Server);
            this.panelDBServMedia.Controls.Add(this.panelDBServMedia_CB_MediaServer);
            this.panelDBServMedia.Controls.Add(this.panelDBServMedia_CB_JobServer);
            this.panelDBServMedia.Controls.Add(this.panelDBServMedia_Label12);
            this.panelDBServMedia.Location = new System.Drawing.Point(-357, -187);
            this.panelDBServMedia.Name = "panelDBServMedia";
            this.panelDBServMedia.Size = new System.Drawing.Size(480, 300);
            this.panelDBServMedia.TabIndex = 16;
            this.panelDBServMedia.Visible = false;
            // 
            // panelDBServMedia_CB_Server
            // 
            this.panelDBServMedia_CB_Server.AutoSize = true;
            this.panelDBServMedia_CB_Server.Checked = true;
            this.panelDBServMedia_CB_Server.CheckState = System.Windows.Forms.CheckState.Checked;
            this.panelDBServMedia_CB_Server.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDBServMedia_CB_Server.Location = new System.Drawing.Point(88, 202);
            this.panelDBServMedia_CB_Server.Name = "panelDBServMedia_CB_Server";
            this.panelDBServMedia_CB_Server.Size = new System.Drawing.Size(265, 17);
            this.panelDBServMedia_CB_Server.TabIndex = 12;
            this.panelDBServMedia_CB_Server.Text = " SnapManager for SharePoint Server Web Service";
            this.panelDBServMedia_CB_Server.UseVisualStyleBackColor = true;
            this.panelDBServMedia_CB_Server.CheckedChanged += new System.EventHandler(this.panelDBServMedia_CB_Server_CheckedChanged_1);

            // 
            // panelDBServMedia_CB_MediaServer
            // 
            this.panelDBServMedia_CB_MediaServer.AutoSize = true;
            this.panelDBServMedia_CB_MediaServer.Checked = true;
            this.panelDBServMedia_CB_MediaServer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.panelDBServMedia_CB_MediaServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDBServMedia_CB_MediaServer.Location = new System.Drawing.Point(88, 151);
            this.panelDBServMedia_CB_MediaServer.Name = "panelDBServMedia_CB_MediaServer";
            this.panelDBServMedia_CB_MediaServer.Size = new System.Drawing.Size(271, 17);
            this.panelDBServMedia_CB_MediaServer.TabIndex = 11;
            this.panelDBServMedia_CB_MediaServer.Text = " SnapManager for SharePoint Server Media Service";
            this.panelDBServMedia_CB_MediaServer.UseVisualStyleBackColor = true;
            this.panelDBServMedia_CB_MediaServer.CheckedChanged += new System.EventHandler(this.panelDBServMedia_CB_MediaServer_CheckedChanged);
          
            // 
            // panelDBServMedia_CB_JobServer
            // 
            this.panelDBServMedia_CB_JobServer.AutoSize = true;
            this.panelDBServMedia_CB_JobServer.Checked = true;
            this.panelDBServMedia_CB_JobServer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.panelDBServMedia_CB_JobServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDBServMedia_CB_JobServer.Location = new System.Drawing.Point(88, 106);
            this.panelDBServMedia_CB_JobServer.Name = "panelDBServMedia_CB_JobServer";
            this.panelDBServMedia_CB_JobServer.Size = new System.Drawing.Size(278, 17);
            this.panelDBServMedia_CB_JobServer.TabIndex = 10;
            this.panelDBServMedia_CB_JobServer.Text = " SnapManager for SharePoint Server Control Service";
            this.panelDBServMedia_CB_JobServer.UseVisualStyleBackColor = true;
            this.panelDBServMedia_CB_JobServer.CheckedChanged += new System.EventHandler(this.panelDBServMedia_CB_JobServer_CheckedChanged);

            // 
            // panelDBServMedia_Label12
            // 
            this.panelDBServMedia_Label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDBServMedia_Label12.ForeColor = System.Drawing.Color.White;
            this.panelDBServMedia_Label12.Location = new System.Drawing.Point(26, 9);
            this.panelDBServMedia_Label12.Name = "panelDBServMedia_Label12";
            this.panelDBServMedia_Label12.Size = new System.Drawing.Size(384, 16);
            this.panelDBServMedia_Label12.TabIndex = 1;
            this.panelDBServMedia_Label12.Text = "Please select  the service(s)  you would like to install:";
            // 
            // panelBeforeInst
            // 
            this.panelBeforeInst.BackColor = System.Drawing.Color.Transparent;
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label4);
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label3);
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label2);
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label1);
            this.panelBeforeInst.Controls.Add(this.ServicesSch);
            this.panelBeforeInst.Controls.Add(this.ServicesWeb);
            this.panelBeforeInst.Controls.Add(this.ServicesMedia);
            this.panelBeforeInst.Controls.Add(this.Database);
            this.panelBeforeInst.Controls.Add(this.ServicesJob);
            this.panelBeforeInst.Controls.Add(this.Company);
            this.panelBeforeInst.Controls.Add(this.BRIBELIAName);
            this.panelBeforeInst.Controls.Add(this.label4);
            this.panelBeforeInst.Controls.Add(this.label3);
            this.panelBeforeInst.Controls.Add(this.label2);
            this.panelBeforeInst.Controls.Add(this.label1);
            this.panelBeforeInst.Location = new System.Drawing.Point(456, 97);
            this.panelBeforeInst.Name = "panelBeforeInst";
            this.panelBeforeInst.Size = new System.Drawing.Size(480, 300);
            this.panelBeforeInst.TabIndex = 17;
            this.panelBeforeInst.Visible = false;
            // 
            // panelBeforeInst_label4
            // 
            this.panelBeforeInst_label4.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelBeforeInst_label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelBeforeInst_label4.ForeColor = System.Drawing.Color.Black;
            this.panelBeforeInst_label4.Location = new System.Drawing.Point(19, 75);
            this.panelBeforeInst_label4.Name = "panelBeforeInst_label4";
            this.panelBeforeInst_label4.Size = new System.Drawing.Size(440, 32);
            this.panelBeforeInst_label4.TabIndex = 18;
            this.panelBeforeInst_label4.Text = "If you want to review or change any of your installation settings, click Back.Cl" +
                "ick Cancel to exit the wizard.";
            // 
            // panelBeforeInst_label3
            // 
            this.panelBeforeInst_label3.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelBeforeInst_label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelBeforeInst_label3.ForeColor = System.Drawing.Color.Black;
            this.panelBeforeInst_label3.Location = new System.Drawing.Point(19, 56);
            this.panelBeforeInst_label3.Name = "panelBeforeInst_label3";
            this.panelBeforeInst_label3.Size = new System.Drawing.Size(232, 16);
            this.panelBeforeInst_label3.TabIndex = 17;
            this.panelBeforeInst_label3.Text = @"Click Install to begin the installation.";
            // 
            // panelBeforeInst_label2
            // 
            this.panelBeforeInst_label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelBeforeInst_label2.ForeColor = System.Drawing.Color.White;
            this.panelBeforeInst_label2.Location = new System.Drawing.Point(19, 16);
            this.panelBeforeInst_label2.Name = "panelBeforeInst_label2";
            this.panelBeforeInst_label2.Size = new System.Drawing.Size(232, 16);
            this.panelBeforeInst_label2.TabIndex = 16;
            this.panelBeforeInst_label2.Text = @"The wizard is ready to begin installation.";
            // 
            // panelBeforeInst_label1
            // 
            this.panelBeforeInst_label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelBeforeInst_label1.ForeColor = System.Drawing.Color.White;
            this.panelBeforeInst_label1.Location = new System.Drawing.Point(5, -1);
            this.panelBeforeInst_label1.Name = "panelBeforeInst_label1";
            this.panelBeforeInst_label1.Size = new System.Drawing.Size(192, 16);
            this.panelBeforeInst_label1.TabIndex = 15;
            this.panelBeforeInst_label1.Text = "Ready to install the Program";
            // 
            // ServicesSch
            // 
            this.ServicesSch.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ServicesSch.ForeColor = System.Drawing.Color.FromArgb(((byte)(2)), ((byte)(123)), ((byte)(166)));
            this.ServicesSch.Location = new System.Drawing.Point(121, 346);
            this.ServicesSch.Name = "ServicesSch";
            this.ServicesSch.Size = new System.Drawing.Size(120, 16);
            this.ServicesSch.TabIndex = 14;
            this.ServicesSch.Text = "Services";
            this.ServicesSch.Visible = false;
            // 
            // ServicesWeb
            // 
            this.ServicesWeb.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ServicesWeb.ForeColor = System.Drawing.Color.FromArgb(((byte)(2)), ((byte)(123)), ((byte)(166)));
            this.ServicesWeb.Location = new System.Drawing.Point(121, 328);
            this.ServicesWeb.Name = "ServicesWeb";
            this.ServicesWeb.Size = new System.Drawing.Size(120, 16);
            this.ServicesWeb.TabIndex = 13;
            this.ServicesWeb.Text = "Services";
            this.ServicesWeb.Visible = false;
            // 
            // ServicesMedia
            // 
            this.ServicesMedia.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ServicesMedia.ForeColor = System.Drawing.Color.FromArgb(((byte)(2)), ((byte)(123)), ((byte)(166)));
            this.ServicesMedia.Location = new System.Drawing.Point(121, 311);
            this.ServicesMedia.Name = "ServicesMedia";
            this.ServicesMedia.Size = new System.Drawing.Size(120, 16);
            this.ServicesMedia.TabIndex = 12;
            this.ServicesMedia.Text = "Services";
            this.ServicesMedia.Visible = false;
            // 
            // Database
            // 
            this.Database.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Database.ForeColor = System.Drawing.Color.FromArgb(((byte)(2)), ((byte)(123)), ((byte)(166)));
            this.Database.Location = new System.Drawing.Point(121, 388);
            this.Database.Name = "Database";
            this.Database.Size = new System.Drawing.Size(144, 16);
            this.Database.TabIndex = 11;
            this.Database.Text = "Database";
            this.Database.Visible = false;
            // 
            // ServicesJob
            // 
            this.ServicesJob.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ServicesJob.ForeColor = System.Drawing.Color.FromArgb(((byte)(2)), ((byte)(123)), ((byte)(166)));
            this.ServicesJob.Location = new System.Drawing.Point(121, 293);
            this.ServicesJob.Name = "ServicesJob";
            this.ServicesJob.Size = new System.Drawing.Size(120, 16);
            this.ServicesJob.TabIndex = 10;
            this.ServicesJob.Text = "Services";
            this.ServicesJob.Visible = false;
            // 
            // Company
            // 
            this.Company.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Company.ForeColor = System.Drawing.Color.FromArgb(((byte)(2)), ((byte)(123)), ((byte)(166)));
            this.Company.Location = new System.Drawing.Point(217, 250);
            this.Company.Name = "Company";
            this.Company.Size = new System.Drawing.Size(191, 16);
            this.Company.TabIndex = 9;
            this.Company.Visible = false;
            // 
            // BRIBELIAName
            // 
            this.BRIBELIAName.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BRIBELIAName.ForeColor = System.Drawing.Color.FromArgb(((byte)(2)), ((byte)(123)), ((byte)(166)));
            this.BRIBELIAName.Location = new System.Drawing.Point(217, 227);
            this.BRIBELIAName.Name = "BRIBELIAName";
            this.BRIBELIAName.Size = new System.Drawing.Size(191, 16);
            this.BRIBELIAName.TabIndex = 8;
            this.BRIBELIAName.Visible = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(119, 363);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Database:";
            this.label4.Visible = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(119, 275);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Services:";
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(119, 250);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Organization:";
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(119, 227);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name:";
            this.label1.Visible = false;
            // 
            // panelInst
            // 
            this.panelInst.BackColor = System.Drawing.Color.Transparent;
            this.panelInst.Controls.Add(this.label14);
            this.panelInst.Controls.Add(this.panelInst_BribeliaProgressBar);
            this.panelInst.Controls.Add(this.label13);
            this.panelInst.Controls.Add(this.panelInst_label2);
            this.panelInst.Controls.Add(this.panelInst_Label1);
            this.panelInst.Controls.Add(this.panelInst_LB_Pro);
            this.panelInst.Controls.Add(this.panelInst_LB_Feature);
            this.panelInst.Controls.Add(this.panelInst_LB_CopyFileName);
            this.panelInst.Location = new System.Drawing.Point(192, 44);
            this.panelInst.Name = "panelInst";
            this.panelInst.Size = new System.Drawing.Size(480, 300);
            this.panelInst.TabIndex = 18;
            this.panelInst.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(77, 110);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Status:";
            // 
            // panelInst_BribeliaProgressBar
            // 
            this.panelInst_BribeliaProgressBar.Location = new System.Drawing.Point(79, 141);
            this.panelInst_BribeliaProgressBar.Name = "panelInst_BribeliaProgressBar";
            this.panelInst_BribeliaProgressBar.Size = new System.Drawing.Size(376, 17);
            this.panelInst_BribeliaProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.panelInst_BribeliaProgressBar.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(77, 63);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(387, 34);
            this.label13.TabIndex = 10;
            this.label13.Text = @"Please wait while the Installation Wizard installs SnapManager for Microsoft Office SharePoint Server Manager. This may take several minutes.";
            // 
            // panelInst_label2
            // 
            this.panelInst_label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInst_label2.ForeColor = System.Drawing.Color.White;
            this.panelInst_label2.Location = new System.Drawing.Point(17, 18);
            this.panelInst_label2.Name = "panelInst_label2";
            this.panelInst_label2.Size = new System.Drawing.Size(312, 16);
            this.panelInst_label2.TabIndex = 9;
            this.panelInst_label2.Text = @"The program features you selected are being installed.";
            // 
            // panelInst_Label1
            // 
            this.panelInst_Label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInst_Label1.ForeColor = System.Drawing.Color.White;
            this.panelInst_Label1.Location = new System.Drawing.Point(5, -2);
            this.panelInst_Label1.Name = "panelInst_Label1";
            this.panelInst_Label1.Size = new System.Drawing.Size(425, 19);
            this.panelInst_Label1.TabIndex = 8;
            this.panelInst_Label1.Text = "Installing SnapManager for Microsoft Office SharePoint Server Manager";
            // 
            // panelInst_LB_Pro
            // 
            this.panelInst_LB_Pro.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInst_LB_Pro.ForeColor = System.Drawing.Color.White;
            this.panelInst_LB_Pro.Location = new System.Drawing.Point(424, 392);
            this.panelInst_LB_Pro.Name = "panelInst_LB_Pro";
            this.panelInst_LB_Pro.Size = new System.Drawing.Size(59, 16);
            this.panelInst_LB_Pro.TabIndex = 7;
            this.panelInst_LB_Pro.TextChanged += new System.EventHandler(this.panelInst_LB_Pro_TextChanged);
            // 
            // panelInst_LB_Feature
            // 
            this.panelInst_LB_Feature.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInst_LB_Feature.ForeColor = System.Drawing.Color.White;
            this.panelInst_LB_Feature.Location = new System.Drawing.Point(52, 243);
            this.panelInst_LB_Feature.Name = "panelInst_LB_Feature";
            this.panelInst_LB_Feature.Size = new System.Drawing.Size(352, 120);
            this.panelInst_LB_Feature.TabIndex = 6;
            this.panelInst_LB_Feature.Text = "Put our description here...";
            this.panelInst_LB_Feature.Visible = false;
            // 
            // panelInst_LB_CopyFileName
            // 
            this.panelInst_LB_CopyFileName.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInst_LB_CopyFileName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInst_LB_CopyFileName.ForeColor = System.Drawing.Color.Black;
            this.panelInst_LB_CopyFileName.Location = new System.Drawing.Point(77, 125);
            this.panelInst_LB_CopyFileName.Name = "panelInst_LB_CopyFileName";
            this.panelInst_LB_CopyFileName.Size = new System.Drawing.Size(370, 13);
            this.panelInst_LB_CopyFileName.TabIndex = 4;
            // 
            // panelIBMConfig
            // 
            this.panelIBMConfig.BackColor = System.Drawing.Color.Transparent;
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_RB_NAMEDPIPES);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_RB_SHAREDMEM);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_RB_TCPIP);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_TB_Password);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_TB_NodeName);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_TB_TCPSevAdd);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_TB_TCPPort);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_Label6);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_Label5);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_Label4);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_Label3);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_Label2);
            this.panelIBMConfig.Controls.Add(this.panelIBMConfig_Label1);
            this.panelIBMConfig.Location = new System.Drawing.Point(-486, -276);
            this.panelIBMConfig.Name = "panelIBMConfig";
            this.panelIBMConfig.Size = new System.Drawing.Size(582, 430);
            this.panelIBMConfig.TabIndex = 19;
            this.panelIBMConfig.Visible = false;
            // 
            // panelIBMConfig_RB_NAMEDPIPES
            // 
            this.panelIBMConfig_RB_NAMEDPIPES.BackColor = System.Drawing.Color.Transparent;
            this.panelIBMConfig_RB_NAMEDPIPES.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_RB_NAMEDPIPES.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_RB_NAMEDPIPES.Location = new System.Drawing.Point(360, 80);
            this.panelIBMConfig_RB_NAMEDPIPES.Name = "panelIBMConfig_RB_NAMEDPIPES";
            this.panelIBMConfig_RB_NAMEDPIPES.Size = new System.Drawing.Size(104, 16);
            this.panelIBMConfig_RB_NAMEDPIPES.TabIndex = 13;
            this.panelIBMConfig_RB_NAMEDPIPES.Text = "NAMEDPIPES";
            this.panelIBMConfig_RB_NAMEDPIPES.UseVisualStyleBackColor = false;
            // 
            // panelIBMConfig_RB_SHAREDMEM
            // 
            this.panelIBMConfig_RB_SHAREDMEM.BackColor = System.Drawing.Color.Transparent;
            this.panelIBMConfig_RB_SHAREDMEM.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_RB_SHAREDMEM.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_RB_SHAREDMEM.Location = new System.Drawing.Point(256, 80);
            this.panelIBMConfig_RB_SHAREDMEM.Name = "panelIBMConfig_RB_SHAREDMEM";
            this.panelIBMConfig_RB_SHAREDMEM.Size = new System.Drawing.Size(104, 16);
            this.panelIBMConfig_RB_SHAREDMEM.TabIndex = 12;
            this.panelIBMConfig_RB_SHAREDMEM.Text = "SHAREDMEM";
            this.panelIBMConfig_RB_SHAREDMEM.UseVisualStyleBackColor = false;
            // 
            // panelIBMConfig_RB_TCPIP
            // 
            this.panelIBMConfig_RB_TCPIP.BackColor = System.Drawing.Color.Transparent;
            this.panelIBMConfig_RB_TCPIP.Checked = true;
            this.panelIBMConfig_RB_TCPIP.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_RB_TCPIP.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_RB_TCPIP.Location = new System.Drawing.Point(192, 80);
            this.panelIBMConfig_RB_TCPIP.Name = "panelIBMConfig_RB_TCPIP";
            this.panelIBMConfig_RB_TCPIP.Size = new System.Drawing.Size(64, 16);
            this.panelIBMConfig_RB_TCPIP.TabIndex = 11;
            this.panelIBMConfig_RB_TCPIP.TabStop = true;
            this.panelIBMConfig_RB_TCPIP.Text = "TCPIP";
            this.panelIBMConfig_RB_TCPIP.UseVisualStyleBackColor = false;
            // 
            // panelIBMConfig_TB_Password
            // 
            this.panelIBMConfig_TB_Password.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_TB_Password.Location = new System.Drawing.Point(192, 208);
            this.panelIBMConfig_TB_Password.Name = "panelIBMConfig_TB_Password";
            this.panelIBMConfig_TB_Password.PasswordChar = '*';
            this.panelIBMConfig_TB_Password.Size = new System.Drawing.Size(264, 21);
            this.panelIBMConfig_TB_Password.TabIndex = 10;
            // 
            // panelIBMConfig_TB_NodeName
            // 
            this.panelIBMConfig_TB_NodeName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_TB_NodeName.Location = new System.Drawing.Point(192, 176);
            this.panelIBMConfig_TB_NodeName.Name = "panelIBMConfig_TB_NodeName";
            this.panelIBMConfig_TB_NodeName.Size = new System.Drawing.Size(264, 21);
            this.panelIBMConfig_TB_NodeName.TabIndex = 9;
            // 
            // panelIBMConfig_TB_TCPSevAdd
            // 
            this.panelIBMConfig_TB_TCPSevAdd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_TB_TCPSevAdd.Location = new System.Drawing.Point(192, 144);
            this.panelIBMConfig_TB_TCPSevAdd.Name = "panelIBMConfig_TB_TCPSevAdd";
            this.panelIBMConfig_TB_TCPSevAdd.Size = new System.Drawing.Size(264, 21);
            this.panelIBMConfig_TB_TCPSevAdd.TabIndex = 8;
            // 
            // panelIBMConfig_TB_TCPPort
            // 
            this.panelIBMConfig_TB_TCPPort.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_TB_TCPPort.Location = new System.Drawing.Point(192, 112);
            this.panelIBMConfig_TB_TCPPort.Name = "panelIBMConfig_TB_TCPPort";
            this.panelIBMConfig_TB_TCPPort.Size = new System.Drawing.Size(264, 21);
            this.panelIBMConfig_TB_TCPPort.TabIndex = 7;
            this.panelIBMConfig_TB_TCPPort.Text = "1500";
            // 
            // panelIBMConfig_Label6
            // 
            this.panelIBMConfig_Label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_Label6.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_Label6.Location = new System.Drawing.Point(48, 213);
            this.panelIBMConfig_Label6.Name = "panelIBMConfig_Label6";
            this.panelIBMConfig_Label6.Size = new System.Drawing.Size(88, 16);
            this.panelIBMConfig_Label6.TabIndex = 6;
            this.panelIBMConfig_Label6.Text = "Password:";
            // 
            // panelIBMConfig_Label5
            // 
            this.panelIBMConfig_Label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_Label5.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_Label5.Location = new System.Drawing.Point(48, 180);
            this.panelIBMConfig_Label5.Name = "panelIBMConfig_Label5";
            this.panelIBMConfig_Label5.Size = new System.Drawing.Size(80, 16);
            this.panelIBMConfig_Label5.TabIndex = 5;
            this.panelIBMConfig_Label5.Text = "Node Name:";
            // 
            // panelIBMConfig_Label4
            // 
            this.panelIBMConfig_Label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_Label4.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_Label4.Location = new System.Drawing.Point(48, 148);
            this.panelIBMConfig_Label4.Name = "panelIBMConfig_Label4";
            this.panelIBMConfig_Label4.Size = new System.Drawing.Size(136, 16);
            this.panelIBMConfig_Label4.TabIndex = 3;
            this.panelIBMConfig_Label4.Text = "TCP Server Address:";
            // 
            // panelIBMConfig_Label3
            // 
            this.panelIBMConfig_Label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_Label3.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_Label3.Location = new System.Drawing.Point(48, 116);
            this.panelIBMConfig_Label3.Name = "panelIBMConfig_Label3";
            this.panelIBMConfig_Label3.Size = new System.Drawing.Size(72, 16);
            this.panelIBMConfig_Label3.TabIndex = 2;
            this.panelIBMConfig_Label3.Text = "TCP Port:";
            // 
            // panelIBMConfig_Label2
            // 
            this.panelIBMConfig_Label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_Label2.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_Label2.Location = new System.Drawing.Point(48, 80);
            this.panelIBMConfig_Label2.Name = "panelIBMConfig_Label2";
            this.panelIBMConfig_Label2.Size = new System.Drawing.Size(152, 16);
            this.panelIBMConfig_Label2.TabIndex = 1;
            this.panelIBMConfig_Label2.Text = "Communication Method:";
            // 
            // panelIBMConfig_Label1
            // 
            this.panelIBMConfig_Label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelIBMConfig_Label1.ForeColor = System.Drawing.Color.White;
            this.panelIBMConfig_Label1.Location = new System.Drawing.Point(32, 24);
            this.panelIBMConfig_Label1.Name = "panelIBMConfig_Label1";
            this.panelIBMConfig_Label1.Size = new System.Drawing.Size(280, 16);
            this.panelIBMConfig_Label1.TabIndex = 0;
            this.panelIBMConfig_Label1.Text = "IBM Tivoli Storage Manager Configuration";
            // 
            // panelSQLConfig
            // 
            this.panelSQLConfig.BackColor = System.Drawing.Color.Transparent;
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_label6);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_BT_CheckAuditor);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_Pic_DocBribeliaWrong);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_Pic_AuditorRight);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_Pic_AuditorWrong);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_Pic_DocBribeliaRight);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_BT_CheckDB);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_TB_DBHostName);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_TB_DBType);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_label7);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_TB_AuditorDBName);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_TB_DBName);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_TB_DBPassword);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_TB_DBUserName);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_label1);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_label2);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_label3);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_label4);
            this.panelSQLConfig.Controls.Add(this.panelSQLConfig_label5);
            this.panelSQLConfig.Location = new System.Drawing.Point(-504, -259);
            this.panelSQLConfig.Name = "panelSQLConfig";
            this.panelSQLConfig.Size = new System.Drawing.Size(582, 430);
            this.panelSQLConfig.TabIndex = 20;
            this.panelSQLConfig.Visible = false;
            // 
            // panelSQLConfig_label6
            // 
            this.panelSQLConfig_label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_label6.ForeColor = System.Drawing.Color.White;
            this.panelSQLConfig_label6.Location = new System.Drawing.Point(32, 24);
            this.panelSQLConfig_label6.Name = "panelSQLConfig_label6";
            this.panelSQLConfig_label6.Size = new System.Drawing.Size(200, 16);
            this.panelSQLConfig_label6.TabIndex = 23;
            this.panelSQLConfig_label6.Text = "SQL DataBase Configuration:";
            // 
            // panelSQLConfig_BT_CheckAuditor
            // 
            this.panelSQLConfig_BT_CheckAuditor.BackColor = System.Drawing.Color.Transparent;
            this.panelSQLConfig_BT_CheckAuditor.BaseColor = System.Drawing.Color.FromArgb(((byte)(119)), ((byte)(161)), ((byte)(228)));
            this.panelSQLConfig_BT_CheckAuditor.ButtonColor = System.Drawing.Color.FromArgb(((byte)(119)), ((byte)(161)), ((byte)(228)));
            this.panelSQLConfig_BT_CheckAuditor.ButtonText = null;
            this.panelSQLConfig_BT_CheckAuditor.CornerRadius = 3;
            this.panelSQLConfig_BT_CheckAuditor.GlowColor = System.Drawing.Color.White;
            this.panelSQLConfig_BT_CheckAuditor.Image = ((System.Drawing.Image)(resources.GetObject("panelSQLConfig_BT_CheckAuditor.Image")));
            this.panelSQLConfig_BT_CheckAuditor.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelSQLConfig_BT_CheckAuditor.ImageSize = new System.Drawing.Size(56, 24);
            this.panelSQLConfig_BT_CheckAuditor.Location = new System.Drawing.Point(400, 280);
            this.panelSQLConfig_BT_CheckAuditor.Name = "panelSQLConfig_BT_CheckAuditor";
            this.panelSQLConfig_BT_CheckAuditor.Size = new System.Drawing.Size(56, 24);
            this.panelSQLConfig_BT_CheckAuditor.TabIndex = 22;
            this.panelSQLConfig_BT_CheckAuditor.Click += new System.EventHandler(this.panelSQLConfig_BT_CheckAuditor_Click);
            // 
            // panelSQLConfig_Pic_DocBribeliaWrong
            // 
            this.panelSQLConfig_Pic_DocBribeliaWrong.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSQLConfig_Pic_DocBribeliaWrong.BackgroundImage")));
            this.panelSQLConfig_Pic_DocBribeliaWrong.Location = new System.Drawing.Point(379, 241);
            this.panelSQLConfig_Pic_DocBribeliaWrong.Name = "panelSQLConfig_Pic_DocBribeliaWrong";
            this.panelSQLConfig_Pic_DocBribeliaWrong.Size = new System.Drawing.Size(19, 17);
            this.panelSQLConfig_Pic_DocBribeliaWrong.TabIndex = 21;
            this.panelSQLConfig_Pic_DocBribeliaWrong.TabStop = false;
            this.panelSQLConfig_Pic_DocBribeliaWrong.Visible = false;
            // 
            // panelSQLConfig_Pic_AuditorRight
            // 
            this.panelSQLConfig_Pic_AuditorRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSQLConfig_Pic_AuditorRight.BackgroundImage")));
            this.panelSQLConfig_Pic_AuditorRight.Location = new System.Drawing.Point(376, 320);
            this.panelSQLConfig_Pic_AuditorRight.Name = "panelSQLConfig_Pic_AuditorRight";
            this.panelSQLConfig_Pic_AuditorRight.Size = new System.Drawing.Size(19, 17);
            this.panelSQLConfig_Pic_AuditorRight.TabIndex = 20;
            this.panelSQLConfig_Pic_AuditorRight.TabStop = false;
            this.panelSQLConfig_Pic_AuditorRight.Visible = false;
            // 
            // panelSQLConfig_Pic_AuditorWrong
            // 
            this.panelSQLConfig_Pic_AuditorWrong.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSQLConfig_Pic_AuditorWrong.BackgroundImage")));
            this.panelSQLConfig_Pic_AuditorWrong.Location = new System.Drawing.Point(379, 282);
            this.panelSQLConfig_Pic_AuditorWrong.Name = "panelSQLConfig_Pic_AuditorWrong";
            this.panelSQLConfig_Pic_AuditorWrong.Size = new System.Drawing.Size(19, 17);
            this.panelSQLConfig_Pic_AuditorWrong.TabIndex = 19;
            this.panelSQLConfig_Pic_AuditorWrong.TabStop = false;
            this.panelSQLConfig_Pic_AuditorWrong.Visible = false;
            // 
            // panelSQLConfig_Pic_DocBribeliaRight
            // 
            this.panelSQLConfig_Pic_DocBribeliaRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSQLConfig_Pic_DocBribeliaRight.BackgroundImage")));
            this.panelSQLConfig_Pic_DocBribeliaRight.Location = new System.Drawing.Point(379, 242);
            this.panelSQLConfig_Pic_DocBribeliaRight.Name = "panelSQLConfig_Pic_DocBribeliaRight";
            this.panelSQLConfig_Pic_DocBribeliaRight.Size = new System.Drawing.Size(19, 17);
            this.panelSQLConfig_Pic_DocBribeliaRight.TabIndex = 18;
            this.panelSQLConfig_Pic_DocBribeliaRight.TabStop = false;
            this.panelSQLConfig_Pic_DocBribeliaRight.Visible = false;
            // 
            // panelSQLConfig_BT_CheckDB
            // 
            this.panelSQLConfig_BT_CheckDB.BackColor = System.Drawing.Color.Transparent;
            this.panelSQLConfig_BT_CheckDB.BaseColor = System.Drawing.Color.FromArgb(((byte)(119)), ((byte)(161)), ((byte)(228)));
            this.panelSQLConfig_BT_CheckDB.ButtonColor = System.Drawing.Color.FromArgb(((byte)(119)), ((byte)(161)), ((byte)(228)));
            this.panelSQLConfig_BT_CheckDB.ButtonText = null;
            this.panelSQLConfig_BT_CheckDB.CornerRadius = 3;
            this.panelSQLConfig_BT_CheckDB.GlowColor = System.Drawing.Color.White;
            this.panelSQLConfig_BT_CheckDB.Image = ((System.Drawing.Image)(resources.GetObject("panelSQLConfig_BT_CheckDB.Image")));
            this.panelSQLConfig_BT_CheckDB.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelSQLConfig_BT_CheckDB.ImageSize = new System.Drawing.Size(56, 24);
            this.panelSQLConfig_BT_CheckDB.Location = new System.Drawing.Point(400, 240);
            this.panelSQLConfig_BT_CheckDB.Name = "panelSQLConfig_BT_CheckDB";
            this.panelSQLConfig_BT_CheckDB.Size = new System.Drawing.Size(56, 24);
            this.panelSQLConfig_BT_CheckDB.TabIndex = 17;
            this.panelSQLConfig_BT_CheckDB.Click += new System.EventHandler(this.panelSQLConfig_BT_CheckDB_Click);
            // 
            // panelSQLConfig_TB_DBHostName
            // 
            this.panelSQLConfig_TB_DBHostName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_TB_DBHostName.Location = new System.Drawing.Point(200, 120);
            this.panelSQLConfig_TB_DBHostName.Name = "panelSQLConfig_TB_DBHostName";
            this.panelSQLConfig_TB_DBHostName.Size = new System.Drawing.Size(176, 21);
            this.panelSQLConfig_TB_DBHostName.TabIndex = 15;
            // 
            // panelSQLConfig_TB_DBType
            // 
            this.panelSQLConfig_TB_DBType.Enabled = false;
            this.panelSQLConfig_TB_DBType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_TB_DBType.Location = new System.Drawing.Point(200, 80);
            this.panelSQLConfig_TB_DBType.Name = "panelSQLConfig_TB_DBType";
            this.panelSQLConfig_TB_DBType.Size = new System.Drawing.Size(176, 21);
            this.panelSQLConfig_TB_DBType.TabIndex = 14;
            // 
            // panelSQLConfig_label7
            // 
            this.panelSQLConfig_label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_label7.ForeColor = System.Drawing.Color.White;
            this.panelSQLConfig_label7.Location = new System.Drawing.Point(48, 280);
            this.panelSQLConfig_label7.Name = "panelSQLConfig_label7";
            this.panelSQLConfig_label7.Size = new System.Drawing.Size(152, 16);
            this.panelSQLConfig_label7.TabIndex = 13;
            this.panelSQLConfig_label7.Text = "DocBribelia Auditor DataBase:";
            // 
            // panelSQLConfig_TB_AuditorDBName
            // 
            this.panelSQLConfig_TB_AuditorDBName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_TB_AuditorDBName.Location = new System.Drawing.Point(200, 280);
            this.panelSQLConfig_TB_AuditorDBName.Name = "panelSQLConfig_TB_AuditorDBName";
            this.panelSQLConfig_TB_AuditorDBName.Size = new System.Drawing.Size(176, 21);
            this.panelSQLConfig_TB_AuditorDBName.TabIndex = 11;
            // 
            // panelSQLConfig_TB_DBName
            // 
            this.panelSQLConfig_TB_DBName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_TB_DBName.Location = new System.Drawing.Point(200, 240);
            this.panelSQLConfig_TB_DBName.Name = "panelSQLConfig_TB_DBName";
            this.panelSQLConfig_TB_DBName.Size = new System.Drawing.Size(176, 21);
            this.panelSQLConfig_TB_DBName.TabIndex = 10;
            // 
            // panelSQLConfig_TB_DBPassword
            // 
            this.panelSQLConfig_TB_DBPassword.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_TB_DBPassword.Location = new System.Drawing.Point(200, 200);
            this.panelSQLConfig_TB_DBPassword.Name = "panelSQLConfig_TB_DBPassword";
            this.panelSQLConfig_TB_DBPassword.PasswordChar = '*';
            this.panelSQLConfig_TB_DBPassword.Size = new System.Drawing.Size(176, 21);
            this.panelSQLConfig_TB_DBPassword.TabIndex = 9;
            // 
            // panelSQLConfig_TB_DBUserName
            // 
            this.panelSQLConfig_TB_DBUserName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_TB_DBUserName.Location = new System.Drawing.Point(200, 160);
            this.panelSQLConfig_TB_DBUserName.Name = "panelSQLConfig_TB_DBUserName";
            this.panelSQLConfig_TB_DBUserName.Size = new System.Drawing.Size(176, 21);
            this.panelSQLConfig_TB_DBUserName.TabIndex = 8;
            // 
            // panelSQLConfig_label1
            // 
            this.panelSQLConfig_label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_label1.ForeColor = System.Drawing.Color.White;
            this.panelSQLConfig_label1.Location = new System.Drawing.Point(48, 240);
            this.panelSQLConfig_label1.Name = "panelSQLConfig_label1";
            this.panelSQLConfig_label1.Size = new System.Drawing.Size(112, 16);
            this.panelSQLConfig_label1.TabIndex = 6;
            this.panelSQLConfig_label1.Text = "DocBribelia DataBase:";
            // 
            // panelSQLConfig_label2
            // 
            this.panelSQLConfig_label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_label2.ForeColor = System.Drawing.Color.White;
            this.panelSQLConfig_label2.Location = new System.Drawing.Point(48, 200);
            this.panelSQLConfig_label2.Name = "panelSQLConfig_label2";
            this.panelSQLConfig_label2.Size = new System.Drawing.Size(128, 16);
            this.panelSQLConfig_label2.TabIndex = 5;
            this.panelSQLConfig_label2.Text = "DataBase Password:";
            // 
            // panelSQLConfig_label3
            // 
            this.panelSQLConfig_label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_label3.ForeColor = System.Drawing.Color.White;
            this.panelSQLConfig_label3.Location = new System.Drawing.Point(48, 160);
            this.panelSQLConfig_label3.Name = "panelSQLConfig_label3";
            this.panelSQLConfig_label3.Size = new System.Drawing.Size(112, 16);
            this.panelSQLConfig_label3.TabIndex = 3;
            this.panelSQLConfig_label3.Text = "DataBase User:";
            // 
            // panelSQLConfig_label4
            // 
            this.panelSQLConfig_label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_label4.ForeColor = System.Drawing.Color.White;
            this.panelSQLConfig_label4.Location = new System.Drawing.Point(48, 120);
            this.panelSQLConfig_label4.Name = "panelSQLConfig_label4";
            this.panelSQLConfig_label4.Size = new System.Drawing.Size(136, 16);
            this.panelSQLConfig_label4.TabIndex = 2;
            this.panelSQLConfig_label4.Text = "DataBase Server Host:";
            // 
            // panelSQLConfig_label5
            // 
            this.panelSQLConfig_label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSQLConfig_label5.ForeColor = System.Drawing.Color.White;
            this.panelSQLConfig_label5.Location = new System.Drawing.Point(48, 84);
            this.panelSQLConfig_label5.Name = "panelSQLConfig_label5";
            this.panelSQLConfig_label5.Size = new System.Drawing.Size(104, 16);
            this.panelSQLConfig_label5.TabIndex = 1;
            this.panelSQLConfig_label5.Text = "DataBase Type:";
            // 
            // panelWebDBNetMedia
            // 
            this.panelWebDBNetMedia.BackColor = System.Drawing.Color.Transparent;
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_WebPort);
            this.panelWebDBNetMedia.Controls.Add(this.label18);
            this.panelWebDBNetMedia.Controls.Add(this.buttonTest);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_HostName);
            this.panelWebDBNetMedia.Controls.Add(this.label7);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_CB_EnableHttp);
            this.panelWebDBNetMedia.Controls.Add(this.bribeliaCheckBox1);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label1);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label2);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_TomcatHostName);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label3);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_AccountPassword);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_AccountName);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label7);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_DocBribeliaNetHostName);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_DocBribeliaNet);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label9);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_ApacheTomcat);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_TB_DocBribeliaMedia);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label10);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label12);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label13);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label14);
            this.panelWebDBNetMedia.Controls.Add(this.panelWebDBNetMedia_label15);
            this.panelWebDBNetMedia.Location = new System.Drawing.Point(443, 157);
            this.panelWebDBNetMedia.Name = "panelWebDBNetMedia";
            this.panelWebDBNetMedia.Size = new System.Drawing.Size(490, 300);
            this.panelWebDBNetMedia.TabIndex = 24;
            this.panelWebDBNetMedia.Visible = false;
            this.panelWebDBNetMedia.Paint += new System.Windows.Forms.PaintEventHandler(this.panelWebDBNetMedia_Paint);
            // 
            // panelWebDBNetMedia_TB_WebPort
            // 
            this.panelWebDBNetMedia_TB_WebPort.Location = new System.Drawing.Point(227, 183);
            this.panelWebDBNetMedia_TB_WebPort.Name = "panelWebDBNetMedia_TB_WebPort";
            this.panelWebDBNetMedia_TB_WebPort.Size = new System.Drawing.Size(215, 20);
            this.panelWebDBNetMedia_TB_WebPort.TabIndex = 74;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label18.Location = new System.Drawing.Point(12, 184);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(190, 17);
            this.label18.TabIndex = 73;
            this.label18.Text = "SMMOSS WebNetWork Port : ";
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(444, 75);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(44, 21);
            this.buttonTest.TabIndex = 72;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Visible = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // panelWebDBNetMedia_TB_HostName
            // 
            this.panelWebDBNetMedia_TB_HostName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_HostName.Location = new System.Drawing.Point(246, 207);
            this.panelWebDBNetMedia_TB_HostName.Multiline = true;
            this.panelWebDBNetMedia_TB_HostName.Name = "panelWebDBNetMedia_TB_HostName";
            this.panelWebDBNetMedia_TB_HostName.Size = new System.Drawing.Size(85, 13);
            this.panelWebDBNetMedia_TB_HostName.TabIndex = 71;
            this.panelWebDBNetMedia_TB_HostName.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(12, 205);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 13);
            this.label7.TabIndex = 69;
            this.label7.Text = "Enable HTTPS";
            // 
            // panelWebDBNetMedia_CB_EnableHttp
            // 
            this.panelWebDBNetMedia_CB_EnableHttp.BackColor = System.Drawing.Color.Transparent;
            this.panelWebDBNetMedia_CB_EnableHttp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_CB_EnableHttp.ForeColor = System.Drawing.Color.White;
            this.panelWebDBNetMedia_CB_EnableHttp.Location = new System.Drawing.Point(227, 206);
            this.panelWebDBNetMedia_CB_EnableHttp.Name = "panelWebDBNetMedia_CB_EnableHttp";
            this.panelWebDBNetMedia_CB_EnableHttp.Size = new System.Drawing.Size(119, 16);
            this.panelWebDBNetMedia_CB_EnableHttp.TabIndex = 8;
            this.panelWebDBNetMedia_CB_EnableHttp.UseVisualStyleBackColor = false;
            this.panelWebDBNetMedia_CB_EnableHttp.CheckedChanged += new System.EventHandler(this.panelWebDBNetMedia_CB_EnableHttp_CheckedChanged);
            // 
            // bribeliaCheckBox1
            // 
            this.bribeliaCheckBox1.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.bribeliaCheckBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bribeliaCheckBox1.ForeColor = System.Drawing.Color.Black;
            this.bribeliaCheckBox1.Location = new System.Drawing.Point(14, 222);
            this.bribeliaCheckBox1.Name = "bribeliaCheckBox1";
            this.bribeliaCheckBox1.Size = new System.Drawing.Size(165, 18);
            this.bribeliaCheckBox1.TabIndex = 34;
            this.bribeliaCheckBox1.Text = "Enable Active Directory";
            this.bribeliaCheckBox1.UseVisualStyleBackColor = false;
            this.bribeliaCheckBox1.CheckedChanged += new System.EventHandler(this.bribeliaCheckBox1_CheckedChanged_1);
            // 
            // panelWebDBNetMedia_label1
            // 
            this.panelWebDBNetMedia_label1.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label1.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label1.Location = new System.Drawing.Point(12, 269);
            this.panelWebDBNetMedia_label1.Name = "panelWebDBNetMedia_label1";
            this.panelWebDBNetMedia_label1.Size = new System.Drawing.Size(144, 16);
            this.panelWebDBNetMedia_label1.TabIndex = 31;
            this.panelWebDBNetMedia_label1.Text = "Password:";
            // 
            // panelWebDBNetMedia_label2
            // 
            this.panelWebDBNetMedia_label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label2.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label2.Location = new System.Drawing.Point(225, 224);
            this.panelWebDBNetMedia_label2.Name = "panelWebDBNetMedia_label2";
            this.panelWebDBNetMedia_label2.Size = new System.Drawing.Size(217, 14);
            this.panelWebDBNetMedia_label2.TabIndex = 30;
            this.panelWebDBNetMedia_label2.Text = "Example: Domain\\UserName";
            // 
            // panelWebDBNetMedia_TB_TomcatHostName
            // 
            this.panelWebDBNetMedia_TB_TomcatHostName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_TomcatHostName.Location = new System.Drawing.Point(227, 139);
            this.panelWebDBNetMedia_TB_TomcatHostName.Name = "panelWebDBNetMedia_TB_TomcatHostName";
            this.panelWebDBNetMedia_TB_TomcatHostName.Size = new System.Drawing.Size(215, 21);
            this.panelWebDBNetMedia_TB_TomcatHostName.TabIndex = 6;
            // 
            // panelWebDBNetMedia_label3
            // 
            this.panelWebDBNetMedia_label3.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label3.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label3.Location = new System.Drawing.Point(13, 245);
            this.panelWebDBNetMedia_label3.Name = "panelWebDBNetMedia_label3";
            this.panelWebDBNetMedia_label3.Size = new System.Drawing.Size(144, 17);
            this.panelWebDBNetMedia_label3.TabIndex = 27;
            this.panelWebDBNetMedia_label3.Text = "User Name:";
            // 
            // panelWebDBNetMedia_TB_AccountPassword
            // 
            this.panelWebDBNetMedia_TB_AccountPassword.Enabled = false;
            this.panelWebDBNetMedia_TB_AccountPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_AccountPassword.Location = new System.Drawing.Point(227, 268);
            this.panelWebDBNetMedia_TB_AccountPassword.Name = "panelWebDBNetMedia_TB_AccountPassword";
            this.panelWebDBNetMedia_TB_AccountPassword.PasswordChar = '*';
            this.panelWebDBNetMedia_TB_AccountPassword.Size = new System.Drawing.Size(216, 21);
            this.panelWebDBNetMedia_TB_AccountPassword.TabIndex = 11;
            // 
            // panelWebDBNetMedia_TB_AccountName
            // 
            this.panelWebDBNetMedia_TB_AccountName.Enabled = false;
            this.panelWebDBNetMedia_TB_AccountName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_AccountName.Location = new System.Drawing.Point(227, 245);
            this.panelWebDBNetMedia_TB_AccountName.Name = "panelWebDBNetMedia_TB_AccountName";
            this.panelWebDBNetMedia_TB_AccountName.Size = new System.Drawing.Size(216, 21);
            this.panelWebDBNetMedia_TB_AccountName.TabIndex = 10;
            // 
            // panelWebDBNetMedia_label7
            // 
            this.panelWebDBNetMedia_label7.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label7.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label7.Location = new System.Drawing.Point(12, 142);
            this.panelWebDBNetMedia_label7.Name = "panelWebDBNetMedia_label7";
            this.panelWebDBNetMedia_label7.Size = new System.Drawing.Size(197, 16);
            this.panelWebDBNetMedia_label7.TabIndex = 19;
            this.panelWebDBNetMedia_label7.Text = "SMMOSS Web Service Address:";
            // 
            // panelWebDBNetMedia_TB_DocBribeliaNetHostName
            // 
            this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.Location = new System.Drawing.Point(227, 51);
            this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.Name = "panelWebDBNetMedia_TB_DocBribeliaNetHostName";
            this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.Size = new System.Drawing.Size(215, 21);
            this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.TabIndex = 1;
            // 
            // panelWebDBNetMedia_TB_DocBribeliaNet
            // 
            this.panelWebDBNetMedia_TB_DocBribeliaNet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_DocBribeliaNet.Location = new System.Drawing.Point(227, 73);
            this.panelWebDBNetMedia_TB_DocBribeliaNet.Name = "panelWebDBNetMedia_TB_DocBribeliaNet";
            this.panelWebDBNetMedia_TB_DocBribeliaNet.Size = new System.Drawing.Size(215, 21);
            this.panelWebDBNetMedia_TB_DocBribeliaNet.TabIndex = 2;
            // 
            // panelWebDBNetMedia_label9
            // 
            this.panelWebDBNetMedia_label9.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label9.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label9.Location = new System.Drawing.Point(12, 164);
            this.panelWebDBNetMedia_label9.Name = "panelWebDBNetMedia_label9";
            this.panelWebDBNetMedia_label9.Size = new System.Drawing.Size(190, 15);
            this.panelWebDBNetMedia_label9.TabIndex = 13;
            this.panelWebDBNetMedia_label9.Text = "SMMOSS Web Service Port :";
            // 
            // panelWebDBNetMedia_TB_ApacheTomcat
            // 
            this.panelWebDBNetMedia_TB_ApacheTomcat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_ApacheTomcat.Location = new System.Drawing.Point(227, 161);
            this.panelWebDBNetMedia_TB_ApacheTomcat.Name = "panelWebDBNetMedia_TB_ApacheTomcat";
            this.panelWebDBNetMedia_TB_ApacheTomcat.Size = new System.Drawing.Size(215, 21);
            this.panelWebDBNetMedia_TB_ApacheTomcat.TabIndex = 7;
            // 
            // panelWebDBNetMedia_TB_DocBribeliaMediaHostName
            // 
            this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Location = new System.Drawing.Point(227, 95);
            this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Name = "panelWebDBNetMedia_TB_DocBribeliaMediaHostName";
            this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Size = new System.Drawing.Size(215, 21);
            this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.TabIndex = 4;
            // 
            // panelWebDBNetMedia_TB_DocBribeliaMedia
            // 
            this.panelWebDBNetMedia_TB_DocBribeliaMedia.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_TB_DocBribeliaMedia.Location = new System.Drawing.Point(227, 117);
            this.panelWebDBNetMedia_TB_DocBribeliaMedia.Name = "panelWebDBNetMedia_TB_DocBribeliaMedia";
            this.panelWebDBNetMedia_TB_DocBribeliaMedia.Size = new System.Drawing.Size(215, 21);
            this.panelWebDBNetMedia_TB_DocBribeliaMedia.TabIndex = 5;
            // 
            // panelWebDBNetMedia_label10
            // 
            this.panelWebDBNetMedia_label10.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label10.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label10.Location = new System.Drawing.Point(12, 98);
            this.panelWebDBNetMedia_label10.Name = "panelWebDBNetMedia_label10";
            this.panelWebDBNetMedia_label10.Size = new System.Drawing.Size(209, 17);
            this.panelWebDBNetMedia_label10.TabIndex = 6;
            this.panelWebDBNetMedia_label10.Text = "SMMOSS Media Service Address:";
            // 
            // panelWebDBNetMedia_label12
            // 
            this.panelWebDBNetMedia_label12.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label12.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label12.Location = new System.Drawing.Point(12, 120);
            this.panelWebDBNetMedia_label12.Name = "panelWebDBNetMedia_label12";
            this.panelWebDBNetMedia_label12.Size = new System.Drawing.Size(209, 19);
            this.panelWebDBNetMedia_label12.TabIndex = 15;
            this.panelWebDBNetMedia_label12.Text = "SMMOSS Media Service Control Port :";
            // 
            // panelWebDBNetMedia_label13
            // 
            this.panelWebDBNetMedia_label13.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label13.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label13.Location = new System.Drawing.Point(12, 53);
            this.panelWebDBNetMedia_label13.Name = "panelWebDBNetMedia_label13";
            this.panelWebDBNetMedia_label13.Size = new System.Drawing.Size(209, 21);
            this.panelWebDBNetMedia_label13.TabIndex = 1;
            this.panelWebDBNetMedia_label13.Text = "SMMOSS Control Service Address:";
            // 
            // panelWebDBNetMedia_label14
            // 
            this.panelWebDBNetMedia_label14.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelWebDBNetMedia_label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label14.ForeColor = System.Drawing.Color.Black;
            this.panelWebDBNetMedia_label14.Location = new System.Drawing.Point(12, 76);
            this.panelWebDBNetMedia_label14.Name = "panelWebDBNetMedia_label14";
            this.panelWebDBNetMedia_label14.Size = new System.Drawing.Size(190, 18);
            this.panelWebDBNetMedia_label14.TabIndex = 3;
            this.panelWebDBNetMedia_label14.Text = "SMMOSS Control Service Port:";
            // 
            // panelWebDBNetMedia_label15
            // 
            this.panelWebDBNetMedia_label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWebDBNetMedia_label15.ForeColor = System.Drawing.Color.White;
            this.panelWebDBNetMedia_label15.Location = new System.Drawing.Point(4, 0);
            this.panelWebDBNetMedia_label15.Name = "panelWebDBNetMedia_label15";
            this.panelWebDBNetMedia_label15.Size = new System.Drawing.Size(381, 19);
            this.panelWebDBNetMedia_label15.TabIndex = 0;
            this.panelWebDBNetMedia_label15.Text = "SnapManager for Microsoft Office SharePoint Server Manager Configuration";
            // 
            // panelInstService
            // 
            this.panelInstService.BackColor = System.Drawing.Color.Transparent;
            this.panelInstService.Controls.Add(this.panelInstService_label13);
            this.panelInstService.Controls.Add(this.panelInstService_LB_MediaState);
            this.panelInstService.Controls.Add(this.panelInstService_LB_DBState);
            this.panelInstService.Controls.Add(this.panelInstService_LB_WasCEState);
            this.panelInstService.Controls.Add(this.panelInstService_LB_Media);
            this.panelInstService.Controls.Add(this.panelInstService_LB_DB);
            this.panelInstService.Controls.Add(this.panelInstService_label3);
            this.panelInstService.Controls.Add(this.panelInstService_label2);
            this.panelInstService.Controls.Add(this.panelInstService_LB_WasCE);
            this.panelInstService.Location = new System.Drawing.Point(447, 139);
            this.panelInstService.Name = "panelInstService";
            this.panelInstService.Size = new System.Drawing.Size(480, 300);
            this.panelInstService.TabIndex = 26;
            this.panelInstService.Visible = false;
            this.panelInstService.Paint += new System.Windows.Forms.PaintEventHandler(this.panelInstService_Paint);
            // 
            // panelInstService_label13
            // 
            this.panelInstService_label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_label13.ForeColor = System.Drawing.Color.White;
            this.panelInstService_label13.Location = new System.Drawing.Point(5, 6);
            this.panelInstService_label13.Name = "panelInstService_label13";
            this.panelInstService_label13.Size = new System.Drawing.Size(412, 36);
            this.panelInstService_label13.TabIndex = 29;
            this.panelInstService_label13.Text = "Starting SnapManager for Microsoft Office SharePoint Server Manager Services";
            // 
            // panelInstService_LB_MediaState
            // 
            this.panelInstService_LB_MediaState.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_LB_MediaState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_LB_MediaState.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_LB_MediaState.Location = new System.Drawing.Point(367, 151);
            this.panelInstService_LB_MediaState.Name = "panelInstService_LB_MediaState";
            this.panelInstService_LB_MediaState.Size = new System.Drawing.Size(72, 16);
            this.panelInstService_LB_MediaState.TabIndex = 19;
            this.panelInstService_LB_MediaState.Text = "Waiting";
            // 
            // panelInstService_LB_DBState
            // 
            this.panelInstService_LB_DBState.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_LB_DBState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_LB_DBState.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_LB_DBState.Location = new System.Drawing.Point(367, 110);
            this.panelInstService_LB_DBState.Name = "panelInstService_LB_DBState";
            this.panelInstService_LB_DBState.Size = new System.Drawing.Size(72, 16);
            this.panelInstService_LB_DBState.TabIndex = 17;
            this.panelInstService_LB_DBState.Text = "Waiting";
            // 
            // panelInstService_LB_WasCEState
            // 
            this.panelInstService_LB_WasCEState.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_LB_WasCEState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_LB_WasCEState.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_LB_WasCEState.Location = new System.Drawing.Point(367, 188);
            this.panelInstService_LB_WasCEState.Name = "panelInstService_LB_WasCEState";
            this.panelInstService_LB_WasCEState.Size = new System.Drawing.Size(72, 16);
            this.panelInstService_LB_WasCEState.TabIndex = 16;
            this.panelInstService_LB_WasCEState.Text = "Waiting";
            // 
            // panelInstService_LB_Media
            // 
            this.panelInstService_LB_Media.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_LB_Media.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_LB_Media.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_LB_Media.Location = new System.Drawing.Point(36, 149);
            this.panelInstService_LB_Media.Name = "panelInstService_LB_Media";
            this.panelInstService_LB_Media.Size = new System.Drawing.Size(313, 20);
            this.panelInstService_LB_Media.TabIndex = 14;
            this.panelInstService_LB_Media.Text = " SnapManager for SharePoint Server Media Service";
            // 
            // panelInstService_LB_DB
            // 
            this.panelInstService_LB_DB.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_LB_DB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_LB_DB.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_LB_DB.Location = new System.Drawing.Point(36, 110);
            this.panelInstService_LB_DB.Name = "panelInstService_LB_DB";
            this.panelInstService_LB_DB.Size = new System.Drawing.Size(290, 22);
            this.panelInstService_LB_DB.TabIndex = 12;
            this.panelInstService_LB_DB.Text = " SnapManager for SharePoint Server Control Service";
            // 
            // panelInstService_label3
            // 
            this.panelInstService_label3.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_label3.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_label3.Location = new System.Drawing.Point(367, 81);
            this.panelInstService_label3.Name = "panelInstService_label3";
            this.panelInstService_label3.Size = new System.Drawing.Size(56, 16);
            this.panelInstService_label3.TabIndex = 11;
            this.panelInstService_label3.Text = "Status";
            // 
            // panelInstService_label2
            // 
            this.panelInstService_label2.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_label2.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_label2.Location = new System.Drawing.Point(39, 80);
            this.panelInstService_label2.Name = "panelInstService_label2";
            this.panelInstService_label2.Size = new System.Drawing.Size(56, 16);
            this.panelInstService_label2.TabIndex = 10;
            this.panelInstService_label2.Text = "Services";
            // 
            // panelInstService_LB_WasCE
            // 
            this.panelInstService_LB_WasCE.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelInstService_LB_WasCE.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInstService_LB_WasCE.ForeColor = System.Drawing.Color.Black;
            this.panelInstService_LB_WasCE.Location = new System.Drawing.Point(36, 188);
            this.panelInstService_LB_WasCE.Name = "panelInstService_LB_WasCE";
            this.panelInstService_LB_WasCE.Size = new System.Drawing.Size(313, 16);
            this.panelInstService_LB_WasCE.TabIndex = 8;
            this.panelInstService_LB_WasCE.Text = " SnapManager for SharePoint Server Web Service";
            // 
            // timer_InstService
            // 
            this.timer_InstService.AutoReset = false;
            this.timer_InstService.Enabled = true;
            this.timer_InstService.Interval = 380;
            this.timer_InstService.SynchronizingObject = this;
            this.timer_InstService.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_InstService_Elapsed);
            // 
            // panelFinish
            // 
            this.panelFinish.BackColor = System.Drawing.Color.Transparent;
            this.panelFinish.Controls.Add(this.panelFinish_label2);
            this.panelFinish.Controls.Add(this.panelFinish_label1);
            this.panelFinish.Location = new System.Drawing.Point(434, 172);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(332, 300);
            this.panelFinish.TabIndex = 27;
            this.panelFinish.Visible = false;
            // 
            // panelFinish_label2
            // 
            this.panelFinish_label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelFinish_label2.ForeColor = System.Drawing.Color.Black;
            this.panelFinish_label2.Location = new System.Drawing.Point(7, 77);
            this.panelFinish_label2.Name = "panelFinish_label2";
            this.panelFinish_label2.Size = new System.Drawing.Size(318, 69);
            this.panelFinish_label2.TabIndex = 1;
            this.panelFinish_label2.Text = @"The Installation Wizard has successfully installed SnapManager for Microsoft Office SharePoint Server Manager.  Click Finish to exit the Wizard.";
            // 
            // panelFinish_label1
            // 
            this.panelFinish_label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelFinish_label1.ForeColor = System.Drawing.Color.Black;
            this.panelFinish_label1.Location = new System.Drawing.Point(8, 21);
            this.panelFinish_label1.Name = "panelFinish_label1";
            this.panelFinish_label1.Size = new System.Drawing.Size(230, 15);
            this.panelFinish_label1.TabIndex = 0;
            this.panelFinish_label1.Text = "Installation Wizard Completed";
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.Transparent;
            this.buttonNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNext.Location = new System.Drawing.Point(301, 345);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(88, 22);
            this.buttonNext.TabIndex = 29;
            this.buttonNext.Text = "&Next >";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.BackColor = System.Drawing.Color.Transparent;
            this.buttonBack.Enabled = false;
            this.buttonBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBack.Location = new System.Drawing.Point(208, 345);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(88, 22);
            this.buttonBack.TabIndex = 30;
            this.buttonBack.Text = "< &Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(394, 345);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 22);
            this.buttonCancel.TabIndex = 31;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelRollBack
            // 
            this.panelRollBack.BackColor = System.Drawing.Color.Transparent;
            this.panelRollBack.Controls.Add(this.label16);
            this.panelRollBack.Controls.Add(this.label17);
            this.panelRollBack.Controls.Add(this.label15);
            this.panelRollBack.Controls.Add(this.returnsback);
            this.panelRollBack.Location = new System.Drawing.Point(425, 206);
            this.panelRollBack.Name = "panelRollBack";
            this.panelRollBack.Size = new System.Drawing.Size(480, 300);
            this.panelRollBack.TabIndex = 32;
            this.panelRollBack.Visible = false;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(19, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(370, 21);
            this.label16.TabIndex = 10;
            this.label16.Text = "The program features you selected are being uninstalled";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(7, 2);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(465, 21);
            this.label17.TabIndex = 9;
            this.label17.Text = "Uninstalling SnapManager for Microsoft Office SharePoint Server Manager";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.label15.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(19, 71);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(412, 19);
            this.label15.TabIndex = 4;
            this.label15.Text = "Rollback SMMOSS Manager";
            // 
            // returnsback
            // 
            this.returnsback.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.returnsback.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.returnsback.ForeColor = System.Drawing.Color.Black;
            this.returnsback.Location = new System.Drawing.Point(18, 92);
            this.returnsback.Name = "returnsback";
            this.returnsback.Size = new System.Drawing.Size(415, 28);
            this.returnsback.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BaseColor = System.Drawing.Color.Transparent;
            this.buttonClose.ButtonColor = System.Drawing.Color.Transparent;
            this.buttonClose.ButtonText = null;
            this.buttonClose.CornerRadius = 0;
            this.buttonClose.GlowColor = System.Drawing.Color.White;
            this.buttonClose.HighlightColor = System.Drawing.Color.Transparent;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.ImageSize = new System.Drawing.Size(16, 14);
            this.buttonClose.Location = new System.Drawing.Point(482, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(16, 14);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.TabStop = false;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseDown);
            // 
            // buttonMini
            // 
            this.buttonMini.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonMini.BaseColor = System.Drawing.Color.Transparent;
            this.buttonMini.ButtonColor = System.Drawing.Color.Transparent;
            this.buttonMini.ButtonText = null;
            this.buttonMini.CornerRadius = 3;
            this.buttonMini.GlowColor = System.Drawing.Color.White;
            this.buttonMini.HighlightColor = System.Drawing.Color.Transparent;
            this.buttonMini.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMini.ImageSize = new System.Drawing.Size(21, 21);
            this.buttonMini.Location = new System.Drawing.Point(430, 3);
            this.buttonMini.Name = "buttonMini";
            this.buttonMini.Size = new System.Drawing.Size(21, 21);
            this.buttonMini.TabIndex = 3;
            this.buttonMini.TabStop = false;
            this.buttonMini.Visible = false;
            this.buttonMini.Click += new System.EventHandler(this.buttonMini_Click_1);
            // 
            // bribeliaSkinControl
            // 
            this.bribeliaSkinControl.Scheme = ElbeTix.Schemes.Xp;
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(503, 379);
            this.Controls.Add(this.panelRollBack);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.panelWebDBNetMedia);
            this.Controls.Add(this.panelFinish);
            this.Controls.Add(this.panelCustomInfo);
            this.Controls.Add(this.panelInstService);
            this.Controls.Add(this.panelSetupPath);
            this.Controls.Add(this.panelSQLConfig);
            this.Controls.Add(this.panelIBMConfig);
            this.Controls.Add(this.panelInst);
            this.Controls.Add(this.panelBeforeInst);
            this.Controls.Add(this.panelDBServMedia);
            this.Controls.Add(this.panelBribeliaLicense);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.panelWelcome);
            this.Controls.Add(this.buttonMini);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GaldaLorInstall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SnapManager for Microsoft Office SharePoint Server Manager-Installation";
            this.Load += new System.EventHandler(this.ServerInstallation_Load);
            this.Resize += new System.EventHandler(this.ServerInstall_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ServerInstallation_MouseMove);


            ((System.ComponentModel.ISupportInitialize)(this.timer_AfterNormalSized)).EndInit();
            this.panelWelcome.ResumeLayout(false);
            this.panelBribeliaLicense.ResumeLayout(false);
            this.panelBribeliaLicense.PerformLayout();
            this.panelCustomInfo.ResumeLayout(false);
            this.panelCustomInfo.PerformLayout();
            this.panelSetupPath.ResumeLayout(false);
            this.panelSetupPath.PerformLayout();
            this.panelDBServMedia.ResumeLayout(false);
            this.panelDBServMedia.PerformLayout();
            this.panelBeforeInst.ResumeLayout(false);
            this.panelInst.ResumeLayout(false);
            this.panelInst.PerformLayout();
            this.panelIBMConfig.ResumeLayout(false);
            this.panelIBMConfig.PerformLayout();
            this.panelSQLConfig.ResumeLayout(false);
            this.panelSQLConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_DocBribeliaWrong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_AuditorRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_AuditorWrong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSQLConfig_Pic_DocBribeliaRight)).EndInit();
            this.panelWebDBNetMedia.ResumeLayout(false);
            this.panelWebDBNetMedia.PerformLayout();
            this.panelInstService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer_InstService)).EndInit();
            this.panelFinish.ResumeLayout(false);
            this.panelRollBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
