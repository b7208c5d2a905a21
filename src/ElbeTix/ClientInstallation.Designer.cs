using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    public partial class ClientInstallation : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelWelcome = new System.Windows.Forms.Panel();
            this.panelWelcome_LB_Welcome = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelBribeliaLicense = new System.Windows.Forms.Panel();
            this.panelBribeliaLicense_Label1 = new System.Windows.Forms.Label();
            this.panelBribeliaLicense_Label2 = new System.Windows.Forms.Label();
            this.panelBribeliaLicense_TextBox = new System.Windows.Forms.RichTextBox();
            this.panelBribeliaLicense_RB_Agree = new System.Windows.Forms.RadioButton();
            this.panelBribeliaLicense_RB_Disagree = new System.Windows.Forms.RadioButton();
            this.panelCustomInfo = new System.Windows.Forms.Panel();
            this.panelCustomInfo_Label1 = new System.Windows.Forms.Label();
            this.panelCustomInfo_Label2 = new System.Windows.Forms.Label();
            this.panelCustomInfo_LB_Name = new System.Windows.Forms.Label();
            this.panelCustomInfo_TB_Name = new System.Windows.Forms.TextBox();
            this.panelCustomInfo_LB_Organization = new System.Windows.Forms.Label();
            this.panelCustomInfo_TB_Organization = new System.Windows.Forms.TextBox();
            this.panelSetupPath = new System.Windows.Forms.Panel();
            this.panelSetupPath_Label1 = new System.Windows.Forms.Label();
            this.panelSetupPath_Label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.panelSetupPath_TB_Path = new System.Windows.Forms.TextBox();
            this.panelSetupPath_BT_Change = new System.Windows.Forms.Button();
            this.panelBeforeInst = new System.Windows.Forms.Panel();
            this.panelBeforeInst_label1 = new System.Windows.Forms.Label();
            this.panelBeforeInst_label2 = new System.Windows.Forms.Label();
            this.panelBeforeInst_label3 = new System.Windows.Forms.Label();
            this.panelBeforeInst_label4 = new System.Windows.Forms.Label();
            this.panelInst = new System.Windows.Forms.Panel();
            this.panelInst_Label1 = new System.Windows.Forms.Label();
            this.panelInst_label2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelInst_LB_CopyFileName = new System.Windows.Forms.Label();
            this.panelInst_BribeliaProgressBar = new System.Windows.Forms.ProgressBar();
            this.panelInst_LB_Pro = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelAgentConfig07 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelManagerConfig_label2 = new System.Windows.Forms.Label();
            this.panelManagerConfig_TB_AgentHostFN = new System.Windows.Forms.TextBox();
            this.panelManagerConfig_label3 = new System.Windows.Forms.Label();
            this.panelManagerConfig_TB_AgentPort = new System.Windows.Forms.TextBox();
            this.panelManagerConfig_label4 = new System.Windows.Forms.Label();
            this.panelManagerConfig_TB_JobHost = new System.Windows.Forms.TextBox();
            this.panelManagerConfig_label6 = new System.Windows.Forms.Label();
            this.panelManagerConfig_TB_JobPort = new System.Windows.Forms.TextBox();
            this.panelManagerConfig_label8 = new System.Windows.Forms.Label();
            this.panelManagerConfig_TB_UserName = new System.Windows.Forms.TextBox();
            this.panelManagerConfig_label10 = new System.Windows.Forms.Label();
            this.panelManagerConfig_TB_Password = new System.Windows.Forms.TextBox();
            this.panelManagerConfig_label11 = new System.Windows.Forms.Label();
            this.SPDRMember = new BribeliaCheckBox();
            this.SPDRControl = new BribeliaCheckBox();
            this.panelFinish = new System.Windows.Forms.Panel();
            this.panelFinish_label1 = new System.Windows.Forms.Label();
            this.panelFinish_label2 = new System.Windows.Forms.Label();
            this.panelRollBack = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.returnsback = new System.Windows.Forms.Label();
            this.panelAgentType07 = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClose = new BribeliaButton();
            this.panelSetupPath_Browser = new System.Windows.Forms.FolderBrowserDialog();
            this.panelWelcome.SuspendLayout();
            this.panelBribeliaLicense.SuspendLayout();
            this.panelCustomInfo.SuspendLayout();
            this.panelSetupPath.SuspendLayout();
            this.panelBeforeInst.SuspendLayout();
            this.panelInst.SuspendLayout();
            this.panelAgentConfig07.SuspendLayout();
            this.panelFinish.SuspendLayout();
            this.panelRollBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWelcome
            // 
            this.panelWelcome.BackColor = System.Drawing.Color.Transparent;
            this.panelWelcome.Controls.Add(this.panelWelcome_LB_Welcome);
            this.panelWelcome.Controls.Add(this.label4);
            this.panelWelcome.Controls.Add(this.label5);
            this.panelWelcome.Location = new System.Drawing.Point(166, 21);
            this.panelWelcome.Name = "panelWelcome";
            this.panelWelcome.Size = new System.Drawing.Size(315, 310);
            // 
            // panelWelcome_LB_Welcome
            // 
            this.panelWelcome_LB_Welcome.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWelcome_LB_Welcome.Location = new System.Drawing.Point(13, 10);
            this.panelWelcome_LB_Welcome.Name = "panelWelcome_LB_Welcome";
            this.panelWelcome_LB_Welcome.Size = new System.Drawing.Size(299, 73);
            this.panelWelcome_LB_Welcome.TabIndex = 0;
            this.panelWelcome_LB_Welcome.Text = "Welcome to the Installation Wizard for SnapManager for Microsoft Office SharePoint Server Agent";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(299, 85);
            this.label4.TabIndex = 1;
            this.label4.Text = "The Installation Wizard will install SnapManager for Microsoft Office SharePoint Server Agent on your computer. Click Next to continue.";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 191);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(299, 48);
            this.label5.TabIndex = 2;
            this.label5.Text = "WARNING:This program is protected by copyright law and international treaties.";
            // 
            // panelBribeliaLicense
            // 
            this.panelBribeliaLicense.BackColor = System.Drawing.Color.Transparent;
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_Label1);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_Label2);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_TextBox);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_RB_Agree);
            this.panelBribeliaLicense.Controls.Add(this.panelBribeliaLicense_RB_Disagree);
            this.panelBribeliaLicense.Location = new System.Drawing.Point(8, 21);
            this.panelBribeliaLicense.Name = "panelBribeliaLicense";
            this.panelBribeliaLicense.Size = new System.Drawing.Size(485, 304);
            this.panelBribeliaLicense.Visible = false;
            // 
            // panelBribeliaLicense_Label1
            // 
            this.panelBribeliaLicense_Label1.ForeColor = System.Drawing.Color.White;
            this.panelBribeliaLicense_Label1.Location = new System.Drawing.Point(1, -1);
            this.panelBribeliaLicense_Label1.Name = "panelBribeliaLicense_Label1";
            this.panelBribeliaLicense_Label1.Size = new System.Drawing.Size(208, 16);
            this.panelBribeliaLicense_Label1.TabIndex = 3;
            this.panelBribeliaLicense_Label1.Text = " License Agreement";
            // 
            // panelBribeliaLicense_Label2
            // 
            this.panelBribeliaLicense_Label2.ForeColor = System.Drawing.Color.White;
            this.panelBribeliaLicense_Label2.Location = new System.Drawing.Point(16, 17);
            this.panelBribeliaLicense_Label2.Name = "panelBribeliaLicense_Label2";
            this.panelBribeliaLicense_Label2.Size = new System.Drawing.Size(336, 16);
            this.panelBribeliaLicense_Label2.TabIndex = 4;
            this.panelBribeliaLicense_Label2.Text = "Please read the following license agreement carefully.";
            // 
            // panelBribeliaLicense_TextBox
            // 
            this.panelBribeliaLicense_TextBox.Location = new System.Drawing.Point(3, 60);
            this.panelBribeliaLicense_TextBox.Name = "panelBribeliaLicense_TextBox";
            this.panelBribeliaLicense_TextBox.Size = new System.Drawing.Size(481, 195);
            this.panelBribeliaLicense_TextBox.TabIndex = 5;
            this.panelBribeliaLicense_TextBox.ReadOnly = true;
            this.panelBribeliaLicense_TextBox.Text = "SnapManager for Microsoft Office SharePoint Server\r\nEnd User License Agreement\r\n\r\nThe license terms that ship with the product apply.";
            // 
            // panelBribeliaLicense_RB_Agree
            // 
            this.panelBribeliaLicense_RB_Agree.Location = new System.Drawing.Point(5, 258);
            this.panelBribeliaLicense_RB_Agree.Name = "panelBribeliaLicense_RB_Agree";
            this.panelBribeliaLicense_RB_Agree.Size = new System.Drawing.Size(270, 17);
            this.panelBribeliaLicense_RB_Agree.TabIndex = 6;
            this.panelBribeliaLicense_RB_Agree.Text = "I accept the terms in the license agreement";
            this.panelBribeliaLicense_RB_Agree.CheckedChanged += new System.EventHandler(this.panelBribeliaLicense_RB_Agree_CheckedChanged);
            // 
            // panelBribeliaLicense_RB_Disagree
            // 
            this.panelBribeliaLicense_RB_Disagree.Location = new System.Drawing.Point(5, 277);
            this.panelBribeliaLicense_RB_Disagree.Name = "panelBribeliaLicense_RB_Disagree";
            this.panelBribeliaLicense_RB_Disagree.Size = new System.Drawing.Size(363, 20);
            this.panelBribeliaLicense_RB_Disagree.TabIndex = 7;
            this.panelBribeliaLicense_RB_Disagree.Text = "I do not accept the terms in the license agreement";
            this.panelBribeliaLicense_RB_Disagree.Checked = true;
            // 
            // panelCustomInfo
            // 
            this.panelCustomInfo.BackColor = System.Drawing.Color.Transparent;
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_Label1);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_Label2);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_LB_Name);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_TB_Name);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_LB_Organization);
            this.panelCustomInfo.Controls.Add(this.panelCustomInfo_TB_Organization);
            this.panelCustomInfo.Location = new System.Drawing.Point(8, 21);
            this.panelCustomInfo.Name = "panelCustomInfo";
            this.panelCustomInfo.Size = new System.Drawing.Size(480, 300);
            this.panelCustomInfo.Visible = false;
            // 
            // panelCustomInfo_Label1
            // 
            this.panelCustomInfo_Label1.ForeColor = System.Drawing.Color.White;
            this.panelCustomInfo_Label1.Location = new System.Drawing.Point(5, -1);
            this.panelCustomInfo_Label1.Name = "panelCustomInfo_Label1";
            this.panelCustomInfo_Label1.Size = new System.Drawing.Size(252, 16);
            this.panelCustomInfo_Label1.TabIndex = 8;
            this.panelCustomInfo_Label1.Text = "Customer Information";
            // 
            // panelCustomInfo_Label2
            // 
            this.panelCustomInfo_Label2.ForeColor = System.Drawing.Color.White;
            this.panelCustomInfo_Label2.Location = new System.Drawing.Point(18, 17);
            this.panelCustomInfo_Label2.Name = "panelCustomInfo_Label2";
            this.panelCustomInfo_Label2.Size = new System.Drawing.Size(264, 16);
            this.panelCustomInfo_Label2.TabIndex = 9;
            this.panelCustomInfo_Label2.Text = "Please enter your information below:";
            // 
            // panelCustomInfo_LB_Name
            // 
            this.panelCustomInfo_LB_Name.Location = new System.Drawing.Point(24, 68);
            this.panelCustomInfo_LB_Name.Name = "panelCustomInfo_LB_Name";
            this.panelCustomInfo_LB_Name.Size = new System.Drawing.Size(80, 16);
            this.panelCustomInfo_LB_Name.TabIndex = 10;
            this.panelCustomInfo_LB_Name.Text = "&User Name:";
            // 
            // panelCustomInfo_TB_Name
            // 
            this.panelCustomInfo_TB_Name.Location = new System.Drawing.Point(25, 85);
            this.panelCustomInfo_TB_Name.Name = "panelCustomInfo_TB_Name";
            this.panelCustomInfo_TB_Name.Size = new System.Drawing.Size(300, 20);
            this.panelCustomInfo_TB_Name.TabIndex = 11;
            // 
            // panelCustomInfo_LB_Organization
            // 
            this.panelCustomInfo_LB_Organization.Location = new System.Drawing.Point(24, 108);
            this.panelCustomInfo_LB_Organization.Name = "panelCustomInfo_LB_Organization";
            this.panelCustomInfo_LB_Organization.Size = new System.Drawing.Size(80, 16);
            this.panelCustomInfo_LB_Organization.TabIndex = 12;
            this.panelCustomInfo_LB_Organization.Text = "&Organization:";
            // 
            // panelCustomInfo_TB_Organization
            // 
            this.panelCustomInfo_TB_Organization.Location = new System.Drawing.Point(25, 126);
            this.panelCustomInfo_TB_Organization.Name = "panelCustomInfo_TB_Organization";
            this.panelCustomInfo_TB_Organization.Size = new System.Drawing.Size(300, 20);
            this.panelCustomInfo_TB_Organization.TabIndex = 13;
            // 
            // panelSetupPath
            // 
            this.panelSetupPath.BackColor = System.Drawing.Color.Transparent;
            this.panelSetupPath.Controls.Add(this.panelSetupPath_Label1);
            this.panelSetupPath.Controls.Add(this.panelSetupPath_Label2);
            this.panelSetupPath.Controls.Add(this.label12);
            this.panelSetupPath.Controls.Add(this.panelSetupPath_TB_Path);
            this.panelSetupPath.Controls.Add(this.panelSetupPath_BT_Change);
            this.panelSetupPath.Location = new System.Drawing.Point(8, 21);
            this.panelSetupPath.Name = "panelSetupPath";
            this.panelSetupPath.Size = new System.Drawing.Size(480, 300);
            this.panelSetupPath.Visible = false;
            // 
            // panelSetupPath_Label1
            // 
            this.panelSetupPath_Label1.ForeColor = System.Drawing.Color.White;
            this.panelSetupPath_Label1.Location = new System.Drawing.Point(6, -1);
            this.panelSetupPath_Label1.Name = "panelSetupPath_Label1";
            this.panelSetupPath_Label1.Size = new System.Drawing.Size(217, 16);
            this.panelSetupPath_Label1.TabIndex = 14;
            this.panelSetupPath_Label1.Text = "Destination Folder";
            // 
            // panelSetupPath_Label2
            // 
            this.panelSetupPath_Label2.ForeColor = System.Drawing.Color.White;
            this.panelSetupPath_Label2.Location = new System.Drawing.Point(18, 16);
            this.panelSetupPath_Label2.Name = "panelSetupPath_Label2";
            this.panelSetupPath_Label2.Size = new System.Drawing.Size(408, 17);
            this.panelSetupPath_Label2.TabIndex = 15;
            this.panelSetupPath_Label2.Text = "Click Next to install to this folder, or click Change to install to a different folder.";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(64, 57);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(353, 16);
            this.label12.TabIndex = 16;
            this.label12.Text = "Install SnapManager for Microsoft Office SharePoint Server Agent to:";
            // 
            // panelSetupPath_TB_Path
            // 
            this.panelSetupPath_TB_Path.Location = new System.Drawing.Point(67, 74);
            this.panelSetupPath_TB_Path.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.panelSetupPath_TB_Path.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panelSetupPath_TB_Path.Name = "panelSetupPath_TB_Path";
            this.panelSetupPath_TB_Path.ReadOnly = true;
            this.panelSetupPath_TB_Path.Size = new System.Drawing.Size(301, 20);
            this.panelSetupPath_TB_Path.TabIndex = 17;
            // 
            // panelSetupPath_BT_Change
            // 
            this.panelSetupPath_BT_Change.Location = new System.Drawing.Point(387, 75);
            this.panelSetupPath_BT_Change.Name = "panelSetupPath_BT_Change";
            this.panelSetupPath_BT_Change.Size = new System.Drawing.Size(88, 22);
            this.panelSetupPath_BT_Change.TabIndex = 18;
            this.panelSetupPath_BT_Change.Text = "&Change...";
            this.panelSetupPath_BT_Change.Click += new System.EventHandler(this.panelSetupPath_BT_Change_Click);
            // 
            // panelBeforeInst
            // 
            this.panelBeforeInst.BackColor = System.Drawing.Color.Transparent;
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label1);
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label2);
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label3);
            this.panelBeforeInst.Controls.Add(this.panelBeforeInst_label4);
            this.panelBeforeInst.Location = new System.Drawing.Point(8, 21);
            this.panelBeforeInst.Name = "panelBeforeInst";
            this.panelBeforeInst.Size = new System.Drawing.Size(480, 300);
            this.panelBeforeInst.Visible = false;
            // 
            // panelBeforeInst_label1
            // 
            this.panelBeforeInst_label1.ForeColor = System.Drawing.Color.White;
            this.panelBeforeInst_label1.Location = new System.Drawing.Point(5, -1);
            this.panelBeforeInst_label1.Name = "panelBeforeInst_label1";
            this.panelBeforeInst_label1.Size = new System.Drawing.Size(300, 16);
            this.panelBeforeInst_label1.TabIndex = 19;
            this.panelBeforeInst_label1.Text = "Ready to Install the Program";
            // 
            // panelBeforeInst_label2
            // 
            this.panelBeforeInst_label2.ForeColor = System.Drawing.Color.White;
            this.panelBeforeInst_label2.Location = new System.Drawing.Point(19, 17);
            this.panelBeforeInst_label2.Name = "panelBeforeInst_label2";
            this.panelBeforeInst_label2.Size = new System.Drawing.Size(440, 16);
            this.panelBeforeInst_label2.TabIndex = 20;
            this.panelBeforeInst_label2.Text = "The wizard is ready to begin installation.";
            // 
            // panelBeforeInst_label3
            // 
            this.panelBeforeInst_label3.Location = new System.Drawing.Point(19, 50);
            this.panelBeforeInst_label3.Name = "panelBeforeInst_label3";
            this.panelBeforeInst_label3.Size = new System.Drawing.Size(440, 16);
            this.panelBeforeInst_label3.TabIndex = 21;
            this.panelBeforeInst_label3.Text = "Click Install to begin the installation.";
            // 
            // panelBeforeInst_label4
            // 
            this.panelBeforeInst_label4.Location = new System.Drawing.Point(19, 75);
            this.panelBeforeInst_label4.Name = "panelBeforeInst_label4";
            this.panelBeforeInst_label4.Size = new System.Drawing.Size(440, 32);
            this.panelBeforeInst_label4.TabIndex = 22;
            this.panelBeforeInst_label4.Text = "If you want to review or change any of your installation settings, click Back. Click Cancel to exit the wizard.";
            // 
            // panelInst
            // 
            this.panelInst.BackColor = System.Drawing.Color.Transparent;
            this.panelInst.Controls.Add(this.panelInst_Label1);
            this.panelInst.Controls.Add(this.panelInst_label2);
            this.panelInst.Controls.Add(this.label13);
            this.panelInst.Controls.Add(this.panelInst_LB_CopyFileName);
            this.panelInst.Controls.Add(this.panelInst_BribeliaProgressBar);
            this.panelInst.Controls.Add(this.panelInst_LB_Pro);
            this.panelInst.Controls.Add(this.label1);
            this.panelInst.Location = new System.Drawing.Point(8, 21);
            this.panelInst.Name = "panelInst";
            this.panelInst.Size = new System.Drawing.Size(480, 300);
            this.panelInst.Visible = false;
            // 
            // panelInst_Label1
            // 
            this.panelInst_Label1.ForeColor = System.Drawing.Color.White;
            this.panelInst_Label1.Location = new System.Drawing.Point(5, -2);
            this.panelInst_Label1.Name = "panelInst_Label1";
            this.panelInst_Label1.Size = new System.Drawing.Size(440, 16);
            this.panelInst_Label1.TabIndex = 23;
            this.panelInst_Label1.Text = "Installing SnapManager for Microsoft Office SharePoint Server Agent";
            // 
            // panelInst_label2
            // 
            this.panelInst_label2.ForeColor = System.Drawing.Color.White;
            this.panelInst_label2.Location = new System.Drawing.Point(19, 17);
            this.panelInst_label2.Name = "panelInst_label2";
            this.panelInst_label2.Size = new System.Drawing.Size(440, 16);
            this.panelInst_label2.TabIndex = 24;
            this.panelInst_label2.Text = "The program features you selected are being installed.";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(19, 60);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 16);
            this.label13.TabIndex = 25;
            this.label13.Text = "Status:";
            // 
            // panelInst_LB_CopyFileName
            // 
            this.panelInst_LB_CopyFileName.Location = new System.Drawing.Point(19, 80);
            this.panelInst_LB_CopyFileName.Name = "panelInst_LB_CopyFileName";
            this.panelInst_LB_CopyFileName.Size = new System.Drawing.Size(440, 30);
            this.panelInst_LB_CopyFileName.TabIndex = 26;
            this.panelInst_LB_CopyFileName.Text = "";
            // 
            // panelInst_BribeliaProgressBar
            // 
            this.panelInst_BribeliaProgressBar.Location = new System.Drawing.Point(19, 115);
            this.panelInst_BribeliaProgressBar.Name = "panelInst_BribeliaProgressBar";
            this.panelInst_BribeliaProgressBar.Size = new System.Drawing.Size(390, 18);
            this.panelInst_BribeliaProgressBar.TabIndex = 27;
            // 
            // panelInst_LB_Pro
            // 
            this.panelInst_LB_Pro.Location = new System.Drawing.Point(415, 116);
            this.panelInst_LB_Pro.Name = "panelInst_LB_Pro";
            this.panelInst_LB_Pro.Size = new System.Drawing.Size(50, 16);
            this.panelInst_LB_Pro.TabIndex = 28;
            this.panelInst_LB_Pro.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(440, 16);
            this.label1.TabIndex = 29;
            this.label1.Text = "";
            // 
            // panelAgentConfig07
            // 
            this.panelAgentConfig07.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentConfig07.Controls.Add(this.label8);
            this.panelAgentConfig07.Controls.Add(this.label3);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_label2);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_TB_AgentHostFN);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_label3);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_TB_AgentPort);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_label4);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_TB_JobHost);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_label6);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_TB_JobPort);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_label8);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_TB_UserName);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_label10);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_TB_Password);
            this.panelAgentConfig07.Controls.Add(this.panelManagerConfig_label11);
            this.panelAgentConfig07.Controls.Add(this.SPDRMember);
            this.panelAgentConfig07.Controls.Add(this.SPDRControl);
            this.panelAgentConfig07.Location = new System.Drawing.Point(8, 21);
            this.panelAgentConfig07.Name = "panelAgentConfig07";
            this.panelAgentConfig07.Size = new System.Drawing.Size(480, 300);
            this.panelAgentConfig07.Visible = false;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(5, -1);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(300, 16);
            this.label8.TabIndex = 30;
            this.label8.Text = "Agent Configuration";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(18, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(440, 16);
            this.label3.TabIndex = 31;
            this.label3.Text = "Please enter the configuration of the SMMOSS Agent:";
            // 
            // panelManagerConfig_label2
            // 
            this.panelManagerConfig_label2.Location = new System.Drawing.Point(24, 45);
            this.panelManagerConfig_label2.Name = "panelManagerConfig_label2";
            this.panelManagerConfig_label2.Size = new System.Drawing.Size(170, 16);
            this.panelManagerConfig_label2.TabIndex = 32;
            this.panelManagerConfig_label2.Text = "SMMOSS Agent Address:";
            // 
            // panelManagerConfig_TB_AgentHostFN
            // 
            this.panelManagerConfig_TB_AgentHostFN.Location = new System.Drawing.Point(200, 42);
            this.panelManagerConfig_TB_AgentHostFN.Name = "panelManagerConfig_TB_AgentHostFN";
            this.panelManagerConfig_TB_AgentHostFN.Size = new System.Drawing.Size(200, 20);
            this.panelManagerConfig_TB_AgentHostFN.TabIndex = 33;
            // 
            // panelManagerConfig_label3
            // 
            this.panelManagerConfig_label3.Location = new System.Drawing.Point(24, 72);
            this.panelManagerConfig_label3.Name = "panelManagerConfig_label3";
            this.panelManagerConfig_label3.Size = new System.Drawing.Size(170, 16);
            this.panelManagerConfig_label3.TabIndex = 34;
            this.panelManagerConfig_label3.Text = "SMMOSS Agent Port:";
            // 
            // panelManagerConfig_TB_AgentPort
            // 
            this.panelManagerConfig_TB_AgentPort.Location = new System.Drawing.Point(200, 69);
            this.panelManagerConfig_TB_AgentPort.Name = "panelManagerConfig_TB_AgentPort";
            this.panelManagerConfig_TB_AgentPort.Size = new System.Drawing.Size(200, 20);
            this.panelManagerConfig_TB_AgentPort.TabIndex = 35;
            // 
            // panelManagerConfig_label4
            // 
            this.panelManagerConfig_label4.Location = new System.Drawing.Point(24, 99);
            this.panelManagerConfig_label4.Name = "panelManagerConfig_label4";
            this.panelManagerConfig_label4.Size = new System.Drawing.Size(170, 16);
            this.panelManagerConfig_label4.TabIndex = 36;
            this.panelManagerConfig_label4.Text = "Control Service Address:";
            // 
            // panelManagerConfig_TB_JobHost
            // 
            this.panelManagerConfig_TB_JobHost.Location = new System.Drawing.Point(200, 96);
            this.panelManagerConfig_TB_JobHost.Name = "panelManagerConfig_TB_JobHost";
            this.panelManagerConfig_TB_JobHost.Size = new System.Drawing.Size(200, 20);
            this.panelManagerConfig_TB_JobHost.TabIndex = 37;
            // 
            // panelManagerConfig_label6
            // 
            this.panelManagerConfig_label6.Location = new System.Drawing.Point(24, 126);
            this.panelManagerConfig_label6.Name = "panelManagerConfig_label6";
            this.panelManagerConfig_label6.Size = new System.Drawing.Size(170, 16);
            this.panelManagerConfig_label6.TabIndex = 38;
            this.panelManagerConfig_label6.Text = "Control Service Port:";
            // 
            // panelManagerConfig_TB_JobPort
            // 
            this.panelManagerConfig_TB_JobPort.Location = new System.Drawing.Point(200, 123);
            this.panelManagerConfig_TB_JobPort.Name = "panelManagerConfig_TB_JobPort";
            this.panelManagerConfig_TB_JobPort.Size = new System.Drawing.Size(200, 20);
            this.panelManagerConfig_TB_JobPort.TabIndex = 39;
            // 
            // panelManagerConfig_label8
            // 
            this.panelManagerConfig_label8.Location = new System.Drawing.Point(24, 153);
            this.panelManagerConfig_label8.Name = "panelManagerConfig_label8";
            this.panelManagerConfig_label8.Size = new System.Drawing.Size(170, 16);
            this.panelManagerConfig_label8.TabIndex = 40;
            this.panelManagerConfig_label8.Text = "Agent Account:";
            // 
            // panelManagerConfig_TB_UserName
            // 
            this.panelManagerConfig_TB_UserName.Location = new System.Drawing.Point(200, 150);
            this.panelManagerConfig_TB_UserName.Name = "panelManagerConfig_TB_UserName";
            this.panelManagerConfig_TB_UserName.Size = new System.Drawing.Size(200, 20);
            this.panelManagerConfig_TB_UserName.TabIndex = 41;
            // 
            // panelManagerConfig_label10
            // 
            this.panelManagerConfig_label10.Location = new System.Drawing.Point(24, 195);
            this.panelManagerConfig_label10.Name = "panelManagerConfig_label10";
            this.panelManagerConfig_label10.Size = new System.Drawing.Size(170, 16);
            this.panelManagerConfig_label10.TabIndex = 42;
            this.panelManagerConfig_label10.Text = "Password:";
            // 
            // panelManagerConfig_TB_Password
            // 
            this.panelManagerConfig_TB_Password.Location = new System.Drawing.Point(200, 192);
            this.panelManagerConfig_TB_Password.Name = "panelManagerConfig_TB_Password";
            this.panelManagerConfig_TB_Password.Size = new System.Drawing.Size(200, 20);
            this.panelManagerConfig_TB_Password.TabIndex = 43;
            this.panelManagerConfig_TB_Password.PasswordChar = '*';
            // 
            // panelManagerConfig_label11
            // 
            this.panelManagerConfig_label11.Location = new System.Drawing.Point(200, 172);
            this.panelManagerConfig_label11.Name = "panelManagerConfig_label11";
            this.panelManagerConfig_label11.Size = new System.Drawing.Size(260, 16);
            this.panelManagerConfig_label11.TabIndex = 44;
            this.panelManagerConfig_label11.Text = "(Domain or Machine\\User Name)";
            // 
            // SPDRMember
            // 
            this.SPDRMember.Location = new System.Drawing.Point(24, 226);
            this.SPDRMember.Name = "SPDRMember";
            this.SPDRMember.Size = new System.Drawing.Size(300, 20);
            this.SPDRMember.TabIndex = 45;
            this.SPDRMember.Text = "SharePoint Disaster Recovery Member Agent";
            // 
            // SPDRControl
            // 
            this.SPDRControl.Location = new System.Drawing.Point(24, 250);
            this.SPDRControl.Name = "SPDRControl";
            this.SPDRControl.Size = new System.Drawing.Size(300, 20);
            this.SPDRControl.TabIndex = 46;
            this.SPDRControl.Text = "SharePoint Disaster Recovery Control Agent";
            // 
            // panelFinish
            // 
            this.panelFinish.BackColor = System.Drawing.Color.Transparent;
            this.panelFinish.Controls.Add(this.panelFinish_label1);
            this.panelFinish.Controls.Add(this.panelFinish_label2);
            this.panelFinish.Location = new System.Drawing.Point(166, 21);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(332, 300);
            this.panelFinish.Visible = false;
            // 
            // panelFinish_label1
            // 
            this.panelFinish_label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelFinish_label1.Location = new System.Drawing.Point(8, 21);
            this.panelFinish_label1.Name = "panelFinish_label1";
            this.panelFinish_label1.Size = new System.Drawing.Size(230, 20);
            this.panelFinish_label1.TabIndex = 47;
            this.panelFinish_label1.Text = "Installation Wizard Completed";
            // 
            // panelFinish_label2
            // 
            this.panelFinish_label2.Location = new System.Drawing.Point(7, 77);
            this.panelFinish_label2.Name = "panelFinish_label2";
            this.panelFinish_label2.Size = new System.Drawing.Size(318, 69);
            this.panelFinish_label2.TabIndex = 48;
            this.panelFinish_label2.Text = "The Installation Wizard has successfully installed SnapManager for Microsoft Office SharePoint Server Agent.  Click Finish to exit the Wizard.";
            // 
            // panelRollBack
            // 
            this.panelRollBack.BackColor = System.Drawing.Color.Transparent;
            this.panelRollBack.Controls.Add(this.label6);
            this.panelRollBack.Controls.Add(this.label2);
            this.panelRollBack.Controls.Add(this.label15);
            this.panelRollBack.Controls.Add(this.returnsback);
            this.panelRollBack.Location = new System.Drawing.Point(8, 32);
            this.panelRollBack.Name = "panelRollBack";
            this.panelRollBack.Size = new System.Drawing.Size(480, 300);
            this.panelRollBack.Visible = false;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(7, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(465, 21);
            this.label6.TabIndex = 49;
            this.label6.Text = "Uninstalling SnapManager for Microsoft Office SharePoint Server Agent";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(19, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(370, 21);
            this.label2.TabIndex = 50;
            this.label2.Text = "The program features you selected are being uninstalled";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(19, 71);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(412, 19);
            this.label15.TabIndex = 51;
            this.label15.Text = "Rollback SMMOSS Agent";
            // 
            // returnsback
            // 
            this.returnsback.Location = new System.Drawing.Point(18, 92);
            this.returnsback.Name = "returnsback";
            this.returnsback.Size = new System.Drawing.Size(415, 28);
            this.returnsback.TabIndex = 52;
            this.returnsback.Text = "";
            // 
            // panelAgentType07 (not in this version's flow: the Load places it, Cancel hides it)
            // 
            this.panelAgentType07.Name = "panelAgentType07";
            this.panelAgentType07.Visible = false;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(208, 345);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(88, 22);
            this.btnBack.TabIndex = 53;
            this.btnBack.Text = "< &Back";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Location = new System.Drawing.Point(301, 345);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(88, 22);
            this.btnNext.TabIndex = 54;
            this.btnNext.Text = "&Next >";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(394, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 22);
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BaseColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonText = null;
            this.btnClose.CornerRadius = 0;
            this.btnClose.GlowColor = System.Drawing.Color.White;
            this.btnClose.HighlightColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.close_01.png"));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.ImageSize = new System.Drawing.Size(16, 14);
            this.btnClose.Location = new System.Drawing.Point(482, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(16, 14);
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ClientInstallation
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(211)), ((byte)(206)));
            this.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.1.png"));
            this.ClientSize = new System.Drawing.Size(503, 379);
            this.Controls.Add(this.panelWelcome);
            this.Controls.Add(this.panelBribeliaLicense);
            this.Controls.Add(this.panelCustomInfo);
            this.Controls.Add(this.panelSetupPath);
            this.Controls.Add(this.panelBeforeInst);
            this.Controls.Add(this.panelInst);
            this.Controls.Add(this.panelAgentConfig07);
            this.Controls.Add(this.panelFinish);
            this.Controls.Add(this.panelRollBack);
            this.Controls.Add(this.panelAgentType07);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ClientInstallation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SnapManager for Microsoft Office SharePoint Server Agent-Installation";
            this.Load += new System.EventHandler(this.Demo_Load);
            this.panelWelcome.ResumeLayout(false);
            this.panelWelcome.PerformLayout();
            this.panelBribeliaLicense.ResumeLayout(false);
            this.panelBribeliaLicense.PerformLayout();
            this.panelCustomInfo.ResumeLayout(false);
            this.panelCustomInfo.PerformLayout();
            this.panelSetupPath.ResumeLayout(false);
            this.panelSetupPath.PerformLayout();
            this.panelBeforeInst.ResumeLayout(false);
            this.panelBeforeInst.PerformLayout();
            this.panelInst.ResumeLayout(false);
            this.panelInst.PerformLayout();
            this.panelAgentConfig07.ResumeLayout(false);
            this.panelAgentConfig07.PerformLayout();
            this.panelFinish.ResumeLayout(false);
            this.panelFinish.PerformLayout();
            this.panelRollBack.ResumeLayout(false);
            this.panelRollBack.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
