namespace LipSync
{
    partial class Form1
    {
                private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Panels = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.lblTime = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSpeed = new System.Windows.Forms.Button();
            this.checkMute = new System.Windows.Forms.CheckBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.trackSpeed = new System.Windows.Forms.TrackBar();
            this.play_pause = new System.Windows.Forms.Button();
            this.trackVolume = new System.Windows.Forms.TrackBar();
            this.stop = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PreviewP = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuHundred = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSet = new System.Windows.Forms.ToolStripMenuItem();
            this.preview_image = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.side = new System.Windows.Forms.PictureBox();
            this.pContainer = new System.Windows.Forms.SplitContainer();
            this.property1 = new LipSync.Property();
            this.openVsqDialog = new System.Windows.Forms.OpenFileDialog();
            this.dialogImage = new System.Windows.Forms.OpenFileDialog();
            this.cmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openLse = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusComment = new System.Windows.Forms.ToolStripStatusLabel();
            this.openRseDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveAviFile = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openMusicDialog = new System.Windows.Forms.OpenFileDialog();
            this.cmenuRepeat = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmenuRepeatStart = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuRepeatEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuRepeatReset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.xmenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.xmenuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileImportRipsync = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileExportHatwune = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.xmenuFileOpenVsq = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileOutputAvi = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileOutputRawAvi = new System.Windows.Forms.ToolStripMenuItem();
            this.xmenuFileOutputAbort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.xmenuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditVideoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditFrameRate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditZOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditVideoLength = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditShiftTimeline = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditAddCharacter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditBGColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRealTime = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisual = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualZoomReset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVisualPlayPause = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualRepeat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualRepeatPlayPause = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualRepeatTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualRepeatEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVisualPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualSync = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualObjectList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVisualTransform = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualVsqTrack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualBars = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolOption = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolMusic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolQuantize = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolQuantize04 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolQuantize08 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolQuantize16 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolQuantize32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolQuantize64 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolQuantizeOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolQuantizeTriplet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolPluginConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpPluginInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpBugReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpDebugEditCharacter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpDebugInverseImages = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpDebugExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Panels.Panel1.SuspendLayout();
            this.Panels.Panel2.SuspendLayout();
            this.Panels.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewP)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.preview_image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.side)).BeginInit();
            this.pContainer.Panel1.SuspendLayout();
            this.pContainer.Panel2.SuspendLayout();
            this.pContainer.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmenuRepeat.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panels
            // 
            this.Panels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panels.Location = new System.Drawing.Point(0, 0);
            this.Panels.Name = "Panels";
            this.Panels.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // Panels.Panel1
            // 
            this.Panels.Panel1.Controls.Add(this.panel3);
            this.Panels.Panel1.Controls.Add(this.lblTime);
            this.Panels.Panel1.Controls.Add(this.panel1);
            this.Panels.Panel1.Controls.Add(this.panel2);
            this.Panels.Panel1MinSize = 0;
            // 
            // Panels.Panel2
            // 
            this.Panels.Panel2.Controls.Add(this.preview_image);
            this.Panels.Panel2.Controls.Add(this.pictureBox2);
            this.Panels.Panel2.Controls.Add(this.vScrollBar1);
            this.Panels.Panel2.Controls.Add(this.hScrollBar1);
            this.Panels.Panel2.Controls.Add(this.pictureBox1);
            this.Panels.Panel2.Controls.Add(this.side);
            this.Panels.Panel2MinSize = 100;
            this.Panels.Size = new System.Drawing.Size(457, 439);
            this.Panels.SplitterDistance = 252;
            this.Panels.SplitterWidth = 6;
            this.Panels.TabIndex = 10;
            this.Panels.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.Panels_SplitterMoved);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.trackBar1);
            this.panel3.Location = new System.Drawing.Point(2, 230);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(455, 22);
            this.panel3.TabIndex = 15;
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar1.Location = new System.Drawing.Point(0, 0);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(455, 22);
            this.trackBar1.TabIndex = 5;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.BackColor = System.Drawing.Color.DarkGray;
            this.lblTime.Location = new System.Drawing.Point(85, 3);
            this.lblTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(386, 16);
            this.lblTime.TabIndex = 13;
            this.lblTime.Text = "0.0s";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.btnSpeed);
            this.panel1.Controls.Add(this.checkMute);
            this.panel1.Controls.Add(this.lblSpeed);
            this.panel1.Controls.Add(this.trackSpeed);
            this.panel1.Controls.Add(this.play_pause);
            this.panel1.Controls.Add(this.trackVolume);
            this.panel1.Controls.Add(this.stop);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panel1.MinimumSize = new System.Drawing.Size(82, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(82, 227);
            this.panel1.TabIndex = 12;
            // 
            // btnSpeed
            // 
            this.btnSpeed.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpeed.Location = new System.Drawing.Point(2, 81);
            this.btnSpeed.Name = "btnSpeed";
            this.btnSpeed.Size = new System.Drawing.Size(36, 24);
            this.btnSpeed.TabIndex = 17;
            this.btnSpeed.Text = "spd.";
            this.btnSpeed.UseVisualStyleBackColor = false;
            this.btnSpeed.Click += new System.EventHandler(this.btnSpeed_Click);
            // 
            // checkMute
            // 
            this.checkMute.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkMute.BackColor = System.Drawing.SystemColors.Control;
            this.checkMute.Location = new System.Drawing.Point(42, 81);
            this.checkMute.Name = "checkMute";
            this.checkMute.Size = new System.Drawing.Size(36, 24);
            this.checkMute.TabIndex = 16;
            this.checkMute.Text = "vol.";
            this.checkMute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkMute.UseVisualStyleBackColor = false;
            this.checkMute.CheckedChanged += new System.EventHandler(this.checkMute_CheckedChanged);
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(3, 222);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(35, 21);
            this.lblSpeed.TabIndex = 15;
            this.lblSpeed.Text = "x1.0";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackSpeed
            // 
            this.trackSpeed.AutoSize = false;
            this.trackSpeed.BackColor = System.Drawing.Color.DarkGray;
            this.trackSpeed.Location = new System.Drawing.Point(11, 105);
            this.trackSpeed.Maximum = 1500;
            this.trackSpeed.Minimum = 500;
            this.trackSpeed.Name = "trackSpeed";
            this.trackSpeed.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackSpeed.Size = new System.Drawing.Size(20, 114);
            this.trackSpeed.TabIndex = 12;
            this.trackSpeed.TickFrequency = 50;
            this.trackSpeed.Value = 1000;
            this.trackSpeed.Scroll += new System.EventHandler(this.trackSpeed_Scroll);
            this.trackSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackSpeed_MouseUp);
            // 
            // play_pause
            // 
            this.play_pause.BackColor = System.Drawing.SystemColors.Control;
            this.play_pause.Location = new System.Drawing.Point(11, 9);
            this.play_pause.Name = "play_pause";
            this.play_pause.Size = new System.Drawing.Size(61, 22);
            this.play_pause.TabIndex = 8;
            this.play_pause.Text = "再生";
            this.play_pause.UseVisualStyleBackColor = false;
            this.play_pause.Click += new System.EventHandler(this.play_pause_Click);
            // 
            // trackVolume
            // 
            this.trackVolume.AutoSize = false;
            this.trackVolume.BackColor = System.Drawing.Color.DarkGray;
            this.trackVolume.Location = new System.Drawing.Point(52, 105);
            this.trackVolume.Maximum = 65535;
            this.trackVolume.Name = "trackVolume";
            this.trackVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackVolume.Size = new System.Drawing.Size(20, 114);
            this.trackVolume.SmallChange = 100;
            this.trackVolume.TabIndex = 10;
            this.trackVolume.TickFrequency = 3276;
            this.trackVolume.Value = 20;
            this.trackVolume.Scroll += new System.EventHandler(this.trackVolume_Scroll);
            // 
            // stop
            // 
            this.stop.BackColor = System.Drawing.SystemColors.Control;
            this.stop.Location = new System.Drawing.Point(11, 39);
            this.stop.Name = "stop";
            this.stop.Size = new System.Drawing.Size(61, 22);
            this.stop.TabIndex = 9;
            this.stop.Text = "停止";
            this.stop.UseVisualStyleBackColor = false;
            this.stop.Click += new System.EventHandler(this.stop_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.PreviewP);
            this.panel2.Location = new System.Drawing.Point(85, 19);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(372, 211);
            this.panel2.TabIndex = 14;
            // 
            // PreviewP
            // 
            this.PreviewP.ContextMenuStrip = this.contextMenuStrip1;
            this.PreviewP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PreviewP.Location = new System.Drawing.Point(0, 0);
            this.PreviewP.Margin = new System.Windows.Forms.Padding(0);
            this.PreviewP.Name = "PreviewP";
            this.PreviewP.Size = new System.Drawing.Size(372, 211);
            this.PreviewP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PreviewP.TabIndex = 4;
            this.PreviewP.TabStop = false;
            this.PreviewP.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PreviewP_MouseMove);
            this.PreviewP.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PreviewP_MouseDoubleClick);
            this.PreviewP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PreviewP_MouseDown);
            this.PreviewP.Paint += new System.Windows.Forms.PaintEventHandler(this.PreviewP_Paint);
            this.PreviewP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PreviewP_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHundred,
            this.menuFit,
            this.menuSet});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(120, 70);
            // 
            // menuHundred
            // 
            this.menuHundred.Name = "menuHundred";
            this.menuHundred.Size = new System.Drawing.Size(119, 22);
            this.menuHundred.Text = "100%";
            this.menuHundred.Click += new System.EventHandler(this.menuHundred_Click);
            // 
            // menuFit
            // 
            this.menuFit.Name = "menuFit";
            this.menuFit.Size = new System.Drawing.Size(119, 22);
            this.menuFit.Text = "画面に合わせる";
            this.menuFit.Click += new System.EventHandler(this.menuFit_Click);
            // 
            // menuSet
            // 
            this.menuSet.Enabled = false;
            this.menuSet.Name = "menuSet";
            this.menuSet.Size = new System.Drawing.Size(119, 22);
            this.menuSet.Text = "指定サイズ";
            // 
            // preview_image
            // 
            this.preview_image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.preview_image.Location = new System.Drawing.Point(117, 39);
            this.preview_image.Name = "preview_image";
            this.preview_image.Size = new System.Drawing.Size(196, 138);
            this.preview_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.preview_image.TabIndex = 7;
            this.preview_image.TabStop = false;
            this.preview_image.Visible = false;
            this.preview_image.MouseLeave += new System.EventHandler(this.preview_image_MouseLeave);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Location = new System.Drawing.Point(441, 165);
            this.pictureBox2.MaximumSize = new System.Drawing.Size(16, 16);
            this.pictureBox2.MinimumSize = new System.Drawing.Size(16, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.Enabled = false;
            this.vScrollBar1.Location = new System.Drawing.Point(441, 0);
            this.vScrollBar1.Maximum = 200;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 165);
            this.vScrollBar1.TabIndex = 17;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.Enabled = false;
            this.hScrollBar1.Location = new System.Drawing.Point(19, 165);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(422, 16);
            this.hScrollBar1.TabIndex = 16;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(19, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.MinimumSize = new System.Drawing.Size(100, 100);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(422, 165);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.pictureBox1_PreviewKeyDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDoubleClick);
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // side
            // 
            this.side.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.side.BackColor = System.Drawing.Color.Silver;
            this.side.Location = new System.Drawing.Point(0, 0);
            this.side.Margin = new System.Windows.Forms.Padding(0);
            this.side.Name = "side";
            this.side.Size = new System.Drawing.Size(19, 181);
            this.side.TabIndex = 11;
            this.side.TabStop = false;
            this.side.MouseClick += new System.Windows.Forms.MouseEventHandler(this.side_MouseClick);
            this.side.Paint += new System.Windows.Forms.PaintEventHandler(this.side_Paint);
            // 
            // pContainer
            // 
            this.pContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.pContainer.Location = new System.Drawing.Point(1, 25);
            this.pContainer.Name = "pContainer";
            // 
            // pContainer.Panel1
            // 
            this.pContainer.Panel1.Controls.Add(this.property1);
            this.pContainer.Panel1MinSize = 0;
            // 
            // pContainer.Panel2
            // 
            this.pContainer.Panel2.Controls.Add(this.Panels);
            this.pContainer.Size = new System.Drawing.Size(635, 439);
            this.pContainer.SplitterDistance = 174;
            this.pContainer.TabIndex = 11;
            // 
            // property1
            // 
            this.property1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.property1.Editing = null;
            this.property1.Location = new System.Drawing.Point(0, 0);
            this.property1.Name = "property1";
            this.property1.SelectedIndex = -1;
            this.property1.SelectedObject = null;
            this.property1.Size = new System.Drawing.Size(174, 439);
            this.property1.TabIndex = 0;
            // 
            // openVsqDialog
            // 
            this.openVsqDialog.Filter = "VOCALOID2 Sequence File(*.vsq)|*.vsq|all files(*.*)|*.*";
            // 
            // dialogImage
            // 
            this.dialogImage.Filter = "Image Files|*.bmp;*.png;*.jpg|All Files|*.*";
            // 
            // cmenu
            // 
            this.cmenu.Name = "cmenu";
            this.cmenu.ShowImageMargin = false;
            this.cmenu.ShowItemToolTips = false;
            this.cmenu.Size = new System.Drawing.Size(36, 4);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Lip Sync(*.lse)|*.lse|all files(*.*)|*.*";
            // 
            // openLse
            // 
            this.openLse.Filter = "Lip Sync(*.lse)|*.lse|all files(*.*)|*.*";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.statusTime,
            this.statusComment});
            this.statusStrip1.Location = new System.Drawing.Point(1, 464);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(635, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // statusTime
            // 
            this.statusTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusTime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusTime.Name = "statusTime";
            this.statusTime.Size = new System.Drawing.Size(51, 17);
            this.statusTime.Text = "0.00 sec";
            // 
            // statusComment
            // 
            this.statusComment.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusComment.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusComment.Name = "statusComment";
            this.statusComment.Size = new System.Drawing.Size(4, 17);
            // 
            // openRseDialog
            // 
            this.openRseDialog.Filter = "Rip Sync(*.rsp)|*.rsp|all files(*.*)|*.*";
            // 
            // saveAviFile
            // 
            this.saveAviFile.Filter = "avi|*.avi";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // openMusicDialog
            // 
            this.openMusicDialog.FileName = "openFileDialog1";
            // 
            // cmenuRepeat
            // 
            this.cmenuRepeat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuRepeatStart,
            this.cmenuRepeatEnd,
            this.cmenuRepeatReset});
            this.cmenuRepeat.Name = "cmenuRepeat";
            this.cmenuRepeat.ShowImageMargin = false;
            this.cmenuRepeat.Size = new System.Drawing.Size(161, 70);
            this.cmenuRepeat.Opening += new System.ComponentModel.CancelEventHandler(this.cmenuRepeat_Opening);
            // 
            // cmenuRepeatStart
            // 
            this.cmenuRepeatStart.Name = "cmenuRepeatStart";
            this.cmenuRepeatStart.Size = new System.Drawing.Size(160, 22);
            this.cmenuRepeatStart.Text = "リピート開始位置に指定";
            this.cmenuRepeatStart.Click += new System.EventHandler(this.cmenuRepeatStart_Click);
            // 
            // cmenuRepeatEnd
            // 
            this.cmenuRepeatEnd.Name = "cmenuRepeatEnd";
            this.cmenuRepeatEnd.Size = new System.Drawing.Size(160, 22);
            this.cmenuRepeatEnd.Text = "リピート終了位置に指定";
            this.cmenuRepeatEnd.Click += new System.EventHandler(this.cmenuRepeatEnd_Click);
            // 
            // cmenuRepeatReset
            // 
            this.cmenuRepeatReset.Name = "cmenuRepeatReset";
            this.cmenuRepeatReset.Size = new System.Drawing.Size(160, 22);
            this.cmenuRepeatReset.Text = "リピート範囲をリセット";
            this.cmenuRepeatReset.Click += new System.EventHandler(this.cmenuRepeatReset_Click);
            // 
            // menuStrip2
            // 
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xmenuFile,
            this.menuEdit,
            this.menuVisual,
            this.menuTool,
            this.menuHelp});
            this.menuStrip2.Location = new System.Drawing.Point(1, 1);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(635, 24);
            this.menuStrip2.TabIndex = 12;
            this.menuStrip2.Text = "menuStrip2";
            // 
            // xmenuFile
            // 
            this.xmenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xmenuFileOpen,
            this.xmenuFileClose,
            this.toolStripMenuItem8,
            this.xmenuFileSave,
            this.xmenuFileSaveAs,
            this.xmenuFileImport,
            this.xmenuFileExport,
            this.toolStripMenuItem9,
            this.xmenuFileOpenVsq,
            this.xmenuFileOutputAvi,
            this.xmenuFileOutputRawAvi,
            this.xmenuFileOutputAbort,
            this.toolStripMenuItem10,
            this.xmenuFileExit});
            this.xmenuFile.Name = "xmenuFile";
            this.xmenuFile.Size = new System.Drawing.Size(66, 20);
            this.xmenuFile.Text = "ファイル(&F)";
            this.xmenuFile.DropDownOpening += new System.EventHandler(this.xmenuFile_DropDownOpening);
            // 
            // xmenuFileOpen
            // 
            this.xmenuFileOpen.Name = "xmenuFileOpen";
            this.xmenuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.xmenuFileOpen.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileOpen.Text = "開く(&O)";
            this.xmenuFileOpen.Click += new System.EventHandler(this.xmenuFileOpen_Click);
            // 
            // xmenuFileClose
            // 
            this.xmenuFileClose.Name = "xmenuFileClose";
            this.xmenuFileClose.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileClose.Text = "閉じる(&C)";
            this.xmenuFileClose.Click += new System.EventHandler(this.xmenuFileClose_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(155, 6);
            // 
            // xmenuFileSave
            // 
            this.xmenuFileSave.Name = "xmenuFileSave";
            this.xmenuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.xmenuFileSave.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileSave.Text = "保存(&S)";
            this.xmenuFileSave.Click += new System.EventHandler(this.xmenuFileSave_Click);
            // 
            // xmenuFileSaveAs
            // 
            this.xmenuFileSaveAs.Name = "xmenuFileSaveAs";
            this.xmenuFileSaveAs.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileSaveAs.Text = "別名で保存(&A)";
            this.xmenuFileSaveAs.Click += new System.EventHandler(this.xmenuFileSaveAs_Click);
            // 
            // xmenuFileImport
            // 
            this.xmenuFileImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xmenuFileImportRipsync});
            this.xmenuFileImport.Name = "xmenuFileImport";
            this.xmenuFileImport.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileImport.Text = "インポート(&I)";
            // 
            // xmenuFileImportRipsync
            // 
            this.xmenuFileImportRipsync.Name = "xmenuFileImportRipsync";
            this.xmenuFileImportRipsync.Size = new System.Drawing.Size(140, 22);
            this.xmenuFileImportRipsync.Text = "RipSyncデータ";
            this.xmenuFileImportRipsync.Click += new System.EventHandler(this.xmenuFileImportRipsync_Click);
            // 
            // xmenuFileExport
            // 
            this.xmenuFileExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xmenuFileExportHatwune});
            this.xmenuFileExport.Name = "xmenuFileExport";
            this.xmenuFileExport.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileExport.Text = "エクスポート";
            // 
            // xmenuFileExportHatwune
            // 
            this.xmenuFileExportHatwune.Name = "xmenuFileExportHatwune";
            this.xmenuFileExportHatwune.Size = new System.Drawing.Size(186, 22);
            this.xmenuFileExportHatwune.Text = "はとぅねベンチ用スクリプト";
            this.xmenuFileExportHatwune.Click += new System.EventHandler(this.xmenuFileExportHatwune_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(155, 6);
            // 
            // xmenuFileOpenVsq
            // 
            this.xmenuFileOpenVsq.Name = "xmenuFileOpenVsq";
            this.xmenuFileOpenVsq.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileOpenVsq.Text = "VSQを開く(&O)";
            this.xmenuFileOpenVsq.Click += new System.EventHandler(this.xmenuFileOpenVsq_Click);
            // 
            // xmenuFileOutputAvi
            // 
            this.xmenuFileOutputAvi.Name = "xmenuFileOutputAvi";
            this.xmenuFileOutputAvi.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileOutputAvi.Text = "AVI出力(&S)";
            this.xmenuFileOutputAvi.Click += new System.EventHandler(this.menuFileOutputAvi_Click);
            // 
            // xmenuFileOutputRawAvi
            // 
            this.xmenuFileOutputRawAvi.Name = "xmenuFileOutputRawAvi";
            this.xmenuFileOutputRawAvi.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileOutputRawAvi.Text = "無圧縮AVIを出力";
            this.xmenuFileOutputRawAvi.Click += new System.EventHandler(this.menuFileOutputRawAvi_Click);
            // 
            // xmenuFileOutputAbort
            // 
            this.xmenuFileOutputAbort.Name = "xmenuFileOutputAbort";
            this.xmenuFileOutputAbort.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileOutputAbort.Text = "出力の中断(&E)";
            this.xmenuFileOutputAbort.Click += new System.EventHandler(this.xmenuFileOutputAbort_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(155, 6);
            // 
            // xmenuFileExit
            // 
            this.xmenuFileExit.Name = "xmenuFileExit";
            this.xmenuFileExit.Size = new System.Drawing.Size(158, 22);
            this.xmenuFileExit.Text = "終了(&X)";
            this.xmenuFileExit.Click += new System.EventHandler(this.xmenuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditUndo,
            this.menuEditRedo,
            this.toolStripMenuItem1,
            this.menuEditVideoSize,
            this.menuEditFrameRate,
            this.menuEditZOrder,
            this.menuEditVideoLength,
            this.menuEditShiftTimeline,
            this.toolStripMenuItem11,
            this.menuEditAddCharacter,
            this.menuEditBGColor,
            this.menuEditRealTime});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(56, 20);
            this.menuEdit.Text = "編集(&E)";
            this.menuEdit.DropDownOpening += new System.EventHandler(this.menuEdit_DropDownOpening);
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.Name = "menuEditUndo";
            this.menuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuEditUndo.Size = new System.Drawing.Size(192, 22);
            this.menuEditUndo.Text = "元に戻す(&U)";
            this.menuEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
            // 
            // menuEditRedo
            // 
            this.menuEditRedo.Name = "menuEditRedo";
            this.menuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Z)));
            this.menuEditRedo.Size = new System.Drawing.Size(192, 22);
            this.menuEditRedo.Text = "やり直し(&R)";
            this.menuEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(189, 6);
            // 
            // menuEditVideoSize
            // 
            this.menuEditVideoSize.Name = "menuEditVideoSize";
            this.menuEditVideoSize.Size = new System.Drawing.Size(192, 22);
            this.menuEditVideoSize.Text = "ビデオサイズ(&V)";
            this.menuEditVideoSize.Click += new System.EventHandler(this.menuEditVideoSize_Click);
            // 
            // menuEditFrameRate
            // 
            this.menuEditFrameRate.Name = "menuEditFrameRate";
            this.menuEditFrameRate.Size = new System.Drawing.Size(192, 22);
            this.menuEditFrameRate.Text = "フレームレート(&F)";
            this.menuEditFrameRate.Click += new System.EventHandler(this.menuEditFrameRate_Click);
            // 
            // menuEditZOrder
            // 
            this.menuEditZOrder.Name = "menuEditZOrder";
            this.menuEditZOrder.Size = new System.Drawing.Size(192, 22);
            this.menuEditZOrder.Text = "描画順序(&Z)";
            this.menuEditZOrder.Click += new System.EventHandler(this.menuEditZOrder_Click);
            // 
            // menuEditVideoLength
            // 
            this.menuEditVideoLength.Name = "menuEditVideoLength";
            this.menuEditVideoLength.Size = new System.Drawing.Size(192, 22);
            this.menuEditVideoLength.Text = "ビデオの長さを変更(&C)";
            this.menuEditVideoLength.Click += new System.EventHandler(this.menuEditVideoLength_Click);
            // 
            // menuEditShiftTimeline
            // 
            this.menuEditShiftTimeline.Name = "menuEditShiftTimeline";
            this.menuEditShiftTimeline.Size = new System.Drawing.Size(192, 22);
            this.menuEditShiftTimeline.Text = "全タイムラインをシフト(&S)";
            this.menuEditShiftTimeline.Click += new System.EventHandler(this.menuEditShiftTimeline_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(189, 6);
            // 
            // menuEditAddCharacter
            // 
            this.menuEditAddCharacter.Name = "menuEditAddCharacter";
            this.menuEditAddCharacter.Size = new System.Drawing.Size(192, 22);
            this.menuEditAddCharacter.Text = "空のキャラクタを追加(&A)";
            this.menuEditAddCharacter.Click += new System.EventHandler(this.menuEditAddCharacter_Click);
            // 
            // menuEditBGColor
            // 
            this.menuEditBGColor.Name = "menuEditBGColor";
            this.menuEditBGColor.Size = new System.Drawing.Size(192, 22);
            this.menuEditBGColor.Text = "背景色(&B)";
            this.menuEditBGColor.Click += new System.EventHandler(this.menuEditBGColor_Click);
            // 
            // menuEditRealTime
            // 
            this.menuEditRealTime.CheckOnClick = true;
            this.menuEditRealTime.Name = "menuEditRealTime";
            this.menuEditRealTime.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.menuEditRealTime.Size = new System.Drawing.Size(192, 22);
            this.menuEditRealTime.Text = "リアルタイム打ち込み";
            this.menuEditRealTime.Click += new System.EventHandler(this.menuEditRealTime_Click);
            // 
            // menuVisual
            // 
            this.menuVisual.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVisualZoomIn,
            this.menuVisualZoomOut,
            this.menuVisualZoomReset,
            this.menuVisualTop,
            this.menuVisualEnd,
            this.toolStripMenuItem6,
            this.menuVisualPlayPause,
            this.menuVisualRepeat,
            this.toolStripMenuItem12,
            this.menuVisualPreview,
            this.menuVisualSync,
            this.menuVisualObjectList,
            this.toolStripMenuItem13,
            this.menuVisualTransform,
            this.menuVisualVsqTrack,
            this.menuVisualBars});
            this.menuVisual.Name = "menuVisual";
            this.menuVisual.Size = new System.Drawing.Size(57, 20);
            this.menuVisual.Text = "表示(&V)";
            // 
            // menuVisualZoomIn
            // 
            this.menuVisualZoomIn.Name = "menuVisualZoomIn";
            this.menuVisualZoomIn.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.menuVisualZoomIn.Size = new System.Drawing.Size(208, 22);
            this.menuVisualZoomIn.Text = "拡大(&I)";
            this.menuVisualZoomIn.Click += new System.EventHandler(this.menuVisualZoomIn_Click);
            // 
            // menuVisualZoomOut
            // 
            this.menuVisualZoomOut.Name = "menuVisualZoomOut";
            this.menuVisualZoomOut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.menuVisualZoomOut.Size = new System.Drawing.Size(208, 22);
            this.menuVisualZoomOut.Text = "縮小(&O)";
            this.menuVisualZoomOut.Click += new System.EventHandler(this.menuVisualZoomOut_Click);
            // 
            // menuVisualZoomReset
            // 
            this.menuVisualZoomReset.Name = "menuVisualZoomReset";
            this.menuVisualZoomReset.Size = new System.Drawing.Size(208, 22);
            this.menuVisualZoomReset.Text = "元の倍率(&R)";
            this.menuVisualZoomReset.Click += new System.EventHandler(this.menuVisualZoomReset_Click);
            // 
            // menuVisualTop
            // 
            this.menuVisualTop.Name = "menuVisualTop";
            this.menuVisualTop.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.menuVisualTop.Size = new System.Drawing.Size(208, 22);
            this.menuVisualTop.Text = "先頭へ";
            this.menuVisualTop.Click += new System.EventHandler(this.menuVisualTop_Click);
            // 
            // menuVisualEnd
            // 
            this.menuVisualEnd.Name = "menuVisualEnd";
            this.menuVisualEnd.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.menuVisualEnd.Size = new System.Drawing.Size(208, 22);
            this.menuVisualEnd.Text = "最後へ";
            this.menuVisualEnd.Click += new System.EventHandler(this.menuVisualEnd_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(205, 6);
            // 
            // menuVisualPlayPause
            // 
            this.menuVisualPlayPause.Name = "menuVisualPlayPause";
            this.menuVisualPlayPause.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.menuVisualPlayPause.Size = new System.Drawing.Size(208, 22);
            this.menuVisualPlayPause.Text = "再生/一時停止";
            this.menuVisualPlayPause.Click += new System.EventHandler(this.menuVisualPlayPause_Click);
            // 
            // menuVisualRepeat
            // 
            this.menuVisualRepeat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVisualRepeatPlayPause,
            this.menuVisualRepeatTop,
            this.menuVisualRepeatEnd});
            this.menuVisualRepeat.Name = "menuVisualRepeat";
            this.menuVisualRepeat.Size = new System.Drawing.Size(208, 22);
            this.menuVisualRepeat.Text = "リピート再生";
            // 
            // menuVisualRepeatPlayPause
            // 
            this.menuVisualRepeatPlayPause.Name = "menuVisualRepeatPlayPause";
            this.menuVisualRepeatPlayPause.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.menuVisualRepeatPlayPause.Size = new System.Drawing.Size(166, 22);
            this.menuVisualRepeatPlayPause.Text = "再生/一時停止";
            this.menuVisualRepeatPlayPause.Click += new System.EventHandler(this.menuVisualRepeatPlayPause_Click);
            // 
            // menuVisualRepeatTop
            // 
            this.menuVisualRepeatTop.Name = "menuVisualRepeatTop";
            this.menuVisualRepeatTop.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.menuVisualRepeatTop.Size = new System.Drawing.Size(166, 22);
            this.menuVisualRepeatTop.Text = "先頭へ";
            this.menuVisualRepeatTop.Click += new System.EventHandler(this.menuVisualRepeatTop_Click);
            // 
            // menuVisualRepeatEnd
            // 
            this.menuVisualRepeatEnd.Name = "menuVisualRepeatEnd";
            this.menuVisualRepeatEnd.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.menuVisualRepeatEnd.Size = new System.Drawing.Size(166, 22);
            this.menuVisualRepeatEnd.Text = "最後へ";
            this.menuVisualRepeatEnd.Click += new System.EventHandler(this.menuVisualRepeatEnd_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(205, 6);
            // 
            // menuVisualPreview
            // 
            this.menuVisualPreview.Name = "menuVisualPreview";
            this.menuVisualPreview.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.menuVisualPreview.Size = new System.Drawing.Size(208, 22);
            this.menuVisualPreview.Text = "プレビューを非表示";
            this.menuVisualPreview.Click += new System.EventHandler(this.menuVisualPreview_Click);
            // 
            // menuVisualSync
            // 
            this.menuVisualSync.CheckOnClick = true;
            this.menuVisualSync.Name = "menuVisualSync";
            this.menuVisualSync.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.menuVisualSync.Size = new System.Drawing.Size(208, 22);
            this.menuVisualSync.Text = "タイムテーブルとシンクロ";
            // 
            // menuVisualObjectList
            // 
            this.menuVisualObjectList.Name = "menuVisualObjectList";
            this.menuVisualObjectList.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.menuVisualObjectList.Size = new System.Drawing.Size(208, 22);
            this.menuVisualObjectList.Text = "オブジェクトリストを非表示";
            this.menuVisualObjectList.Click += new System.EventHandler(this.menuVisualObjectList_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(205, 6);
            // 
            // menuVisualTransform
            // 
            this.menuVisualTransform.CheckOnClick = true;
            this.menuVisualTransform.Name = "menuVisualTransform";
            this.menuVisualTransform.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.menuVisualTransform.Size = new System.Drawing.Size(208, 22);
            this.menuVisualTransform.Text = "変位の制御";
            this.menuVisualTransform.CheckedChanged += new System.EventHandler(this.menuVisualTransform_CheckedChanged);
            // 
            // menuVisualVsqTrack
            // 
            this.menuVisualVsqTrack.CheckOnClick = true;
            this.menuVisualVsqTrack.Name = "menuVisualVsqTrack";
            this.menuVisualVsqTrack.Size = new System.Drawing.Size(208, 22);
            this.menuVisualVsqTrack.Text = "VSQトラックを常に表示";
            // 
            // menuVisualBars
            // 
            this.menuVisualBars.CheckOnClick = true;
            this.menuVisualBars.Name = "menuVisualBars";
            this.menuVisualBars.Size = new System.Drawing.Size(208, 22);
            this.menuVisualBars.Text = "小節の境界を表示";
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolOption,
            this.menuToolMusic,
            this.menuToolMoveTo,
            this.menuToolQuantize,
            this.toolStripMenuItem2,
            this.menuToolPluginConfig});
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(61, 20);
            this.menuTool.Text = "ツール(&T)";
            // 
            // menuToolOption
            // 
            this.menuToolOption.Name = "menuToolOption";
            this.menuToolOption.Size = new System.Drawing.Size(218, 22);
            this.menuToolOption.Text = "オプション(&O)";
            this.menuToolOption.Click += new System.EventHandler(this.menuToolOption_Click);
            // 
            // menuToolMusic
            // 
            this.menuToolMusic.Name = "menuToolMusic";
            this.menuToolMusic.Size = new System.Drawing.Size(218, 22);
            this.menuToolMusic.Text = "同時再生する曲(&M)";
            this.menuToolMusic.Click += new System.EventHandler(this.menuToolMusic_Click);
            // 
            // menuToolMoveTo
            // 
            this.menuToolMoveTo.Name = "menuToolMoveTo";
            this.menuToolMoveTo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.menuToolMoveTo.Size = new System.Drawing.Size(218, 22);
            this.menuToolMoveTo.Text = "指定フレームに移動(&G)";
            this.menuToolMoveTo.Click += new System.EventHandler(this.menuToolMoveTo_Click);
            // 
            // menuToolQuantize
            // 
            this.menuToolQuantize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolQuantize04,
            this.menuToolQuantize08,
            this.menuToolQuantize16,
            this.menuToolQuantize32,
            this.menuToolQuantize64,
            this.menuToolQuantizeOff,
            this.toolStripMenuItem3,
            this.menuToolQuantizeTriplet});
            this.menuToolQuantize.Name = "menuToolQuantize";
            this.menuToolQuantize.Size = new System.Drawing.Size(218, 22);
            this.menuToolQuantize.Text = "クォンタイズ(&Q)";
            // 
            // menuToolQuantize04
            // 
            this.menuToolQuantize04.Name = "menuToolQuantize04";
            this.menuToolQuantize04.Size = new System.Drawing.Size(100, 22);
            this.menuToolQuantize04.Text = "1/4";
            this.menuToolQuantize04.Click += new System.EventHandler(this.menuToolQuantize04_Click);
            // 
            // menuToolQuantize08
            // 
            this.menuToolQuantize08.Name = "menuToolQuantize08";
            this.menuToolQuantize08.Size = new System.Drawing.Size(100, 22);
            this.menuToolQuantize08.Text = "1/8";
            this.menuToolQuantize08.Click += new System.EventHandler(this.menuToolQuantize08_Click);
            // 
            // menuToolQuantize16
            // 
            this.menuToolQuantize16.Name = "menuToolQuantize16";
            this.menuToolQuantize16.Size = new System.Drawing.Size(100, 22);
            this.menuToolQuantize16.Text = "1/16";
            this.menuToolQuantize16.Click += new System.EventHandler(this.menuToolQuantize16_Click);
            // 
            // menuToolQuantize32
            // 
            this.menuToolQuantize32.Name = "menuToolQuantize32";
            this.menuToolQuantize32.Size = new System.Drawing.Size(100, 22);
            this.menuToolQuantize32.Text = "1/32";
            this.menuToolQuantize32.Click += new System.EventHandler(this.menuToolQuantize32_Click);
            // 
            // menuToolQuantize64
            // 
            this.menuToolQuantize64.Name = "menuToolQuantize64";
            this.menuToolQuantize64.Size = new System.Drawing.Size(100, 22);
            this.menuToolQuantize64.Text = "1/64";
            this.menuToolQuantize64.Click += new System.EventHandler(this.menuToolQuantize64_Click);
            // 
            // menuToolQuantizeOff
            // 
            this.menuToolQuantizeOff.Checked = true;
            this.menuToolQuantizeOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuToolQuantizeOff.Name = "menuToolQuantizeOff";
            this.menuToolQuantizeOff.Size = new System.Drawing.Size(100, 22);
            this.menuToolQuantizeOff.Text = "オフ";
            this.menuToolQuantizeOff.Click += new System.EventHandler(this.menuToolQuantizeOff_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(97, 6);
            // 
            // menuToolQuantizeTriplet
            // 
            this.menuToolQuantizeTriplet.CheckOnClick = true;
            this.menuToolQuantizeTriplet.Name = "menuToolQuantizeTriplet";
            this.menuToolQuantizeTriplet.Size = new System.Drawing.Size(100, 22);
            this.menuToolQuantizeTriplet.Text = "3連符";
            this.menuToolQuantizeTriplet.CheckedChanged += new System.EventHandler(this.menuToolQuantizeTriplet_CheckedChanged);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(215, 6);
            // 
            // menuToolPluginConfig
            // 
            this.menuToolPluginConfig.Name = "menuToolPluginConfig";
            this.menuToolPluginConfig.Size = new System.Drawing.Size(218, 22);
            this.menuToolPluginConfig.Text = "プラグイン設定(&G)";
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpPluginInfo,
            this.menuHelpVersionInfo,
            this.menuHelpBugReport,
            this.menuHelpDebug});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(62, 20);
            this.menuHelp.Text = "ヘルプ(&H)";
            // 
            // menuHelpPluginInfo
            // 
            this.menuHelpPluginInfo.Name = "menuHelpPluginInfo";
            this.menuHelpPluginInfo.Size = new System.Drawing.Size(163, 22);
            this.menuHelpPluginInfo.Text = "プラグイン情報(&P)";
            // 
            // menuHelpVersionInfo
            // 
            this.menuHelpVersionInfo.Name = "menuHelpVersionInfo";
            this.menuHelpVersionInfo.Size = new System.Drawing.Size(163, 22);
            this.menuHelpVersionInfo.Text = "LipSyncについて(&A)";
            this.menuHelpVersionInfo.Click += new System.EventHandler(this.menuHelpVersionInfo_Click);
            // 
            // menuHelpBugReport
            // 
            this.menuHelpBugReport.Name = "menuHelpBugReport";
            this.menuHelpBugReport.Size = new System.Drawing.Size(163, 22);
            this.menuHelpBugReport.Text = "バグレポート(&B)";
            this.menuHelpBugReport.Click += new System.EventHandler(this.menuHelpBugReport_Click);
            // 
            // menuHelpDebug
            // 
            this.menuHelpDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpDebugEditCharacter,
            this.menuHelpDebugInverseImages,
            this.menuHelpDebugExtract});
            this.menuHelpDebug.Name = "menuHelpDebug";
            this.menuHelpDebug.Size = new System.Drawing.Size(163, 22);
            this.menuHelpDebug.Text = "デバッグ";
            this.menuHelpDebug.Visible = false;
            // 
            // menuHelpDebugEditCharacter
            // 
            this.menuHelpDebugEditCharacter.Name = "menuHelpDebugEditCharacter";
            this.menuHelpDebugEditCharacter.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuHelpDebugEditCharacter.Size = new System.Drawing.Size(295, 22);
            this.menuHelpDebugEditCharacter.Text = "キャラクタを編集";
            this.menuHelpDebugEditCharacter.Click += new System.EventHandler(this.menuHelpDebugEditCharacter_Click);
            // 
            // menuHelpDebugInverseImages
            // 
            this.menuHelpDebugInverseImages.Name = "menuHelpDebugInverseImages";
            this.menuHelpDebugInverseImages.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuHelpDebugInverseImages.Size = new System.Drawing.Size(295, 22);
            this.menuHelpDebugInverseImages.Text = "その他のイメージを左右反転";
            this.menuHelpDebugInverseImages.Click += new System.EventHandler(this.menuHelpDebugInverseImages_Click);
            // 
            // menuHelpDebugExtract
            // 
            this.menuHelpDebugExtract.Name = "menuHelpDebugExtract";
            this.menuHelpDebugExtract.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuHelpDebugExtract.Size = new System.Drawing.Size(295, 22);
            this.menuHelpDebugExtract.Text = "抽出";
            this.menuHelpDebugExtract.Click += new System.EventHandler(this.menuHelpDebugExtract_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(637, 487);
            this.Controls.Add(this.pContainer);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip2);
            this.MainMenuStrip = this.menuStrip2;
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "LipSync";
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.LocationChanged += new System.EventHandler(this.Form1_LocationChanged);
            this.Panels.Panel1.ResumeLayout(false);
            this.Panels.Panel2.ResumeLayout(false);
            this.Panels.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PreviewP)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.preview_image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.side)).EndInit();
            this.pContainer.Panel1.ResumeLayout(false);
            this.pContainer.Panel2.ResumeLayout(false);
            this.pContainer.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmenuRepeat.ResumeLayout(false);
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
