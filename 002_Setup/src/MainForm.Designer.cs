namespace Setup
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBoxSAM = new System.Windows.Forms.GroupBox();
            this.buttonShowSettings = new System.Windows.Forms.Button();
            this.textBoxBaseURL = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonHelpSAM = new System.Windows.Forms.Button();
            this.textBoxSAMPassword = new System.Windows.Forms.TextBox();
            this.linkLabelGDPR = new System.Windows.Forms.LinkLabel();
            this.textBoxSAMUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxTaskUser = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxInterval = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonHelpTask = new System.Windows.Forms.Button();
            this.textBoxTaskName = new System.Windows.Forms.TextBox();
            this.textBoxTaskPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTaskUser = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonRun = new System.Windows.Forms.Button();
            this.buttonSetup = new System.Windows.Forms.Button();
            this.buttonCancelDX = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
            this.buttonHelpActions = new System.Windows.Forms.Button();
            this.buttonLog = new System.Windows.Forms.Button();
            this.buttonCLearLog = new System.Windows.Forms.Button();
            this.buttonSAMLogin = new System.Windows.Forms.Button();
            this.buttonSAMRequests = new System.Windows.Forms.Button();
            this.buttonSIMSLogin = new System.Windows.Forms.Button();
            this.buttonSIMSLicence = new System.Windows.Forms.Button();
            this.buttonBasicExport = new System.Windows.Forms.Button();
            this.buttonBasicImport = new System.Windows.Forms.Button();
            this.buttonAbsenceExport = new System.Windows.Forms.Button();
            this.buttonImportAbsence = new System.Windows.Forms.Button();
            this.buttonExportExtended = new System.Windows.Forms.Button();
            this.buttonPhotoExport = new System.Windows.Forms.Button();
            this.buttonQualsExport = new System.Windows.Forms.Button();
            this.buttonSWCExport = new System.Windows.Forms.Button();
            this.buttonContractExport = new System.Windows.Forms.Button();
            this.groupBox1ConfigTest = new System.Windows.Forms.GroupBox();
            this.buttonVersion = new System.Windows.Forms.Button();
            this.groupBoxSIMS2SAM = new System.Windows.Forms.GroupBox();
            this.groupBoxSAM2SIMS = new System.Windows.Forms.GroupBox();
            this.groupBoxLogFile = new System.Windows.Forms.GroupBox();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBoxReports = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.saveFileDialogReports = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxSAM.SuspendLayout();
            this.groupBoxTaskUser.SuspendLayout();
            this.groupBox1ConfigTest.SuspendLayout();
            this.groupBoxSIMS2SAM.SuspendLayout();
            this.groupBoxSAM2SIMS.SuspendLayout();
            this.groupBoxLogFile.SuspendLayout();
            this.groupBoxReports.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSAM
            // 
            this.groupBoxSAM.Controls.Add(this.buttonShowSettings);
            this.groupBoxSAM.Controls.Add(this.textBoxBaseURL);
            this.groupBoxSAM.Controls.Add(this.label9);
            this.groupBoxSAM.Controls.Add(this.buttonHelpSAM);
            this.groupBoxSAM.Controls.Add(this.textBoxSAMPassword);
            this.groupBoxSAM.Controls.Add(this.linkLabelGDPR);
            this.groupBoxSAM.Controls.Add(this.textBoxSAMUser);
            this.groupBoxSAM.Controls.Add(this.label2);
            this.groupBoxSAM.Controls.Add(this.label1);
            this.groupBoxSAM.Location = new System.Drawing.Point(6, 9);
            this.groupBoxSAM.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBoxSAM.Name = "groupBoxSAM";
            this.groupBoxSAM.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBoxSAM.Size = new System.Drawing.Size(296, 126);
            this.groupBoxSAM.TabIndex = 0;
            this.groupBoxSAM.TabStop = false;
            this.groupBoxSAM.Text = "GarviVel Login Details";
            // 
            // buttonShowSettings
            // 
            this.buttonShowSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.buttonShowSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonShowSettings.ForeColor = System.Drawing.Color.White;
            this.buttonShowSettings.Location = new System.Drawing.Point(232, 70);
            this.buttonShowSettings.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonShowSettings.Name = "buttonShowSettings";
            this.buttonShowSettings.Size = new System.Drawing.Size(60, 23);
            this.buttonShowSettings.TabIndex = 7;
            this.buttonShowSettings.Text = "Detail";
            this.buttonShowSettings.UseVisualStyleBackColor = false;
            this.buttonShowSettings.Click += new System.EventHandler(this.buttonShowSettings_Click);
            // 
            // textBoxBaseURL
            // 
            this.textBoxBaseURL.BackColor = System.Drawing.Color.PaleTurquoise;
            this.textBoxBaseURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxBaseURL.Location = new System.Drawing.Point(68, 73);
            this.textBoxBaseURL.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxBaseURL.Name = "textBoxBaseURL";
            this.textBoxBaseURL.Size = new System.Drawing.Size(160, 20);
            this.textBoxBaseURL.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 75);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "System";
            // 
            // buttonHelpSAM
            // 
            this.buttonHelpSAM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.buttonHelpSAM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHelpSAM.ForeColor = System.Drawing.Color.White;
            this.buttonHelpSAM.Location = new System.Drawing.Point(232, 96);
            this.buttonHelpSAM.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonHelpSAM.Name = "buttonHelpSAM";
            this.buttonHelpSAM.Size = new System.Drawing.Size(62, 23);
            this.buttonHelpSAM.TabIndex = 8;
            this.buttonHelpSAM.Text = "Help";
            this.buttonHelpSAM.UseVisualStyleBackColor = false;
            this.buttonHelpSAM.Click += new System.EventHandler(this.buttonHelpSAM_Click);
            // 
            // textBoxSAMPassword
            // 
            this.textBoxSAMPassword.BackColor = System.Drawing.Color.PaleTurquoise;
            this.textBoxSAMPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxSAMPassword.Location = new System.Drawing.Point(68, 46);
            this.textBoxSAMPassword.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxSAMPassword.Name = "textBoxSAMPassword";
            this.textBoxSAMPassword.PasswordChar = '*';
            this.textBoxSAMPassword.Size = new System.Drawing.Size(224, 20);
            this.textBoxSAMPassword.TabIndex = 3;
            this.textBoxSAMPassword.TextChanged += new System.EventHandler(this.PasswordChanged);
            // 
            // linkLabelGDPR
            // 
            this.linkLabelGDPR.AutoSize = true;
            this.linkLabelGDPR.Location = new System.Drawing.Point(6, 101);
            this.linkLabelGDPR.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkLabelGDPR.Name = "linkLabelGDPR";
            this.linkLabelGDPR.Size = new System.Drawing.Size(147, 13);
            this.linkLabelGDPR.TabIndex = 6;
            this.linkLabelGDPR.TabStop = true;
            this.linkLabelGDPR.Text = "GarviVel GDPR Statement";
            this.linkLabelGDPR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGDPR_LinkClicked);
            // 
            // textBoxSAMUser
            // 
            this.textBoxSAMUser.BackColor = System.Drawing.Color.PaleTurquoise;
            this.textBoxSAMUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxSAMUser.Location = new System.Drawing.Point(68, 20);
            this.textBoxSAMUser.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxSAMUser.Name = "textBoxSAMUser";
            this.textBoxSAMUser.Size = new System.Drawing.Size(224, 20);
            this.textBoxSAMUser.TabIndex = 0;
            this.textBoxSAMUser.TextChanged += new System.EventHandler(this.UserChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Username";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(518, 396);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(130, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "(c) AltaNix Group 2024";
            // 
            // groupBoxTaskUser
            // 
            this.groupBoxTaskUser.Controls.Add(this.label7);
            this.groupBoxTaskUser.Controls.Add(this.textBoxInterval);
            this.groupBoxTaskUser.Controls.Add(this.label6);
            this.groupBoxTaskUser.Controls.Add(this.buttonHelpTask);
            this.groupBoxTaskUser.Controls.Add(this.textBoxTaskName);
            this.groupBoxTaskUser.Controls.Add(this.textBoxTaskPassword);
            this.groupBoxTaskUser.Controls.Add(this.label5);
            this.groupBoxTaskUser.Controls.Add(this.textBoxTaskUser);
            this.groupBoxTaskUser.Controls.Add(this.label3);
            this.groupBoxTaskUser.Controls.Add(this.label4);
            this.groupBoxTaskUser.Controls.Add(this.buttonRun);
            this.groupBoxTaskUser.Controls.Add(this.buttonSetup);
            this.groupBoxTaskUser.Controls.Add(this.buttonCancelDX);
            this.groupBoxTaskUser.Location = new System.Drawing.Point(350, 9);
            this.groupBoxTaskUser.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBoxTaskUser.Name = "groupBoxTaskUser";
            this.groupBoxTaskUser.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBoxTaskUser.Size = new System.Drawing.Size(296, 126);
            this.groupBoxTaskUser.TabIndex = 1;
            this.groupBoxTaskUser.TabStop = false;
            this.groupBoxTaskUser.Text = "Scheduled Task";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(108, 101);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Mins (6-1440)";
            // 
            // textBoxInterval
            // 
            this.textBoxInterval.BackColor = System.Drawing.Color.LightSteelBlue;
            this.textBoxInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInterval.Location = new System.Drawing.Point(64, 99);
            this.textBoxInterval.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxInterval.MaxLength = 4;
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Size = new System.Drawing.Size(38, 20);
            this.textBoxInterval.TabIndex = 4;
            this.textBoxInterval.Text = "6";
            this.textBoxInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckDigit);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 101);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Interval";
            // 
            // buttonHelpTask
            // 
            this.buttonHelpTask.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.buttonHelpTask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHelpTask.ForeColor = System.Drawing.Color.White;
            this.buttonHelpTask.Location = new System.Drawing.Point(226, 96);
            this.buttonHelpTask.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonHelpTask.Name = "buttonHelpTask";
            this.buttonHelpTask.Size = new System.Drawing.Size(62, 23);
            this.buttonHelpTask.TabIndex = 8;
            this.buttonHelpTask.Text = "Help";
            this.buttonHelpTask.UseVisualStyleBackColor = false;
            this.buttonHelpTask.Click += new System.EventHandler(this.buttonHelpTask_Click);
            // 
            // textBoxTaskName
            // 
            this.textBoxTaskName.BackColor = System.Drawing.Color.LightSteelBlue;
            this.textBoxTaskName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTaskName.Location = new System.Drawing.Point(64, 73);
            this.textBoxTaskName.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxTaskName.Name = "textBoxTaskName";
            this.textBoxTaskName.Size = new System.Drawing.Size(154, 20);
            this.textBoxTaskName.TabIndex = 3;
            this.textBoxTaskName.Text = "SIMS-SAM-Exchange";
            this.textBoxTaskName.TextChanged += new System.EventHandler(this.TaskNameChanged);
            // 
            // textBoxTaskPassword
            // 
            this.textBoxTaskPassword.BackColor = System.Drawing.Color.LightSteelBlue;
            this.textBoxTaskPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTaskPassword.Location = new System.Drawing.Point(64, 46);
            this.textBoxTaskPassword.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxTaskPassword.Name = "textBoxTaskPassword";
            this.textBoxTaskPassword.PasswordChar = '*';
            this.textBoxTaskPassword.Size = new System.Drawing.Size(154, 20);
            this.textBoxTaskPassword.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 75);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Task Name";
            // 
            // textBoxTaskUser
            // 
            this.textBoxTaskUser.BackColor = System.Drawing.Color.LightSteelBlue;
            this.textBoxTaskUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxTaskUser.Location = new System.Drawing.Point(64, 20);
            this.textBoxTaskUser.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxTaskUser.Name = "textBoxTaskUser";
            this.textBoxTaskUser.Size = new System.Drawing.Size(154, 20);
            this.textBoxTaskUser.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 48);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Password";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 22);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Username";
            // 
            // buttonRun
            // 
            this.buttonRun.BackColor = System.Drawing.Color.ForestGreen;
            this.buttonRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRun.ForeColor = System.Drawing.Color.White;
            this.buttonRun.Location = new System.Drawing.Point(226, 17);
            this.buttonRun.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(62, 23);
            this.buttonRun.TabIndex = 5;
            this.buttonRun.Text = "Run Task";
            this.buttonRun.UseVisualStyleBackColor = false;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackColor = System.Drawing.Color.LightGreen;
            this.buttonSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSetup.Location = new System.Drawing.Point(226, 43);
            this.buttonSetup.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 23);
            this.buttonSetup.TabIndex = 6;
            this.buttonSetup.Text = "Schedule";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // buttonCancelDX
            // 
            this.buttonCancelDX.BackColor = System.Drawing.Color.Red;
            this.buttonCancelDX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancelDX.ForeColor = System.Drawing.Color.White;
            this.buttonCancelDX.Location = new System.Drawing.Point(226, 70);
            this.buttonCancelDX.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonCancelDX.Name = "buttonCancelDX";
            this.buttonCancelDX.Size = new System.Drawing.Size(62, 23);
            this.buttonCancelDX.TabIndex = 7;
            this.buttonCancelDX.Text = "Cancel";
            this.buttonCancelDX.UseVisualStyleBackColor = false;
            this.buttonCancelDX.Click += new System.EventHandler(this.buttonCancelDX_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.BackColor = System.Drawing.Color.Gray;
            this.buttonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExit.ForeColor = System.Drawing.Color.White;
            this.buttonExit.Location = new System.Drawing.Point(332, 393);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(62, 23);
            this.buttonExit.TabIndex = 5;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.BackColor = System.Drawing.Color.DarkGreen;
            this.buttonTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTest.ForeColor = System.Drawing.Color.White;
            this.buttonTest.Location = new System.Drawing.Point(6, 391);
            this.buttonTest.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(144, 23);
            this.buttonTest.TabIndex = 3;
            this.buttonTest.Text = "Run Now / Test";
            this.buttonTest.UseVisualStyleBackColor = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // richTextBoxInfo
            // 
            this.richTextBoxInfo.BackColor = System.Drawing.Color.Gainsboro;
            this.richTextBoxInfo.Location = new System.Drawing.Point(6, 141);
            this.richTextBoxInfo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.richTextBoxInfo.Name = "richTextBoxInfo";
            this.richTextBoxInfo.ReadOnly = true;
            this.richTextBoxInfo.Size = new System.Drawing.Size(460, 246);
            this.richTextBoxInfo.TabIndex = 2;
            this.richTextBoxInfo.Text = "";
            // 
            // buttonHelpActions
            // 
            this.buttonHelpActions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.buttonHelpActions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHelpActions.ForeColor = System.Drawing.Color.White;
            this.buttonHelpActions.Location = new System.Drawing.Point(402, 393);
            this.buttonHelpActions.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonHelpActions.Name = "buttonHelpActions";
            this.buttonHelpActions.Size = new System.Drawing.Size(62, 23);
            this.buttonHelpActions.TabIndex = 6;
            this.buttonHelpActions.Text = "Help";
            this.buttonHelpActions.UseVisualStyleBackColor = false;
            this.buttonHelpActions.Click += new System.EventHandler(this.buttonHelpActions_Click);
            // 
            // buttonLog
            // 
            this.buttonLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLog.ForeColor = System.Drawing.Color.White;
            this.buttonLog.Location = new System.Drawing.Point(4, 19);
            this.buttonLog.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(78, 23);
            this.buttonLog.TabIndex = 0;
            this.buttonLog.Text = "View";
            this.buttonLog.UseVisualStyleBackColor = false;
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // buttonCLearLog
            // 
            this.buttonCLearLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonCLearLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCLearLog.ForeColor = System.Drawing.Color.Black;
            this.buttonCLearLog.Location = new System.Drawing.Point(98, 19);
            this.buttonCLearLog.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonCLearLog.Name = "buttonCLearLog";
            this.buttonCLearLog.Size = new System.Drawing.Size(62, 23);
            this.buttonCLearLog.TabIndex = 1;
            this.buttonCLearLog.Text = "Clear";
            this.buttonCLearLog.UseVisualStyleBackColor = false;
            this.buttonCLearLog.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonSAMLogin
            // 
            this.buttonSAMLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSAMLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonSAMLogin.ForeColor = System.Drawing.Color.Silver;
            this.buttonSAMLogin.Location = new System.Drawing.Point(4, 16);
            this.buttonSAMLogin.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonSAMLogin.Name = "buttonSAMLogin";
            this.buttonSAMLogin.Size = new System.Drawing.Size(78, 23);
            this.buttonSAMLogin.TabIndex = 0;
            this.buttonSAMLogin.TabStop = false;
            this.buttonSAMLogin.Text = "SAM Login";
            this.buttonSAMLogin.UseVisualStyleBackColor = true;
            // 
            // buttonSAMRequests
            // 
            this.buttonSAMRequests.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSAMRequests.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonSAMRequests.ForeColor = System.Drawing.Color.Silver;
            this.buttonSAMRequests.Location = new System.Drawing.Point(4, 41);
            this.buttonSAMRequests.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonSAMRequests.Name = "buttonSAMRequests";
            this.buttonSAMRequests.Size = new System.Drawing.Size(78, 23);
            this.buttonSAMRequests.TabIndex = 2;
            this.buttonSAMRequests.TabStop = false;
            this.buttonSAMRequests.Text = "SAM Setup";
            this.buttonSAMRequests.UseVisualStyleBackColor = true;
            // 
            // buttonSIMSLogin
            // 
            this.buttonSIMSLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSIMSLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonSIMSLogin.ForeColor = System.Drawing.Color.Silver;
            this.buttonSIMSLogin.Location = new System.Drawing.Point(4, 63);
            this.buttonSIMSLogin.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonSIMSLogin.Name = "buttonSIMSLogin";
            this.buttonSIMSLogin.Size = new System.Drawing.Size(78, 23);
            this.buttonSIMSLogin.TabIndex = 4;
            this.buttonSIMSLogin.TabStop = false;
            this.buttonSIMSLogin.Text = "SIMS Login";
            this.buttonSIMSLogin.UseVisualStyleBackColor = true;
            // 
            // buttonSIMSLicence
            // 
            this.buttonSIMSLicence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSIMSLicence.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonSIMSLicence.ForeColor = System.Drawing.Color.Silver;
            this.buttonSIMSLicence.Location = new System.Drawing.Point(94, 16);
            this.buttonSIMSLicence.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonSIMSLicence.Name = "buttonSIMSLicence";
            this.buttonSIMSLicence.Size = new System.Drawing.Size(78, 23);
            this.buttonSIMSLicence.TabIndex = 1;
            this.buttonSIMSLicence.TabStop = false;
            this.buttonSIMSLicence.Text = "Licence";
            this.buttonSIMSLicence.UseVisualStyleBackColor = true;
            // 
            // buttonBasicExport
            // 
            this.buttonBasicExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBasicExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonBasicExport.ForeColor = System.Drawing.Color.Silver;
            this.buttonBasicExport.Location = new System.Drawing.Point(4, 16);
            this.buttonBasicExport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonBasicExport.Name = "buttonBasicExport";
            this.buttonBasicExport.Size = new System.Drawing.Size(78, 23);
            this.buttonBasicExport.TabIndex = 0;
            this.buttonBasicExport.TabStop = false;
            this.buttonBasicExport.Text = "Basic";
            this.buttonBasicExport.UseVisualStyleBackColor = true;
            // 
            // buttonBasicImport
            // 
            this.buttonBasicImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBasicImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonBasicImport.ForeColor = System.Drawing.Color.Silver;
            this.buttonBasicImport.Location = new System.Drawing.Point(4, 16);
            this.buttonBasicImport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonBasicImport.Name = "buttonBasicImport";
            this.buttonBasicImport.Size = new System.Drawing.Size(78, 23);
            this.buttonBasicImport.TabIndex = 0;
            this.buttonBasicImport.TabStop = false;
            this.buttonBasicImport.Text = "Basics";
            this.buttonBasicImport.UseVisualStyleBackColor = true;
            // 
            // buttonAbsenceExport
            // 
            this.buttonAbsenceExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAbsenceExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonAbsenceExport.ForeColor = System.Drawing.Color.Silver;
            this.buttonAbsenceExport.Location = new System.Drawing.Point(4, 41);
            this.buttonAbsenceExport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonAbsenceExport.Name = "buttonAbsenceExport";
            this.buttonAbsenceExport.Size = new System.Drawing.Size(78, 23);
            this.buttonAbsenceExport.TabIndex = 1;
            this.buttonAbsenceExport.TabStop = false;
            this.buttonAbsenceExport.Text = "Absence";
            this.buttonAbsenceExport.UseVisualStyleBackColor = true;
            // 
            // buttonImportAbsence
            // 
            this.buttonImportAbsence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonImportAbsence.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonImportAbsence.ForeColor = System.Drawing.Color.Silver;
            this.buttonImportAbsence.Location = new System.Drawing.Point(92, 16);
            this.buttonImportAbsence.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonImportAbsence.Name = "buttonImportAbsence";
            this.buttonImportAbsence.Size = new System.Drawing.Size(78, 23);
            this.buttonImportAbsence.TabIndex = 1;
            this.buttonImportAbsence.TabStop = false;
            this.buttonImportAbsence.Text = "Absences";
            this.buttonImportAbsence.UseVisualStyleBackColor = true;
            // 
            // buttonExportExtended
            // 
            this.buttonExportExtended.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExportExtended.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonExportExtended.ForeColor = System.Drawing.Color.Silver;
            this.buttonExportExtended.Location = new System.Drawing.Point(4, 63);
            this.buttonExportExtended.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonExportExtended.Name = "buttonExportExtended";
            this.buttonExportExtended.Size = new System.Drawing.Size(78, 23);
            this.buttonExportExtended.TabIndex = 2;
            this.buttonExportExtended.TabStop = false;
            this.buttonExportExtended.Text = "Extended";
            this.buttonExportExtended.UseVisualStyleBackColor = true;
            // 
            // buttonPhotoExport
            // 
            this.buttonPhotoExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPhotoExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonPhotoExport.ForeColor = System.Drawing.Color.Silver;
            this.buttonPhotoExport.Location = new System.Drawing.Point(4, 160);
            this.buttonPhotoExport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonPhotoExport.Name = "buttonPhotoExport";
            this.buttonPhotoExport.Size = new System.Drawing.Size(78, 23);
            this.buttonPhotoExport.TabIndex = 6;
            this.buttonPhotoExport.TabStop = false;
            this.buttonPhotoExport.Text = "Photo";
            this.buttonPhotoExport.UseVisualStyleBackColor = true;
            // 
            // buttonQualsExport
            // 
            this.buttonQualsExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonQualsExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonQualsExport.ForeColor = System.Drawing.Color.Silver;
            this.buttonQualsExport.Location = new System.Drawing.Point(4, 112);
            this.buttonQualsExport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonQualsExport.Name = "buttonQualsExport";
            this.buttonQualsExport.Size = new System.Drawing.Size(78, 23);
            this.buttonQualsExport.TabIndex = 4;
            this.buttonQualsExport.TabStop = false;
            this.buttonQualsExport.Text = "Qual\'s";
            this.buttonQualsExport.UseVisualStyleBackColor = false;
            // 
            // buttonSWCExport
            // 
            this.buttonSWCExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSWCExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonSWCExport.ForeColor = System.Drawing.Color.Silver;
            this.buttonSWCExport.Location = new System.Drawing.Point(4, 136);
            this.buttonSWCExport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonSWCExport.Name = "buttonSWCExport";
            this.buttonSWCExport.Size = new System.Drawing.Size(78, 23);
            this.buttonSWCExport.TabIndex = 5;
            this.buttonSWCExport.TabStop = false;
            this.buttonSWCExport.Text = "SWC/SWAC";
            this.buttonSWCExport.UseVisualStyleBackColor = true;
            // 
            // buttonContractExport
            // 
            this.buttonContractExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonContractExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonContractExport.ForeColor = System.Drawing.Color.Silver;
            this.buttonContractExport.Location = new System.Drawing.Point(4, 88);
            this.buttonContractExport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonContractExport.Name = "buttonContractExport";
            this.buttonContractExport.Size = new System.Drawing.Size(78, 23);
            this.buttonContractExport.TabIndex = 3;
            this.buttonContractExport.TabStop = false;
            this.buttonContractExport.Text = "Contract";
            this.buttonContractExport.UseVisualStyleBackColor = false;
            // 
            // groupBox1ConfigTest
            // 
            this.groupBox1ConfigTest.Controls.Add(this.buttonVersion);
            this.groupBox1ConfigTest.Controls.Add(this.buttonSAMLogin);
            this.groupBox1ConfigTest.Controls.Add(this.buttonSIMSLicence);
            this.groupBox1ConfigTest.Controls.Add(this.buttonSIMSLogin);
            this.groupBox1ConfigTest.Controls.Add(this.buttonSAMRequests);
            this.groupBox1ConfigTest.Location = new System.Drawing.Point(468, 199);
            this.groupBox1ConfigTest.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1ConfigTest.Name = "groupBox1ConfigTest";
            this.groupBox1ConfigTest.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1ConfigTest.Size = new System.Drawing.Size(176, 96);
            this.groupBox1ConfigTest.TabIndex = 4;
            this.groupBox1ConfigTest.TabStop = false;
            this.groupBox1ConfigTest.Text = "Configuration";
            // 
            // buttonVersion
            // 
            this.buttonVersion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.buttonVersion.ForeColor = System.Drawing.Color.Silver;
            this.buttonVersion.Location = new System.Drawing.Point(94, 41);
            this.buttonVersion.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonVersion.Name = "buttonVersion";
            this.buttonVersion.Size = new System.Drawing.Size(78, 23);
            this.buttonVersion.TabIndex = 3;
            this.buttonVersion.TabStop = false;
            this.buttonVersion.Text = "Version";
            this.buttonVersion.UseVisualStyleBackColor = true;
            // 
            // groupBoxSIMS2SAM
            // 
            this.groupBoxSIMS2SAM.Controls.Add(this.buttonBasicExport);
            this.groupBoxSIMS2SAM.Controls.Add(this.buttonAbsenceExport);
            this.groupBoxSIMS2SAM.Controls.Add(this.buttonExportExtended);
            this.groupBoxSIMS2SAM.Controls.Add(this.buttonQualsExport);
            this.groupBoxSIMS2SAM.Controls.Add(this.buttonSWCExport);
            this.groupBoxSIMS2SAM.Controls.Add(this.buttonContractExport);
            this.groupBoxSIMS2SAM.Controls.Add(this.buttonPhotoExport);
            this.groupBoxSIMS2SAM.Enabled = false;
            this.groupBoxSIMS2SAM.Location = new System.Drawing.Point(338, 160);
            this.groupBoxSIMS2SAM.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxSIMS2SAM.Name = "groupBoxSIMS2SAM";
            this.groupBoxSIMS2SAM.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxSIMS2SAM.Size = new System.Drawing.Size(86, 188);
            this.groupBoxSIMS2SAM.TabIndex = 5;
            this.groupBoxSIMS2SAM.TabStop = false;
            this.groupBoxSIMS2SAM.Text = "SIMS->SAM";
            this.groupBoxSIMS2SAM.Visible = false;
            // 
            // groupBoxSAM2SIMS
            // 
            this.groupBoxSAM2SIMS.Controls.Add(this.buttonBasicImport);
            this.groupBoxSAM2SIMS.Controls.Add(this.buttonImportAbsence);
            this.groupBoxSAM2SIMS.Location = new System.Drawing.Point(468, 295);
            this.groupBoxSAM2SIMS.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxSAM2SIMS.Name = "groupBoxSAM2SIMS";
            this.groupBoxSAM2SIMS.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxSAM2SIMS.Size = new System.Drawing.Size(176, 44);
            this.groupBoxSAM2SIMS.TabIndex = 6;
            this.groupBoxSAM2SIMS.TabStop = false;
            this.groupBoxSAM2SIMS.Text = "SAM->SIMS";
            // 
            // groupBoxLogFile
            // 
            this.groupBoxLogFile.Controls.Add(this.buttonCLearLog);
            this.groupBoxLogFile.Controls.Add(this.buttonLog);
            this.groupBoxLogFile.Location = new System.Drawing.Point(468, 141);
            this.groupBoxLogFile.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxLogFile.Name = "groupBoxLogFile";
            this.groupBoxLogFile.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxLogFile.Size = new System.Drawing.Size(176, 47);
            this.groupBoxLogFile.TabIndex = 3;
            this.groupBoxLogFile.TabStop = false;
            this.groupBoxLogFile.Text = "Log FIle";
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.BackColor = System.Drawing.Color.DarkGreen;
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpdate.ForeColor = System.Drawing.Color.White;
            this.buttonUpdate.Location = new System.Drawing.Point(158, 391);
            this.buttonUpdate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(144, 23);
            this.buttonUpdate.TabIndex = 4;
            this.buttonUpdate.Text = "Download Latest Version";
            this.buttonUpdate.UseVisualStyleBackColor = false;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonVersion_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(4, 19);
            this.button1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(78, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "NI Numbers";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.buttonNIReport_Click);
            // 
            // groupBoxReports
            // 
            this.groupBoxReports.Controls.Add(this.button2);
            this.groupBoxReports.Controls.Add(this.button1);
            this.groupBoxReports.Location = new System.Drawing.Point(468, 343);
            this.groupBoxReports.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxReports.Name = "groupBoxReports";
            this.groupBoxReports.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxReports.Size = new System.Drawing.Size(176, 52);
            this.groupBoxReports.TabIndex = 13;
            this.groupBoxReports.TabStop = false;
            this.groupBoxReports.Text = "Reports";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(92, 19);
            this.button2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(78, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Lookups";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.buttonCodeReport_Click);
            // 
            // saveFileDialogReports
            // 
            this.saveFileDialogReports.DefaultExt = "txt";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(652, 422);
            this.Controls.Add(this.groupBoxReports);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.groupBoxLogFile);
            this.Controls.Add(this.groupBoxSAM2SIMS);
            this.Controls.Add(this.groupBox1ConfigTest);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonHelpActions);
            this.Controls.Add(this.richTextBoxInfo);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBoxTaskUser);
            this.Controls.Add(this.groupBoxSAM);
            this.Controls.Add(this.groupBoxSIMS2SAM);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MainForm";
            this.Text = "Setup for SIMS HR Assist Command Line for  GarviVel v1.6";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBoxSAM.ResumeLayout(false);
            this.groupBoxSAM.PerformLayout();
            this.groupBoxTaskUser.ResumeLayout(false);
            this.groupBoxTaskUser.PerformLayout();
            this.groupBox1ConfigTest.ResumeLayout(false);
            this.groupBoxSIMS2SAM.ResumeLayout(false);
            this.groupBoxSAM2SIMS.ResumeLayout(false);
            this.groupBoxLogFile.ResumeLayout(false);
            this.groupBoxReports.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSAM;
        private System.Windows.Forms.TextBox textBoxSAMPassword;
        private System.Windows.Forms.TextBox textBoxSAMUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxTaskUser;
        private System.Windows.Forms.TextBox textBoxTaskPassword;
        private System.Windows.Forms.TextBox textBoxTaskUser;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel linkLabelGDPR;
        private System.Windows.Forms.Button buttonSetup;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.RichTextBox richTextBoxInfo;
        private System.Windows.Forms.TextBox textBoxTaskName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonCancelDX;
        private System.Windows.Forms.Button buttonHelpSAM;
        private System.Windows.Forms.Button buttonHelpTask;
        private System.Windows.Forms.Button buttonHelpActions;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Button buttonLog;
        private System.Windows.Forms.Button buttonCLearLog;
        private System.Windows.Forms.Button buttonSAMLogin;
        private System.Windows.Forms.Button buttonSAMRequests;
        private System.Windows.Forms.Button buttonSIMSLogin;
        private System.Windows.Forms.Button buttonSIMSLicence;
        private System.Windows.Forms.Button buttonBasicExport;
        private System.Windows.Forms.Button buttonBasicImport;
        private System.Windows.Forms.Button buttonAbsenceExport;
        private System.Windows.Forms.Button buttonImportAbsence;
        private System.Windows.Forms.Button buttonExportExtended;
        private System.Windows.Forms.Button buttonPhotoExport;
        private System.Windows.Forms.Button buttonQualsExport;
        private System.Windows.Forms.Button buttonSWCExport;
        private System.Windows.Forms.Button buttonContractExport;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxInterval;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxBaseURL;
        private System.Windows.Forms.Button buttonShowSettings;
        private System.Windows.Forms.GroupBox groupBox1ConfigTest;
        private System.Windows.Forms.GroupBox groupBoxSIMS2SAM;
        private System.Windows.Forms.GroupBox groupBoxSAM2SIMS;
        private System.Windows.Forms.GroupBox groupBoxLogFile;
        private System.Windows.Forms.Button buttonVersion;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBoxReports;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SaveFileDialog saveFileDialogReports;
    }
}
