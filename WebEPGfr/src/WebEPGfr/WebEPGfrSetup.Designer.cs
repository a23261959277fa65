namespace WebEPGfr
{
    partial class WebEPGfrSetup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebEPGfrSetup));
            this.label1 = new System.Windows.Forms.Label();
            this.Config_Sauver = new System.Windows.Forms.Button();
            this.Config_Quitter = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.Repertoire_XMLTV_WebEPGfr = new System.Windows.Forms.TextBox();
            this.Config_Parcourir = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.Repertoire_XMLTV_MP = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.guiChkpostprocess = new System.Windows.Forms.CheckBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.var_Version = new System.Windows.Forms.Label();
            this.backup = new System.Windows.Forms.CheckBox();
            this.Nom_Fichier_Guide_WebEPGfr = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lib_Version = new System.Windows.Forms.Label();
            this.tabdownload = new System.Windows.Forms.TabPage();
            this.groupBox_ZguideTV = new System.Windows.Forms.GroupBox();
            this.btnTestConfigZguideTV = new System.Windows.Forms.Button();
            this.lien_download_ZguideTV = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.Bouton_ZguideTV_complet = new System.Windows.Forms.RadioButton();
            this.Bouton_ZguideTV_TNT = new System.Windows.Forms.RadioButton();
            this.lien_forum_ZguideTV = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.Bouton_ZguideTV = new System.Windows.Forms.RadioButton();
            this.Bouton_Kazer = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox_Kazer = new System.Windows.Forms.GroupBox();
            this.btnTestConfig = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.kazer_UserName = new System.Windows.Forms.TextBox();
            this.lien_site_kazer = new System.Windows.Forms.LinkLabel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.tabMapping = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.cbxListKazerChannel = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.liste_chaines = new System.Windows.Forms.ListView();
            this.TVChanelMP = new System.Windows.Forms.ColumnHeader();
            this.TVChanelGR = new System.Windows.Forms.ColumnHeader();
            this.tabPlanification = new System.Windows.Forms.TabPage();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.activation_planif = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.minute = new System.Windows.Forms.NumericUpDown();
            this.heure = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dimanche = new System.Windows.Forms.CheckBox();
            this.samedi = new System.Windows.Forms.CheckBox();
            this.vendredi = new System.Windows.Forms.CheckBox();
            this.jeudi = new System.Windows.Forms.CheckBox();
            this.mercredi = new System.Windows.Forms.CheckBox();
            this.mardi = new System.Windows.Forms.CheckBox();
            this.lundi = new System.Windows.Forms.CheckBox();
            this.libinfo = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tabdownload.SuspendLayout();
            this.groupBox_ZguideTV.SuspendLayout();
            this.groupBox_Kazer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tabMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPlanification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heure)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(154, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = "\r\nCe plugin est destiné aux utilisateurs francophones.\r\nIl permet de générer un guide télé utilisable par MediaPortal.\r\n";
            // 
            // Config_Sauver
            // 
            this.Config_Sauver.Location = new System.Drawing.Point(380, 288);
            this.Config_Sauver.Name = "Config_Sauver";
            this.Config_Sauver.Size = new System.Drawing.Size(78, 24);
            this.Config_Sauver.TabIndex = 5;
            this.Config_Sauver.Text = "Sauver";
            this.Config_Sauver.UseVisualStyleBackColor = true;
            this.Config_Sauver.Click += new System.EventHandler(this.Config_Sauver_Click);
            // 
            // Config_Quitter
            // 
            this.Config_Quitter.Location = new System.Drawing.Point(489, 288);
            this.Config_Quitter.Name = "Config_Quitter";
            this.Config_Quitter.Size = new System.Drawing.Size(78, 24);
            this.Config_Quitter.TabIndex = 6;
            this.Config_Quitter.Text = "Quitter";
            this.Config_Quitter.UseVisualStyleBackColor = true;
            this.Config_Quitter.Click += new System.EventHandler(this.Config_Quitter_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 145);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(173, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Répertoire XMLTV de WebEPGfr : ";
            // 
            // Repertoire_XMLTV_WebEPGfr
            // 
            this.Repertoire_XMLTV_WebEPGfr.Location = new System.Drawing.Point(205, 142);
            this.Repertoire_XMLTV_WebEPGfr.Name = "Repertoire_XMLTV_WebEPGfr";
            this.Repertoire_XMLTV_WebEPGfr.Size = new System.Drawing.Size(253, 20);
            this.Repertoire_XMLTV_WebEPGfr.TabIndex = 8;
            // 
            // Config_Parcourir
            // 
            this.Config_Parcourir.Location = new System.Drawing.Point(489, 139);
            this.Config_Parcourir.Name = "Config_Parcourir";
            this.Config_Parcourir.Size = new System.Drawing.Size(75, 24);
            this.Config_Parcourir.TabIndex = 9;
            this.Config_Parcourir.Text = "Parcourir";
            this.Config_Parcourir.UseVisualStyleBackColor = true;
            this.Config_Parcourir.Click += new System.EventHandler(this.Config_Parcourir_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabdownload);
            this.tabControl1.Controls.Add(this.tabMapping);
            this.tabControl1.Controls.Add(this.tabPlanification);
            this.tabControl1.Location = new System.Drawing.Point(-4, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(587, 281);
            this.tabControl1.TabIndex = 10;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.Repertoire_XMLTV_MP);
            this.tabGeneral.Controls.Add(this.label12);
            this.tabGeneral.Controls.Add(this.guiChkpostprocess);
            this.tabGeneral.Controls.Add(this.pictureBox5);
            this.tabGeneral.Controls.Add(this.var_Version);
            this.tabGeneral.Controls.Add(this.backup);
            this.tabGeneral.Controls.Add(this.Nom_Fichier_Guide_WebEPGfr);
            this.tabGeneral.Controls.Add(this.label4);
            this.tabGeneral.Controls.Add(this.lib_Version);
            this.tabGeneral.Controls.Add(this.Config_Parcourir);
            this.tabGeneral.Controls.Add(this.Repertoire_XMLTV_WebEPGfr);
            this.tabGeneral.Controls.Add(this.label3);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(579, 255);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "Général";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // Repertoire_XMLTV_MP
            // 
            this.Repertoire_XMLTV_MP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Repertoire_XMLTV_MP.Location = new System.Drawing.Point(202, 115);
            this.Repertoire_XMLTV_MP.Name = "Repertoire_XMLTV_MP";
            this.Repertoire_XMLTV_MP.Size = new System.Drawing.Size(365, 13);
            this.Repertoire_XMLTV_MP.TabIndex = 19;
            this.Repertoire_XMLTV_MP.Text = "C:\\Program Files\\Team MediaPortal\\MediaPortal\\XMLTV";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 115);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(178, 13);
            this.label12.TabIndex = 18;
            this.label12.Text = "Répertoire XMLTV de MediaPortal : ";
            // 
            // guiChkpostprocess
            // 
            this.guiChkpostprocess.AutoSize = true;
            this.guiChkpostprocess.Location = new System.Drawing.Point(6, 222);
            this.guiChkpostprocess.Name = "guiChkpostprocess";
            this.guiChkpostprocess.Size = new System.Drawing.Size(221, 17);
            this.guiChkpostprocess.TabIndex = 17;
            this.guiChkpostprocess.Text = "Préserver les chaines télé de MediaPortal";
            this.guiChkpostprocess.UseVisualStyleBackColor = true;
            this.guiChkpostprocess.Visible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::WebEPGfr.Properties.Resources.hover_WebEPGfr;
            this.pictureBox5.Location = new System.Drawing.Point(9, 14);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(121, 83);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.TabIndex = 16;
            this.pictureBox5.TabStop = false;
            // 
            // var_Version
            // 
            this.var_Version.AutoSize = true;
            this.var_Version.Location = new System.Drawing.Point(553, 14);
            this.var_Version.Name = "var_Version";
            this.var_Version.Size = new System.Drawing.Size(22, 13);
            this.var_Version.TabIndex = 15;
            this.var_Version.Text = "ver";
            // 
            // backup
            // 
            this.backup.AutoSize = true;
            this.backup.Location = new System.Drawing.Point(6, 199);
            this.backup.Name = "backup";
            this.backup.Size = new System.Drawing.Size(207, 17);
            this.backup.TabIndex = 14;
            this.backup.Text = "Sauvegarde guide télé de MediaPortal";
            this.backup.UseVisualStyleBackColor = true;
            this.backup.CheckedChanged += new System.EventHandler(this.backup_CheckedChanged);
            // 
            // Nom_Fichier_Guide_WebEPGfr
            // 
            this.Nom_Fichier_Guide_WebEPGfr.Location = new System.Drawing.Point(205, 171);
            this.Nom_Fichier_Guide_WebEPGfr.Name = "Nom_Fichier_Guide_WebEPGfr";
            this.Nom_Fichier_Guide_WebEPGfr.Size = new System.Drawing.Size(127, 20);
            this.Nom_Fichier_Guide_WebEPGfr.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Nom du fichier guide :";
            // 
            // lib_Version
            // 
            this.lib_Version.AutoSize = true;
            this.lib_Version.Location = new System.Drawing.Point(506, 14);
            this.lib_Version.Name = "lib_Version";
            this.lib_Version.Size = new System.Drawing.Size(48, 13);
            this.lib_Version.TabIndex = 10;
            this.lib_Version.Text = "Version :";
            // 
            // tabdownload
            // 
            this.tabdownload.Controls.Add(this.groupBox_ZguideTV);
            this.tabdownload.Controls.Add(this.Bouton_ZguideTV);
            this.tabdownload.Controls.Add(this.Bouton_Kazer);
            this.tabdownload.Controls.Add(this.label8);
            this.tabdownload.Controls.Add(this.groupBox_Kazer);
            this.tabdownload.Controls.Add(this.pictureBox6);
            this.tabdownload.Controls.Add(this.pictureBox4);
            this.tabdownload.Location = new System.Drawing.Point(4, 22);
            this.tabdownload.Name = "tabdownload";
            this.tabdownload.Padding = new System.Windows.Forms.Padding(3);
            this.tabdownload.Size = new System.Drawing.Size(579, 255);
            this.tabdownload.TabIndex = 3;
            this.tabdownload.Text = "Sites de téléchargement";
            this.tabdownload.UseVisualStyleBackColor = true;
            // 
            // groupBox_ZguideTV
            // 
            this.groupBox_ZguideTV.Controls.Add(this.btnTestConfigZguideTV);
            this.groupBox_ZguideTV.Controls.Add(this.lien_download_ZguideTV);
            this.groupBox_ZguideTV.Controls.Add(this.label10);
            this.groupBox_ZguideTV.Controls.Add(this.Bouton_ZguideTV_complet);
            this.groupBox_ZguideTV.Controls.Add(this.Bouton_ZguideTV_TNT);
            this.groupBox_ZguideTV.Controls.Add(this.lien_forum_ZguideTV);
            this.groupBox_ZguideTV.Controls.Add(this.label9);
            this.groupBox_ZguideTV.Location = new System.Drawing.Point(83, 149);
            this.groupBox_ZguideTV.Name = "groupBox_ZguideTV";
            this.groupBox_ZguideTV.Size = new System.Drawing.Size(479, 75);
            this.groupBox_ZguideTV.TabIndex = 12;
            this.groupBox_ZguideTV.TabStop = false;
            this.groupBox_ZguideTV.Text = "ZguideTV";
            // 
            // btnTestConfigZguideTV
            // 
            this.btnTestConfigZguideTV.Location = new System.Drawing.Point(330, 41);
            this.btnTestConfigZguideTV.Name = "btnTestConfigZguideTV";
            this.btnTestConfigZguideTV.Size = new System.Drawing.Size(131, 25);
            this.btnTestConfigZguideTV.TabIndex = 15;
            this.btnTestConfigZguideTV.Text = "Tester la Configuration";
            this.btnTestConfigZguideTV.UseVisualStyleBackColor = true;
            this.btnTestConfigZguideTV.Click += new System.EventHandler(this.btnTestConfigZguideTV_Click);
            // 
            // lien_download_ZguideTV
            // 
            this.lien_download_ZguideTV.AutoSize = true;
            this.lien_download_ZguideTV.Location = new System.Drawing.Point(387, 14);
            this.lien_download_ZguideTV.Name = "lien_download_ZguideTV";
            this.lien_download_ZguideTV.Size = new System.Drawing.Size(54, 13);
            this.lien_download_ZguideTV.TabIndex = 12;
            this.lien_download_ZguideTV.TabStop = true;
            this.lien_download_ZguideTV.Tag = "";
            this.lien_download_ZguideTV.Text = "ZguideTV";
            this.lien_download_ZguideTV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lien_download_ZguideTV_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(193, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(188, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Lien sur la page de téléchargement de";
            // 
            // Bouton_ZguideTV_complet
            // 
            this.Bouton_ZguideTV_complet.AutoSize = true;
            this.Bouton_ZguideTV_complet.Location = new System.Drawing.Point(206, 49);
            this.Bouton_ZguideTV_complet.Name = "Bouton_ZguideTV_complet";
            this.Bouton_ZguideTV_complet.Size = new System.Drawing.Size(117, 17);
            this.Bouton_ZguideTV_complet.TabIndex = 10;
            this.Bouton_ZguideTV_complet.Text = "Guide Télé complet";
            this.Bouton_ZguideTV_complet.UseVisualStyleBackColor = true;
            this.Bouton_ZguideTV_complet.CheckedChanged += new System.EventHandler(this.Bouton_ZguideTV_complet_CheckedChanged);
            // 
            // Bouton_ZguideTV_TNT
            // 
            this.Bouton_ZguideTV_TNT.AutoSize = true;
            this.Bouton_ZguideTV_TNT.Checked = true;
            this.Bouton_ZguideTV_TNT.Location = new System.Drawing.Point(43, 49);
            this.Bouton_ZguideTV_TNT.Name = "Bouton_ZguideTV_TNT";
            this.Bouton_ZguideTV_TNT.Size = new System.Drawing.Size(137, 17);
            this.Bouton_ZguideTV_TNT.TabIndex = 9;
            this.Bouton_ZguideTV_TNT.TabStop = true;
            this.Bouton_ZguideTV_TNT.Text = "Guide Télé pour la TNT";
            this.Bouton_ZguideTV_TNT.UseVisualStyleBackColor = true;
            this.Bouton_ZguideTV_TNT.CheckedChanged += new System.EventHandler(this.Bouton_ZguideTV_TNT_CheckedChanged);
            // 
            // lien_forum_ZguideTV
            // 
            this.lien_forum_ZguideTV.AutoSize = true;
            this.lien_forum_ZguideTV.Location = new System.Drawing.Point(106, 14);
            this.lien_forum_ZguideTV.Name = "lien_forum_ZguideTV";
            this.lien_forum_ZguideTV.Size = new System.Drawing.Size(54, 13);
            this.lien_forum_ZguideTV.TabIndex = 8;
            this.lien_forum_ZguideTV.TabStop = true;
            this.lien_forum_ZguideTV.Tag = "";
            this.lien_forum_ZguideTV.Text = "ZguideTV";
            this.lien_forum_ZguideTV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lien_forum_ZguideTV_LinkClicked);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(92, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Visitez le forum de\r\n";
            // 
            // Bouton_ZguideTV
            // 
            this.Bouton_ZguideTV.AutoSize = true;
            this.Bouton_ZguideTV.Location = new System.Drawing.Point(495, 30);
            this.Bouton_ZguideTV.Name = "Bouton_ZguideTV";
            this.Bouton_ZguideTV.Size = new System.Drawing.Size(72, 17);
            this.Bouton_ZguideTV.TabIndex = 8;
            this.Bouton_ZguideTV.Text = "ZguideTV";
            this.Bouton_ZguideTV.UseVisualStyleBackColor = true;
            this.Bouton_ZguideTV.CheckedChanged += new System.EventHandler(this.Bouton_ZguideTV_CheckedChanged);
            // 
            // Bouton_Kazer
            // 
            this.Bouton_Kazer.AutoSize = true;
            this.Bouton_Kazer.Checked = true;
            this.Bouton_Kazer.Location = new System.Drawing.Point(495, 12);
            this.Bouton_Kazer.Name = "Bouton_Kazer";
            this.Bouton_Kazer.Size = new System.Drawing.Size(52, 17);
            this.Bouton_Kazer.TabIndex = 7;
            this.Bouton_Kazer.TabStop = true;
            this.Bouton_Kazer.Text = "Kazer";
            this.Bouton_Kazer.UseVisualStyleBackColor = true;
            this.Bouton_Kazer.CheckedChanged += new System.EventHandler(this.Bouton_Kazer_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(399, 26);
            this.label8.TabIndex = 5;
            this.label8.Text = "\r\nVous devez choisir votre préférence concernant le site de téléchargement à utiliser.";
            // 
            // groupBox_Kazer
            // 
            this.groupBox_Kazer.Controls.Add(this.btnTestConfig);
            this.groupBox_Kazer.Controls.Add(this.label5);
            this.groupBox_Kazer.Controls.Add(this.label2);
            this.groupBox_Kazer.Controls.Add(this.kazer_UserName);
            this.groupBox_Kazer.Controls.Add(this.lien_site_kazer);
            this.groupBox_Kazer.Location = new System.Drawing.Point(83, 62);
            this.groupBox_Kazer.Name = "groupBox_Kazer";
            this.groupBox_Kazer.Size = new System.Drawing.Size(479, 75);
            this.groupBox_Kazer.TabIndex = 9;
            this.groupBox_Kazer.TabStop = false;
            this.groupBox_Kazer.Text = "Kazer";
            // 
            // btnTestConfig
            // 
            this.btnTestConfig.Location = new System.Drawing.Point(330, 42);
            this.btnTestConfig.Name = "btnTestConfig";
            this.btnTestConfig.Size = new System.Drawing.Size(131, 25);
            this.btnTestConfig.TabIndex = 14;
            this.btnTestConfig.Text = "Tester la Configuration";
            this.btnTestConfig.UseVisualStyleBackColor = true;
            this.btnTestConfig.Click += new System.EventHandler(this.btnTestConfig_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(340, 26);
            this.label5.TabIndex = 7;
            this.label5.Text = "Pour utiliser Kazer, vous devez au préalable vous inscrire sur le site de \r\npour définir les chaînes que vous souhaitez récupérer.\r\n";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Nom d'utilisateur kazer (userhash) : ";
            // 
            // kazer_UserName
            // 
            this.kazer_UserName.Location = new System.Drawing.Point(206, 47);
            this.kazer_UserName.Name = "kazer_UserName";
            this.kazer_UserName.Size = new System.Drawing.Size(100, 20);
            this.kazer_UserName.TabIndex = 6;
            // 
            // lien_site_kazer
            // 
            this.lien_site_kazer.AutoSize = true;
            this.lien_site_kazer.Location = new System.Drawing.Point(371, 12);
            this.lien_site_kazer.Name = "lien_site_kazer";
            this.lien_site_kazer.Size = new System.Drawing.Size(33, 13);
            this.lien_site_kazer.TabIndex = 3;
            this.lien_site_kazer.TabStop = true;
            this.lien_site_kazer.Tag = "";
            this.lien_site_kazer.Text = "kazer";
            this.lien_site_kazer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lien_site_kazer_LinkClicked);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::WebEPGfr.Properties.Resources.hover_ZguideTV;
            this.pictureBox6.Location = new System.Drawing.Point(5, 147);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(72, 65);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 11;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::WebEPGfr.Properties.Resources.hover_kazer;
            this.pictureBox4.Location = new System.Drawing.Point(5, 58);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(72, 65);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 10;
            this.pictureBox4.TabStop = false;
            // 
            // tabMapping
            // 
            this.tabMapping.Controls.Add(this.label11);
            this.tabMapping.Controls.Add(this.cbxListKazerChannel);
            this.tabMapping.Controls.Add(this.pictureBox1);
            this.tabMapping.Controls.Add(this.liste_chaines);
            this.tabMapping.Location = new System.Drawing.Point(4, 22);
            this.tabMapping.Name = "tabMapping";
            this.tabMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tabMapping.Size = new System.Drawing.Size(579, 255);
            this.tabMapping.TabIndex = 1;
            this.tabMapping.Text = "Correspondance de chaînes";
            this.tabMapping.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(307, 240);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(248, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Cliquer sur la ligne pour définir une correspondance";
            // 
            // cbxListKazerChannel
            // 
            this.cbxListKazerChannel.DropDownWidth = 154;
            this.cbxListKazerChannel.FormattingEnabled = true;
            this.cbxListKazerChannel.IntegralHeight = false;
            this.cbxListKazerChannel.Location = new System.Drawing.Point(86, 234);
            this.cbxListKazerChannel.Name = "cbxListKazerChannel";
            this.cbxListKazerChannel.Size = new System.Drawing.Size(154, 21);
            this.cbxListKazerChannel.TabIndex = 3;
            this.cbxListKazerChannel.Visible = false;
            this.cbxListKazerChannel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbxListKazerChannel_KeyUp);
            this.cbxListKazerChannel.SelectedValueChanged += new System.EventHandler(this.cbxListKazerChannel_SelectedValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WebEPGfr.Properties.Resources.exclamation;
            this.pictureBox1.Location = new System.Drawing.Point(293, 235);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(8, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // liste_chaines
            // 
            this.liste_chaines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.liste_chaines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TVChanelMP,
            this.TVChanelGR});
            this.liste_chaines.FullRowSelect = true;
            this.liste_chaines.GridLines = true;
            this.liste_chaines.Location = new System.Drawing.Point(1, 0);
            this.liste_chaines.Name = "liste_chaines";
            this.liste_chaines.Size = new System.Drawing.Size(576, 234);
            this.liste_chaines.TabIndex = 0;
            this.liste_chaines.UseCompatibleStateImageBehavior = false;
            this.liste_chaines.View = System.Windows.Forms.View.Details;
            this.liste_chaines.SelectedIndexChanged += new System.EventHandler(this.liste_chaines_SelectedIndexChanged);
            this.liste_chaines.DoubleClick += new System.EventHandler(this.liste_chaines_DoubleClick);
            this.liste_chaines.MouseUp += new System.Windows.Forms.MouseEventHandler(this.liste_chaines_MouseUp);
            // 
            // TVChanelMP
            // 
            this.TVChanelMP.Text = "Libellés des chaînes télé définis dans MediaPortal";
            this.TVChanelMP.Width = 278;
            // 
            // TVChanelGR
            // 
            this.TVChanelGR.Text = "Libellés des chaînes télé définis sur le site de kazer";
            this.TVChanelGR.Width = 277;
            // 
            // tabPlanification
            // 
            this.tabPlanification.Controls.Add(this.pictureBox3);
            this.tabPlanification.Controls.Add(this.pictureBox2);
            this.tabPlanification.Controls.Add(this.activation_planif);
            this.tabPlanification.Controls.Add(this.groupBox2);
            this.tabPlanification.Controls.Add(this.groupBox1);
            this.tabPlanification.Location = new System.Drawing.Point(4, 22);
            this.tabPlanification.Name = "tabPlanification";
            this.tabPlanification.Padding = new System.Windows.Forms.Padding(3);
            this.tabPlanification.Size = new System.Drawing.Size(579, 255);
            this.tabPlanification.TabIndex = 2;
            this.tabPlanification.Text = "Planification";
            this.tabPlanification.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::WebEPGfr.Properties.Resources.calendrier;
            this.pictureBox3.Location = new System.Drawing.Point(28, 15);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(145, 115);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::WebEPGfr.Properties.Resources.horloge;
            this.pictureBox2.Location = new System.Drawing.Point(60, 151);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(75, 75);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // activation_planif
            // 
            this.activation_planif.AutoSize = true;
            this.activation_planif.Location = new System.Drawing.Point(9, 232);
            this.activation_planif.Name = "activation_planif";
            this.activation_planif.Size = new System.Drawing.Size(158, 17);
            this.activation_planif.TabIndex = 2;
            this.activation_planif.Text = "Activation de la planification";
            this.activation_planif.UseVisualStyleBackColor = true;
            this.activation_planif.CheckedChanged += new System.EventHandler(this.activation_planif_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.minute);
            this.groupBox2.Controls.Add(this.heure);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(247, 151);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(260, 75);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Heure de téléchargement";
            // 
            // minute
            // 
            this.minute.Location = new System.Drawing.Point(138, 31);
            this.minute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.minute.Name = "minute";
            this.minute.Size = new System.Drawing.Size(50, 20);
            this.minute.TabIndex = 6;
            this.minute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.minute.ValueChanged += new System.EventHandler(this.minute_ValueChanged);
            // 
            // heure
            // 
            this.heure.Location = new System.Drawing.Point(29, 30);
            this.heure.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.heure.Name = "heure";
            this.heure.Size = new System.Drawing.Size(50, 20);
            this.heure.TabIndex = 5;
            this.heure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.heure.ValueChanged += new System.EventHandler(this.heure_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(193, 33);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Minutes";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(81, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Heures et";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dimanche);
            this.groupBox1.Controls.Add(this.samedi);
            this.groupBox1.Controls.Add(this.vendredi);
            this.groupBox1.Controls.Add(this.jeudi);
            this.groupBox1.Controls.Add(this.mercredi);
            this.groupBox1.Controls.Add(this.mardi);
            this.groupBox1.Controls.Add(this.lundi);
            this.groupBox1.Location = new System.Drawing.Point(209, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(345, 115);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Lancement le";
            // 
            // dimanche
            // 
            this.dimanche.AutoSize = true;
            this.dimanche.Location = new System.Drawing.Point(176, 71);
            this.dimanche.Name = "dimanche";
            this.dimanche.Size = new System.Drawing.Size(74, 17);
            this.dimanche.TabIndex = 6;
            this.dimanche.Text = "Dimanche";
            this.dimanche.UseVisualStyleBackColor = true;
            this.dimanche.CheckedChanged += new System.EventHandler(this.dimanche_CheckedChanged_1);
            // 
            // samedi
            // 
            this.samedi.AutoSize = true;
            this.samedi.Location = new System.Drawing.Point(109, 71);
            this.samedi.Name = "samedi";
            this.samedi.Size = new System.Drawing.Size(61, 17);
            this.samedi.TabIndex = 5;
            this.samedi.Text = "Samedi";
            this.samedi.UseVisualStyleBackColor = true;
            this.samedi.CheckedChanged += new System.EventHandler(this.samedi_CheckedChanged_1);
            // 
            // vendredi
            // 
            this.vendredi.AutoSize = true;
            this.vendredi.Location = new System.Drawing.Point(35, 71);
            this.vendredi.Name = "vendredi";
            this.vendredi.Size = new System.Drawing.Size(68, 17);
            this.vendredi.TabIndex = 4;
            this.vendredi.Text = "Vendredi";
            this.vendredi.UseVisualStyleBackColor = true;
            this.vendredi.CheckedChanged += new System.EventHandler(this.vendredi_CheckedChanged_1);
            // 
            // jeudi
            // 
            this.jeudi.AutoSize = true;
            this.jeudi.Location = new System.Drawing.Point(224, 31);
            this.jeudi.Name = "jeudi";
            this.jeudi.Size = new System.Drawing.Size(51, 17);
            this.jeudi.TabIndex = 3;
            this.jeudi.Text = "Jeudi";
            this.jeudi.UseVisualStyleBackColor = true;
            this.jeudi.CheckedChanged += new System.EventHandler(this.jeudi_CheckedChanged_1);
            // 
            // mercredi
            // 
            this.mercredi.AutoSize = true;
            this.mercredi.Location = new System.Drawing.Point(151, 31);
            this.mercredi.Name = "mercredi";
            this.mercredi.Size = new System.Drawing.Size(67, 17);
            this.mercredi.TabIndex = 2;
            this.mercredi.Text = "Mercredi";
            this.mercredi.UseVisualStyleBackColor = true;
            this.mercredi.CheckedChanged += new System.EventHandler(this.mercredi_CheckedChanged_1);
            // 
            // mardi
            // 
            this.mardi.AutoSize = true;
            this.mardi.Location = new System.Drawing.Point(93, 31);
            this.mardi.Name = "mardi";
            this.mardi.Size = new System.Drawing.Size(52, 17);
            this.mardi.TabIndex = 1;
            this.mardi.Text = "Mardi";
            this.mardi.UseVisualStyleBackColor = true;
            this.mardi.CheckedChanged += new System.EventHandler(this.mardi_CheckedChanged_1);
            // 
            // lundi
            // 
            this.lundi.AutoSize = true;
            this.lundi.Location = new System.Drawing.Point(35, 31);
            this.lundi.Name = "lundi";
            this.lundi.Size = new System.Drawing.Size(52, 17);
            this.lundi.TabIndex = 0;
            this.lundi.Text = "Lundi";
            this.lundi.UseVisualStyleBackColor = true;
            this.lundi.CheckedChanged += new System.EventHandler(this.lundi_CheckedChanged);
            // 
            // libinfo
            // 
            this.libinfo.AutoSize = true;
            this.libinfo.Location = new System.Drawing.Point(6, 294);
            this.libinfo.Name = "libinfo";
            this.libinfo.Size = new System.Drawing.Size(34, 13);
            this.libinfo.TabIndex = 11;
            this.libinfo.Text = "libinfo";
            // 
            // WebEPGfrSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 324);
            this.Controls.Add(this.libinfo);
            this.Controls.Add(this.Config_Quitter);
            this.Controls.Add(this.Config_Sauver);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "WebEPGfrSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration de WebEPGfr";
            this.Load += new System.EventHandler(this.kazerSetup_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tabdownload.ResumeLayout(false);
            this.tabdownload.PerformLayout();
            this.groupBox_ZguideTV.ResumeLayout(false);
            this.groupBox_ZguideTV.PerformLayout();
            this.groupBox_Kazer.ResumeLayout(false);
            this.groupBox_Kazer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tabMapping.ResumeLayout(false);
            this.tabMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPlanification.ResumeLayout(false);
            this.tabPlanification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heure)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button Config_Sauver;
        private System.Windows.Forms.Button Config_Quitter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Repertoire_XMLTV_WebEPGfr;
        private System.Windows.Forms.Button Config_Parcourir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabMapping;
        private System.Windows.Forms.Label lib_Version;
        private System.Windows.Forms.TextBox Nom_Fichier_Guide_WebEPGfr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView liste_chaines;
        private System.Windows.Forms.ColumnHeader TVChanelMP;
        private System.Windows.Forms.ColumnHeader TVChanelGR;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label libinfo;
        private System.Windows.Forms.CheckBox backup;
        private System.Windows.Forms.ComboBox cbxListKazerChannel;
        private System.Windows.Forms.TabPage tabPlanification;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox mardi;
        private System.Windows.Forms.CheckBox lundi;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox dimanche;
        private System.Windows.Forms.CheckBox samedi;
        private System.Windows.Forms.CheckBox vendredi;
        private System.Windows.Forms.CheckBox jeudi;
        private System.Windows.Forms.CheckBox mercredi;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox activation_planif;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.NumericUpDown heure;
        private System.Windows.Forms.NumericUpDown minute;
        private System.Windows.Forms.Label var_Version;
        private System.Windows.Forms.TabPage tabdownload;
        private System.Windows.Forms.TextBox kazer_UserName;
        private System.Windows.Forms.LinkLabel lien_site_kazer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton Bouton_Kazer;
        private System.Windows.Forms.RadioButton Bouton_ZguideTV;
        private System.Windows.Forms.GroupBox groupBox_Kazer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnTestConfig;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.GroupBox groupBox_ZguideTV;
        private System.Windows.Forms.LinkLabel lien_forum_ZguideTV;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton Bouton_ZguideTV_complet;
        private System.Windows.Forms.RadioButton Bouton_ZguideTV_TNT;
        private System.Windows.Forms.LinkLabel lien_download_ZguideTV;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnTestConfigZguideTV;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox guiChkpostprocess;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label Repertoire_XMLTV_MP;
    }
}
