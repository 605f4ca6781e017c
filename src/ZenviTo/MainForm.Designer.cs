namespace ZenviTo
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cbChangeSave = new System.Windows.Forms.CheckBox();
            this.cmbSaveSpaceTime = new System.Windows.Forms.ComboBox();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.dtDevDateTime = new System.Windows.Forms.DateTimePicker();
            this.btAgin = new System.Windows.Forms.Button();
            this.btGetCurrDateTime = new System.Windows.Forms.Button();
            this.btOpenExport = new System.Windows.Forms.Button();
            this.btUpdate = new System.Windows.Forms.Button();
            this.btClrCache = new System.Windows.Forms.Button();
            this.DownloadData = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lbCaches = new System.Windows.Forms.Label();
            this.lbDevDateTime = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbWorkTime = new System.Windows.Forms.Label();
            this.lbProbeSpeed = new System.Windows.Forms.Label();
            this.lbSaveInterval = new System.Windows.Forms.Label();
            this.lbSN = new System.Windows.Forms.Label();
            this.lbRecordTotal = new System.Windows.Forms.Label();
            this.lbVer = new System.Windows.Forms.Label();
            this.lbSysInfo = new System.Windows.Forms.GroupBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.txtWordTimeEM = new System.Windows.Forms.TextBox();
            this.txtWordTimeSM = new System.Windows.Forms.TextBox();
            this.txtWordTimeEH = new System.Windows.Forms.TextBox();
            this.txtWordTimeSH = new System.Windows.Forms.TextBox();
            this.txtSn = new System.Windows.Forms.TextBox();
            this.txtReadCache = new System.Windows.Forms.TextBox();
            this.txtCacheLen = new System.Windows.Forms.TextBox();
            this.txtVer = new System.Windows.Forms.TextBox();
            this.lbCurrTime = new System.Windows.Forms.Label();
            this.lbState = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.lbIDs = new System.Windows.Forms.Label();
            this.lbImported = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lbLanguage = new System.Windows.Forms.Label();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.lbSysInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btOK.ForeColor = System.Drawing.Color.Navy;
            this.btOK.Location = new System.Drawing.Point(502, 44);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(130, 34);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "写入配置";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(1, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(671, 410);
            this.panel1.TabIndex = 4;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(665, 404);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cbChangeSave);
            this.tabPage1.Controls.Add(this.cmbSaveSpaceTime);
            this.tabPage1.Controls.Add(this.cmbSpeed);
            this.tabPage1.Controls.Add(this.progressBar1);
            this.tabPage1.Controls.Add(this.dtDevDateTime);
            this.tabPage1.Controls.Add(this.btAgin);
            this.tabPage1.Controls.Add(this.btGetCurrDateTime);
            this.tabPage1.Controls.Add(this.btOpenExport);
            this.tabPage1.Controls.Add(this.btUpdate);
            this.tabPage1.Controls.Add(this.btClrCache);
            this.tabPage1.Controls.Add(this.DownloadData);
            this.tabPage1.Controls.Add(this.btOK);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.lbCaches);
            this.tabPage1.Controls.Add(this.lbDevDateTime);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.lbWorkTime);
            this.tabPage1.Controls.Add(this.lbProbeSpeed);
            this.tabPage1.Controls.Add(this.lbSaveInterval);
            this.tabPage1.Controls.Add(this.lbSN);
            this.tabPage1.Controls.Add(this.lbImported);
            this.tabPage1.Controls.Add(this.lbRecordTotal);
            this.tabPage1.Controls.Add(this.lbVer);
            this.tabPage1.Controls.Add(this.lbSysInfo);
            this.tabPage1.Controls.Add(this.txtWordTimeEM);
            this.tabPage1.Controls.Add(this.txtWordTimeSM);
            this.tabPage1.Controls.Add(this.txtWordTimeEH);
            this.tabPage1.Controls.Add(this.txtWordTimeSH);
            this.tabPage1.Controls.Add(this.txtSn);
            this.tabPage1.Controls.Add(this.txtReadCache);
            this.tabPage1.Controls.Add(this.txtCacheLen);
            this.tabPage1.Controls.Add(this.txtVer);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(657, 372);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cbChangeSave
            // 
            this.cbChangeSave.AutoSize = true;
            this.cbChangeSave.Location = new System.Drawing.Point(378, 62);
            this.cbChangeSave.Name = "cbChangeSave";
            this.cbChangeSave.Size = new System.Drawing.Size(84, 24);
            this.cbChangeSave.TabIndex = 11;
            this.cbChangeSave.Text = "动态保存";
            this.cbChangeSave.UseVisualStyleBackColor = true;
            // 
            // cmbSaveSpaceTime
            // 
            this.cmbSaveSpaceTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaveSpaceTime.FormattingEnabled = true;
            this.cmbSaveSpaceTime.Items.AddRange(new object[] {
            "不保存",
            "10秒",
            "1分钟",
            "30分钟",
            "1小时",
            "2小时",
            "3小时",
            "4小时",
            "1天",
            "1秒",
            "2秒",
            "3秒",
            "4秒",
            "5秒"});
            this.cmbSaveSpaceTime.Location = new System.Drawing.Point(207, 59);
            this.cmbSaveSpaceTime.Name = "cmbSaveSpaceTime";
            this.cmbSaveSpaceTime.Size = new System.Drawing.Size(165, 27);
            this.cmbSaveSpaceTime.TabIndex = 10;
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "低",
            "高"});
            this.cmbSpeed.Location = new System.Drawing.Point(207, 90);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(165, 27);
            this.cmbSpeed.TabIndex = 10;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(58, 340);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(585, 17);
            this.progressBar1.TabIndex = 9;
            // 
            // dtDevDateTime
            // 
            this.dtDevDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtDevDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDevDateTime.Location = new System.Drawing.Point(207, 150);
            this.dtDevDateTime.Name = "dtDevDateTime";
            this.dtDevDateTime.ShowUpDown = true;
            this.dtDevDateTime.Size = new System.Drawing.Size(166, 25);
            this.dtDevDateTime.TabIndex = 8;
            // 
            // btAgin
            // 
            this.btAgin.BackColor = System.Drawing.Color.Transparent;
            this.btAgin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btAgin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btAgin.Location = new System.Drawing.Point(378, 199);
            this.btAgin.Name = "btAgin";
            this.btAgin.Size = new System.Drawing.Size(118, 38);
            this.btAgin.TabIndex = 1;
            this.btAgin.Text = "使能再次导出";
            this.btAgin.UseVisualStyleBackColor = false;
            this.btAgin.Click += new System.EventHandler(this.btAgin_Click);
            // 
            // btGetCurrDateTime
            // 
            this.btGetCurrDateTime.BackColor = System.Drawing.Color.Transparent;
            this.btGetCurrDateTime.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btGetCurrDateTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btGetCurrDateTime.Location = new System.Drawing.Point(378, 150);
            this.btGetCurrDateTime.Name = "btGetCurrDateTime";
            this.btGetCurrDateTime.Size = new System.Drawing.Size(118, 25);
            this.btGetCurrDateTime.TabIndex = 1;
            this.btGetCurrDateTime.Text = "当前时间";
            this.btGetCurrDateTime.UseVisualStyleBackColor = false;
            this.btGetCurrDateTime.Click += new System.EventHandler(this.btGetCurrDateTime_Click);
            // 
            // btOpenExport
            // 
            this.btOpenExport.BackColor = System.Drawing.Color.Transparent;
            this.btOpenExport.Font = new System.Drawing.Font("微软雅黑", 9.25F, System.Drawing.FontStyle.Bold);
            this.btOpenExport.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btOpenExport.Location = new System.Drawing.Point(502, 199);
            this.btOpenExport.Name = "btOpenExport";
            this.btOpenExport.Size = new System.Drawing.Size(130, 38);
            this.btOpenExport.TabIndex = 1;
            this.btOpenExport.Text = "打开缓存目录";
            this.btOpenExport.UseVisualStyleBackColor = false;
            this.btOpenExport.Click += new System.EventHandler(this.btOpenExport_Click);
            // 
            // btUpdate
            // 
            this.btUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btUpdate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btUpdate.ForeColor = System.Drawing.Color.Teal;
            this.btUpdate.Location = new System.Drawing.Point(502, 6);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(130, 34);
            this.btUpdate.TabIndex = 1;
            this.btUpdate.Text = "读取配置";
            this.btUpdate.UseVisualStyleBackColor = false;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click_1);
            // 
            // btClrCache
            // 
            this.btClrCache.BackColor = System.Drawing.Color.Brown;
            this.btClrCache.FlatAppearance.BorderSize = 0;
            this.btClrCache.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClrCache.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.btClrCache.ForeColor = System.Drawing.Color.White;
            this.btClrCache.Location = new System.Drawing.Point(502, 105);
            this.btClrCache.Name = "btClrCache";
            this.btClrCache.Size = new System.Drawing.Size(130, 26);
            this.btClrCache.TabIndex = 1;
            this.btClrCache.Text = "清空缓存";
            this.btClrCache.UseVisualStyleBackColor = false;
            this.btClrCache.Click += new System.EventHandler(this.btClrCache_Click);
            // 
            // DownloadData
            // 
            this.DownloadData.BackColor = System.Drawing.Color.Green;
            this.DownloadData.FlatAppearance.BorderSize = 0;
            this.DownloadData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DownloadData.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DownloadData.ForeColor = System.Drawing.Color.White;
            this.DownloadData.Location = new System.Drawing.Point(502, 150);
            this.DownloadData.Name = "DownloadData";
            this.DownloadData.Size = new System.Drawing.Size(130, 46);
            this.DownloadData.TabIndex = 1;
            this.DownloadData.Text = "导出缓存";
            this.DownloadData.UseVisualStyleBackColor = false;
            this.DownloadData.Click += new System.EventHandler(this.DownloadData_Click);
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label19.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(11, 284);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(34, 20);
            this.label19.TabIndex = 7;
            this.label19.Text = "CLR";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label19.Click += new System.EventHandler(this.label19_Click);
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.label20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(11, 309);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(37, 20);
            this.label20.TabIndex = 7;
            this.label20.Text = "LOG";
            this.label20.Click += new System.EventHandler(this.label20_Click);
            // 
            // lbCaches
            // 
            this.lbCaches.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbCaches.Location = new System.Drawing.Point(41, 200);
            this.lbCaches.Name = "lbCaches";
            this.lbCaches.Size = new System.Drawing.Size(141, 20);
            this.lbCaches.TabIndex = 0;
            this.lbCaches.Text = "缓存数:";
            this.lbCaches.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbDevDateTime
            // 
            this.lbDevDateTime.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbDevDateTime.Location = new System.Drawing.Point(29, 153);
            this.lbDevDateTime.Name = "lbDevDateTime";
            this.lbDevDateTime.Size = new System.Drawing.Size(153, 20);
            this.lbDevDateTime.TabIndex = 0;
            this.lbDevDateTime.Text = "设备时间:";
            this.lbDevDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label9.Location = new System.Drawing.Point(335, 123);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(12, 20);
            this.label9.TabIndex = 0;
            this.label9.Text = ":";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label7.Location = new System.Drawing.Point(235, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(12, 20);
            this.label7.TabIndex = 0;
            this.label7.Text = ":";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(278, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "->";
            // 
            // lbWorkTime
            // 
            this.lbWorkTime.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbWorkTime.Location = new System.Drawing.Point(33, 123);
            this.lbWorkTime.Name = "lbWorkTime";
            this.lbWorkTime.Size = new System.Drawing.Size(149, 20);
            this.lbWorkTime.TabIndex = 0;
            this.lbWorkTime.Text = "工作时间:";
            this.lbWorkTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbProbeSpeed
            // 
            this.lbProbeSpeed.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbProbeSpeed.Location = new System.Drawing.Point(29, 92);
            this.lbProbeSpeed.Name = "lbProbeSpeed";
            this.lbProbeSpeed.Size = new System.Drawing.Size(153, 20);
            this.lbProbeSpeed.TabIndex = 0;
            this.lbProbeSpeed.Text = "检测速度:";
            this.lbProbeSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSaveInterval
            // 
            this.lbSaveInterval.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbSaveInterval.Location = new System.Drawing.Point(25, 61);
            this.lbSaveInterval.Name = "lbSaveInterval";
            this.lbSaveInterval.Size = new System.Drawing.Size(157, 20);
            this.lbSaveInterval.TabIndex = 0;
            this.lbSaveInterval.Text = "保存间隔(s):";
            this.lbSaveInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSN
            // 
            this.lbSN.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbSN.Location = new System.Drawing.Point(37, 7);
            this.lbSN.Name = "lbSN";
            this.lbSN.Size = new System.Drawing.Size(145, 20);
            this.lbSN.TabIndex = 0;
            this.lbSN.Text = "设备SN:";
            this.lbSN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRecordTotal
            // 
            this.lbRecordTotal.AutoSize = true;
            this.lbRecordTotal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbRecordTotal.Location = new System.Drawing.Point(212, 178);
            this.lbRecordTotal.Name = "lbRecordTotal";
            this.lbRecordTotal.Size = new System.Drawing.Size(65, 20);
            this.lbRecordTotal.TabIndex = 0;
            this.lbRecordTotal.Text = "总记录数";
            // 
            // lbVer
            // 
            this.lbVer.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbVer.Location = new System.Drawing.Point(58, 34);
            this.lbVer.Name = "lbVer";
            this.lbVer.Size = new System.Drawing.Size(124, 20);
            this.lbVer.TabIndex = 0;
            this.lbVer.Text = "版本号:";
            this.lbVer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSysInfo
            // 
            this.lbSysInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSysInfo.Controls.Add(this.txtMsg);
            this.lbSysInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbSysInfo.Location = new System.Drawing.Point(54, 237);
            this.lbSysInfo.Name = "lbSysInfo";
            this.lbSysInfo.Size = new System.Drawing.Size(593, 95);
            this.lbSysInfo.TabIndex = 2;
            this.lbSysInfo.TabStop = false;
            this.lbSysInfo.Text = "系统消息";
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.Color.White;
            this.txtMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsg.Font = new System.Drawing.Font("宋体", 10F);
            this.txtMsg.ForeColor = System.Drawing.Color.Black;
            this.txtMsg.Location = new System.Drawing.Point(3, 21);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMsg.Size = new System.Drawing.Size(587, 71);
            this.txtMsg.TabIndex = 7;
            // 
            // txtWordTimeEM
            // 
            this.txtWordTimeEM.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtWordTimeEM.Location = new System.Drawing.Point(347, 120);
            this.txtWordTimeEM.MaxLength = 16;
            this.txtWordTimeEM.Name = "txtWordTimeEM";
            this.txtWordTimeEM.Size = new System.Drawing.Size(25, 25);
            this.txtWordTimeEM.TabIndex = 1;
            // 
            // txtWordTimeSM
            // 
            this.txtWordTimeSM.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtWordTimeSM.Location = new System.Drawing.Point(247, 120);
            this.txtWordTimeSM.MaxLength = 16;
            this.txtWordTimeSM.Name = "txtWordTimeSM";
            this.txtWordTimeSM.Size = new System.Drawing.Size(25, 25);
            this.txtWordTimeSM.TabIndex = 1;
            // 
            // txtWordTimeEH
            // 
            this.txtWordTimeEH.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtWordTimeEH.Location = new System.Drawing.Point(307, 120);
            this.txtWordTimeEH.MaxLength = 16;
            this.txtWordTimeEH.Name = "txtWordTimeEH";
            this.txtWordTimeEH.Size = new System.Drawing.Size(25, 25);
            this.txtWordTimeEH.TabIndex = 1;
            // 
            // txtWordTimeSH
            // 
            this.txtWordTimeSH.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtWordTimeSH.Location = new System.Drawing.Point(207, 120);
            this.txtWordTimeSH.MaxLength = 16;
            this.txtWordTimeSH.Name = "txtWordTimeSH";
            this.txtWordTimeSH.Size = new System.Drawing.Size(25, 25);
            this.txtWordTimeSH.TabIndex = 1;
            // 
            // txtSn
            // 
            this.txtSn.BackColor = System.Drawing.Color.Cornsilk;
            this.txtSn.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtSn.Location = new System.Drawing.Point(207, 4);
            this.txtSn.MaxLength = 16;
            this.txtSn.Name = "txtSn";
            this.txtSn.ReadOnly = true;
            this.txtSn.Size = new System.Drawing.Size(166, 25);
            this.txtSn.TabIndex = 1;
            // 
            // txtReadCache
            // 
            this.txtReadCache.BackColor = System.Drawing.Color.Cornsilk;
            this.txtReadCache.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtReadCache.ForeColor = System.Drawing.Color.Green;
            this.txtReadCache.Location = new System.Drawing.Point(291, 199);
            this.txtReadCache.MaxLength = 16;
            this.txtReadCache.Name = "txtReadCache";
            this.txtReadCache.ReadOnly = true;
            this.txtReadCache.Size = new System.Drawing.Size(82, 23);
            this.txtReadCache.TabIndex = 1;
            this.txtReadCache.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtCacheLen
            // 
            this.txtCacheLen.BackColor = System.Drawing.Color.Cornsilk;
            this.txtCacheLen.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCacheLen.ForeColor = System.Drawing.Color.Maroon;
            this.txtCacheLen.Location = new System.Drawing.Point(203, 199);
            this.txtCacheLen.MaxLength = 16;
            this.txtCacheLen.Name = "txtCacheLen";
            this.txtCacheLen.ReadOnly = true;
            this.txtCacheLen.Size = new System.Drawing.Size(82, 23);
            this.txtCacheLen.TabIndex = 1;
            this.txtCacheLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtVer
            // 
            this.txtVer.BackColor = System.Drawing.Color.Cornsilk;
            this.txtVer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtVer.Location = new System.Drawing.Point(207, 31);
            this.txtVer.MaxLength = 16;
            this.txtVer.Name = "txtVer";
            this.txtVer.ReadOnly = true;
            this.txtVer.Size = new System.Drawing.Size(166, 25);
            this.txtVer.TabIndex = 1;
            // 
            // lbCurrTime
            // 
            this.lbCurrTime.AutoSize = true;
            this.lbCurrTime.BackColor = System.Drawing.Color.Transparent;
            this.lbCurrTime.ForeColor = System.Drawing.Color.DimGray;
            this.lbCurrTime.Location = new System.Drawing.Point(21, 458);
            this.lbCurrTime.Name = "lbCurrTime";
            this.lbCurrTime.Size = new System.Drawing.Size(125, 12);
            this.lbCurrTime.TabIndex = 0;
            this.lbCurrTime.Text = "当前时间:   模块时间";
            // 
            // lbState
            // 
            this.lbState.BackColor = System.Drawing.Color.Transparent;
            this.lbState.ForeColor = System.Drawing.Color.DimGray;
            this.lbState.Location = new System.Drawing.Point(522, 458);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(133, 12);
            this.lbState.TabIndex = 0;
            this.lbState.Text = "工作状态";
            this.lbState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // lbIDs
            // 
            this.lbIDs.AutoSize = true;
            this.lbIDs.BackColor = System.Drawing.Color.Transparent;
            this.lbIDs.ForeColor = System.Drawing.Color.DimGray;
            this.lbIDs.Location = new System.Drawing.Point(219, 458);
            this.lbIDs.Name = "lbIDs";
            this.lbIDs.Size = new System.Drawing.Size(23, 12);
            this.lbIDs.TabIndex = 0;
            this.lbIDs.Text = "---";
            // 
            // lbImported
            // 
            this.lbImported.AutoSize = true;
            this.lbImported.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbImported.Location = new System.Drawing.Point(291, 178);
            this.lbImported.Name = "lbImported";
            this.lbImported.Size = new System.Drawing.Size(65, 20);
            this.lbImported.TabIndex = 0;
            this.lbImported.Text = "已导出数";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Items.AddRange(new object[] {
            "简体中文",
            "English"});
            this.cmbLanguage.Location = new System.Drawing.Point(442, 14);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(120, 20);
            this.cmbLanguage.TabIndex = 12;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // lbLanguage
            // 
            this.lbLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lbLanguage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLanguage.ForeColor = System.Drawing.Color.FloralWhite;
            this.lbLanguage.Location = new System.Drawing.Point(294, 14);
            this.lbLanguage.Name = "lbLanguage";
            this.lbLanguage.Size = new System.Drawing.Size(145, 20);
            this.lbLanguage.TabIndex = 0;
            this.lbLanguage.Text = "语言选择:";
            this.lbLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbLanguage.Click += new System.EventHandler(this.lbLanguage_Click);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(673, 485);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.lbIDs);
            this.Controls.Add(this.lbCurrTime);
            this.Controls.Add(this.lbLanguage);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(1, 40, 1, 35);
            this.SkinBottonImage = ((System.Drawing.Bitmap)(resources.GetObject("$this.SkinBottonImage")));
            this.SkinCloseButSize = new System.Drawing.Size(43, 21);
            this.SkinDrawIcon = new System.Drawing.Rectangle(8, 5, 30, 30);
            this.SkinFormTop = 300;
            this.SkinIsFormBorderMove = false;
            this.SkinLeftBottonImage = global::ZenviTo.Properties.Resources.foot_left;
            this.SkinLeftImage = ((System.Drawing.Bitmap)(resources.GetObject("$this.SkinLeftImage")));
            this.SkinLiftTopImage = global::ZenviTo.Properties.Resources.top_left21;
            this.SkinRightBottonImage = global::ZenviTo.Properties.Resources.foot_right;
            this.SkinRightImage = ((System.Drawing.Bitmap)(resources.GetObject("$this.SkinRightImage")));
            this.SkinRightTopImage = global::ZenviTo.Properties.Resources.top_right21;
            this.SkinSetCloseButDownImage = global::ZenviTo.Properties.Resources.CloseButDown1;
            this.SkinSetCloseButFocusImage = global::ZenviTo.Properties.Resources.CloseButFocus;
            this.SkinSetCloseButNormalImage = global::ZenviTo.Properties.Resources.CloseButNor;
            this.SkinSetMaxButDownImage = global::ZenviTo.Properties.Resources.MaxButDown;
            this.SkinSetMaxButFocusImage = global::ZenviTo.Properties.Resources.MaxButFocus;
            this.SkinSetMaxButNormalImage = global::ZenviTo.Properties.Resources.MaxButNor;
            this.SkinSetMiniButDownImage = global::ZenviTo.Properties.Resources.MiniButDown;
            this.SkinSetMiniButFocusImage = global::ZenviTo.Properties.Resources.MiniButFocus;
            this.SkinSetMiniButNormalImage = global::ZenviTo.Properties.Resources.MiniButNor;
            this.SkinSetRestButDownImage = global::ZenviTo.Properties.Resources.RestButDown;
            this.SkinSetRestButFocusImage = global::ZenviTo.Properties.Resources.RestButFocus;
            this.SkinSetRestButNormalImage = global::ZenviTo.Properties.Resources.RestButNor;
            this.SkinTopImage = ((System.Drawing.Bitmap)(resources.GetObject("$this.SkinTopImage")));
            this.Text = "计数器客户端";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Controls.SetChildIndex(this.lbLanguage, 0);
            this.Controls.SetChildIndex(this.lbCurrTime, 0);
            this.Controls.SetChildIndex(this.lbIDs, 0);
            this.Controls.SetChildIndex(this.lbState, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.cmbLanguage, 0);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.lbSysInfo.ResumeLayout(false);
            this.lbSysInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox lbSysInfo;
        private System.Windows.Forms.Label lbVer;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.Label lbCurrTime;
        private System.Windows.Forms.Label lbState;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label lbIDs;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtVer;
        private System.Windows.Forms.Label lbSaveInterval;
        private System.Windows.Forms.Label lbDevDateTime;
        private System.Windows.Forms.Label lbWorkTime;
        private System.Windows.Forms.TextBox txtWordTimeSH;
        private System.Windows.Forms.DateTimePicker dtDevDateTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbSN;
        private System.Windows.Forms.TextBox txtSn;
        private System.Windows.Forms.Label lbProbeSpeed;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtWordTimeEM;
        private System.Windows.Forms.TextBox txtWordTimeSM;
        private System.Windows.Forms.TextBox txtWordTimeEH;
        private System.Windows.Forms.Button btGetCurrDateTime;
        private System.Windows.Forms.Button DownloadData;
        private System.Windows.Forms.Label lbRecordTotal;
        private System.Windows.Forms.TextBox txtCacheLen;
        private System.Windows.Forms.ComboBox cmbSaveSpaceTime;
        private System.Windows.Forms.Button btOpenExport;
        private System.Windows.Forms.Button btClrCache;
        private System.Windows.Forms.TextBox txtReadCache;
        private System.Windows.Forms.Button btAgin;
        private System.Windows.Forms.Label lbCaches;
        private System.Windows.Forms.CheckBox cbChangeSave;
        private System.Windows.Forms.Label lbImported;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Label lbLanguage;
        private System.Windows.Forms.Timer timer3;
    }
}
