/*
 * A Windows Forms checker that looks for leftovers of a previous product install (install folder,
 * registry key, Windows service, GAC folder, common application data folder and Start Menu
 * shortcut folder) and shows one status row per item. The Scan button runs every check in a fixed
 * order, and each row turns red with an error icon and FAQ link, or black with a good icon. Three
 * "Remove" links delete a found folder and then rescan, so the rows and the summary message always
 * reflect the state after deletion. The checks share no state; each one rebuilds its own path from
 * environment variables or special folders.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using Microsoft.Win32;

namespace _quabeDex
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each check row is a label, a good image, an error image and a FAQ link, and some rows
		/// add a Remove link. The good and error images of a row sit at the same location, so the
		/// scan shows exactly one of them.
		/// </summary>
		private System.Windows.Forms.Label RegistryCheckLabel;
		private System.Windows.Forms.Label MainFolderCheckLabel;
		private System.Windows.Forms.Label ServiceCheckLabel;
		private System.Windows.Forms.PictureBox RegistryErrImage;
		private System.Windows.Forms.PictureBox RegistryGoodImage;
		private System.Windows.Forms.PictureBox FolderGoodImage;
		private System.Windows.Forms.PictureBox FolderErrImage;
		private System.Windows.Forms.PictureBox ServiceGoodImage;
		private System.Windows.Forms.PictureBox ServiceErrImage;
		private System.Windows.Forms.Label AssemblyCheckLabel;
		private System.Windows.Forms.PictureBox AssemblyGoodImage;
		private System.Windows.Forms.PictureBox AssemblyErrorImage;
		private System.Windows.Forms.Button ScanButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.GroupBox ScanGroupBox;
		private System.Windows.Forms.LinkLabel AssemblyFaq;
		private System.Windows.Forms.LinkLabel ServiceFAQ;
		private System.Windows.Forms.LinkLabel FolderFAQ;
		private System.Windows.Forms.LinkLabel RegistryFaq;
		private System.Windows.Forms.PictureBox InstallGoodImage;
		private System.Windows.Forms.Label InstallCheckLabel;
		private System.Windows.Forms.LinkLabel InstallFaq;
		private System.Windows.Forms.PictureBox InstallErrImage;
		private System.Windows.Forms.Label InstallMessageLabel;
		private System.Windows.Forms.PictureBox AppDataGoodImage;
		private System.Windows.Forms.LinkLabel AppDataFAQs;
		private System.Windows.Forms.PictureBox AppDataErrImage;
		private System.Windows.Forms.Label AppDataCheckLabel;
		private System.Windows.Forms.LinkLabel RemoveAppDataLabel;
		private System.Windows.Forms.LinkLabel RemoveProgFolderLabel;
		private System.Windows.Forms.LinkLabel RemoveShortcutLabel;
		private System.Windows.Forms.PictureBox ShortcutGoodImage;
		private System.Windows.Forms.LinkLabel ShortcutFAQs;
		private System.Windows.Forms.PictureBox ShortcutErrImage;
		private System.Windows.Forms.Label ShortcutCheckLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Every row control is created hidden, so nothing but the buttons shows until the first
		/// scan sets the rows visible.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.RegistryCheckLabel = new System.Windows.Forms.Label();
			this.MainFolderCheckLabel = new System.Windows.Forms.Label();
			this.ServiceCheckLabel = new System.Windows.Forms.Label();
			this.RegistryGoodImage = new System.Windows.Forms.PictureBox();
			this.RegistryErrImage = new System.Windows.Forms.PictureBox();
			this.FolderGoodImage = new System.Windows.Forms.PictureBox();
			this.FolderErrImage = new System.Windows.Forms.PictureBox();
			this.ServiceGoodImage = new System.Windows.Forms.PictureBox();
			this.ServiceErrImage = new System.Windows.Forms.PictureBox();
			this.AssemblyCheckLabel = new System.Windows.Forms.Label();
			this.AssemblyGoodImage = new System.Windows.Forms.PictureBox();
			this.AssemblyErrorImage = new System.Windows.Forms.PictureBox();
			this.ScanButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.ScanGroupBox = new System.Windows.Forms.GroupBox();
			this.RemoveProgFolderLabel = new System.Windows.Forms.LinkLabel();
			this.RemoveAppDataLabel = new System.Windows.Forms.LinkLabel();
			this.AppDataGoodImage = new System.Windows.Forms.PictureBox();
			this.AppDataFAQs = new System.Windows.Forms.LinkLabel();
			this.AppDataErrImage = new System.Windows.Forms.PictureBox();
			this.AppDataCheckLabel = new System.Windows.Forms.Label();
			this.InstallGoodImage = new System.Windows.Forms.PictureBox();
			this.InstallCheckLabel = new System.Windows.Forms.Label();
			this.InstallFaq = new System.Windows.Forms.LinkLabel();
			this.InstallErrImage = new System.Windows.Forms.PictureBox();
			this.AssemblyFaq = new System.Windows.Forms.LinkLabel();
			this.ServiceFAQ = new System.Windows.Forms.LinkLabel();
			this.FolderFAQ = new System.Windows.Forms.LinkLabel();
			this.RegistryFaq = new System.Windows.Forms.LinkLabel();
			this.InstallMessageLabel = new System.Windows.Forms.Label();
			this.RemoveShortcutLabel = new System.Windows.Forms.LinkLabel();
			this.ShortcutGoodImage = new System.Windows.Forms.PictureBox();
			this.ShortcutFAQs = new System.Windows.Forms.LinkLabel();
			this.ShortcutErrImage = new System.Windows.Forms.PictureBox();
			this.ShortcutCheckLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.RegistryGoodImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RegistryErrImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FolderGoodImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FolderErrImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ServiceGoodImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ServiceErrImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AssemblyGoodImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AssemblyErrorImage)).BeginInit();
			this.ScanGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AppDataGoodImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AppDataErrImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InstallGoodImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InstallErrImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShortcutGoodImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShortcutErrImage)).BeginInit();
			this.SuspendLayout();
			// 
			// RegistryCheckLabel
			// 
			this.RegistryCheckLabel.AutoSize = true;
			this.RegistryCheckLabel.Location = new System.Drawing.Point(10, 59);
			this.RegistryCheckLabel.Name = "RegistryCheckLabel";
			this.RegistryCheckLabel.Size = new System.Drawing.Size(166, 13);
			this.RegistryCheckLabel.TabIndex = 0;
			this.RegistryCheckLabel.Text = "Checking for existing registry keys";
			this.RegistryCheckLabel.Visible = false;
			// 
			// MainFolderCheckLabel
			// 
			this.MainFolderCheckLabel.AutoSize = true;
			this.MainFolderCheckLabel.Location = new System.Drawing.Point(10, 83);
			this.MainFolderCheckLabel.Name = "MainFolderCheckLabel";
			this.MainFolderCheckLabel.Size = new System.Drawing.Size(193, 13);
			this.MainFolderCheckLabel.TabIndex = 1;
			this.MainFolderCheckLabel.Text = "Checking for BRIVOLIA Phone System Folder";
			this.MainFolderCheckLabel.Visible = false;
			// 
			// ServiceCheckLabel
			// 
			this.ServiceCheckLabel.AutoSize = true;
			this.ServiceCheckLabel.Location = new System.Drawing.Point(10, 107);
			this.ServiceCheckLabel.Name = "ServiceCheckLabel";
			this.ServiceCheckLabel.Size = new System.Drawing.Size(134, 13);
			this.ServiceCheckLabel.TabIndex = 2;
			this.ServiceCheckLabel.Text = "Checking for BRIVOLIA Services";
			this.ServiceCheckLabel.Visible = false;
			// 
			// RegistryGoodImage
			// 
			this.RegistryGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
			this.RegistryGoodImage.Location = new System.Drawing.Point(258, 59);
			this.RegistryGoodImage.Name = "RegistryGoodImage";
			this.RegistryGoodImage.Size = new System.Drawing.Size(20, 16);
			this.RegistryGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.RegistryGoodImage.TabIndex = 4;
			this.RegistryGoodImage.TabStop = false;
			this.RegistryGoodImage.Visible = false;
			// 
			// RegistryErrImage
			// 
			this.RegistryErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
			this.RegistryErrImage.Location = new System.Drawing.Point(258, 59);
			this.RegistryErrImage.Name = "RegistryErrImage";
			this.RegistryErrImage.Size = new System.Drawing.Size(16, 16);
			this.RegistryErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.RegistryErrImage.TabIndex = 3;
			this.RegistryErrImage.TabStop = false;
			this.RegistryErrImage.Visible = false;
			// 
			// FolderGoodImage
			// 
			this.FolderGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
			this.FolderGoodImage.Location = new System.Drawing.Point(258, 83);
			this.FolderGoodImage.Name = "FolderGoodImage";
			this.FolderGoodImage.Size = new System.Drawing.Size(20, 16);
			this.FolderGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.FolderGoodImage.TabIndex = 6;
			this.FolderGoodImage.TabStop = false;
			this.FolderGoodImage.Visible = false;
			// 
			// FolderErrImage
			// 
			this.FolderErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
			this.FolderErrImage.Location = new System.Drawing.Point(258, 83);
			this.FolderErrImage.Name = "FolderErrImage";
			this.FolderErrImage.Size = new System.Drawing.Size(16, 16);
			this.FolderErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.FolderErrImage.TabIndex = 5;
			this.FolderErrImage.TabStop = false;
			this.FolderErrImage.Visible = false;
			// 
			// ServiceGoodImage
			// 
			this.ServiceGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
			this.ServiceGoodImage.Location = new System.Drawing.Point(258, 107);
			this.ServiceGoodImage.Name = "ServiceGoodImage";
			this.ServiceGoodImage.Size = new System.Drawing.Size(20, 16);
			this.ServiceGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ServiceGoodImage.TabIndex = 8;
			this.ServiceGoodImage.TabStop = false;
			this.ServiceGoodImage.Visible = false;
			// 
			// ServiceErrImage
			// 
			this.ServiceErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
			this.ServiceErrImage.Location = new System.Drawing.Point(258, 107);
			this.ServiceErrImage.Name = "ServiceErrImage";
			this.ServiceErrImage.Size = new System.Drawing.Size(16, 16);
			this.ServiceErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.ServiceErrImage.TabIndex = 7;
			this.ServiceErrImage.TabStop = false;
			this.ServiceErrImage.Visible = false;
			// 
			// AssemblyCheckLabel
			// 
			this.AssemblyCheckLabel.AutoSize = true;
			this.AssemblyCheckLabel.Location = new System.Drawing.Point(11, 129);
			this.AssemblyCheckLabel.Name = "AssemblyCheckLabel";
			this.AssemblyCheckLabel.Size = new System.Drawing.Size(161, 13);
			this.AssemblyCheckLabel.TabIndex = 9;
			this.AssemblyCheckLabel.Text = "Checking for BRIVOLIA Assembly Files";
			this.AssemblyCheckLabel.Visible = false;
			// 
			// AssemblyGoodImage
			// 
			this.AssemblyGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
			this.AssemblyGoodImage.Location = new System.Drawing.Point(258, 129);
			this.AssemblyGoodImage.Name = "AssemblyGoodImage";
			this.AssemblyGoodImage.Size = new System.Drawing.Size(20, 16);
			this.AssemblyGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.AssemblyGoodImage.TabIndex = 11;
			this.AssemblyGoodImage.TabStop = false;
			this.AssemblyGoodImage.Visible = false;
			// 
			// AssemblyErrorImage
			// 
			this.AssemblyErrorImage.Image = global::InstallUtil.Properties.Resources.Delete;
			this.AssemblyErrorImage.Location = new System.Drawing.Point(258, 129);
			this.AssemblyErrorImage.Name = "AssemblyErrorImage";
			this.AssemblyErrorImage.Size = new System.Drawing.Size(16, 16);
			this.AssemblyErrorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.AssemblyErrorImage.TabIndex = 10;
			this.AssemblyErrorImage.TabStop = false;
			this.AssemblyErrorImage.Visible = false;
			// 
			// ScanButton
			// 
			this.ScanButton.Location = new System.Drawing.Point(12, 249);
			this.ScanButton.Name = "ScanButton";
			this.ScanButton.Size = new System.Drawing.Size(158, 23);
			this.ScanButton.TabIndex = 12;
			this.ScanButton.Text = "&Scan for BRIVOLIA Phone System";
			this.ScanButton.UseVisualStyleBackColor = true;
			this.ScanButton.Click += new System.EventHandler(this.ScanButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(176, 249);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 13;
			this.CloseButton.Text = "&Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ScanGroupBox
			// 
			this.ScanGroupBox.Controls.Add(this.RemoveShortcutLabel);
			this.ScanGroupBox.Controls.Add(this.ShortcutGoodImage);
			this.ScanGroupBox.Controls.Add(this.ShortcutFAQs);
			this.ScanGroupBox.Controls.Add(this.ShortcutErrImage);
			this.ScanGroupBox.Controls.Add(this.ShortcutCheckLabel);
			this.ScanGroupBox.Controls.Add(this.RemoveProgFolderLabel);
			this.ScanGroupBox.Controls.Add(this.RemoveAppDataLabel);
			this.ScanGroupBox.Controls.Add(this.AppDataGoodImage);
			this.ScanGroupBox.Controls.Add(this.AppDataFAQs);
			this.ScanGroupBox.Controls.Add(this.AppDataErrImage);
			this.ScanGroupBox.Controls.Add(this.AppDataCheckLabel);
			this.ScanGroupBox.Controls.Add(this.InstallGoodImage);
			this.ScanGroupBox.Controls.Add(this.InstallCheckLabel);
			this.ScanGroupBox.Controls.Add(this.InstallFaq);
			this.ScanGroupBox.Controls.Add(this.InstallErrImage);
			this.ScanGroupBox.Controls.Add(this.AssemblyGoodImage);
			this.ScanGroupBox.Controls.Add(this.RegistryGoodImage);
			this.ScanGroupBox.Controls.Add(this.ServiceGoodImage);
			this.ScanGroupBox.Controls.Add(this.FolderGoodImage);
			this.ScanGroupBox.Controls.Add(this.AssemblyFaq);
			this.ScanGroupBox.Controls.Add(this.RegistryCheckLabel);
			this.ScanGroupBox.Controls.Add(this.ServiceFAQ);
			this.ScanGroupBox.Controls.Add(this.MainFolderCheckLabel);
			this.ScanGroupBox.Controls.Add(this.FolderFAQ);
			this.ScanGroupBox.Controls.Add(this.ServiceCheckLabel);
			this.ScanGroupBox.Controls.Add(this.RegistryFaq);
			this.ScanGroupBox.Controls.Add(this.RegistryErrImage);
			this.ScanGroupBox.Controls.Add(this.AssemblyErrorImage);
			this.ScanGroupBox.Controls.Add(this.AssemblyCheckLabel);
			this.ScanGroupBox.Controls.Add(this.FolderErrImage);
			this.ScanGroupBox.Controls.Add(this.ServiceErrImage);
			this.ScanGroupBox.Location = new System.Drawing.Point(12, 12);
			this.ScanGroupBox.Name = "ScanGroupBox";
			this.ScanGroupBox.Size = new System.Drawing.Size(468, 210);
			this.ScanGroupBox.TabIndex = 14;
			this.ScanGroupBox.TabStop = false;
			this.ScanGroupBox.Text = "Current Progress:";
			// 
			// RemoveProgFolderLabel
			// 
			this.RemoveProgFolderLabel.AutoSize = true;
			this.RemoveProgFolderLabel.LinkColor = System.Drawing.Color.Blue;
			this.RemoveProgFolderLabel.Location = new System.Drawing.Point(367, 83);
			this.RemoveProgFolderLabel.Name = "RemoveProgFolderLabel";
			this.RemoveProgFolderLabel.Size = new System.Drawing.Size(79, 13);
			this.RemoveProgFolderLabel.TabIndex = 23;
			this.RemoveProgFolderLabel.TabStop = true;
			this.RemoveProgFolderLabel.Text = "Remove Folder";
			this.RemoveProgFolderLabel.Visible = false;
			this.RemoveProgFolderLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveProgFolderLabel_LinkClicked);
			// 
			// RemoveAppDataLabel
			// 
			this.RemoveAppDataLabel.AutoSize = true;
			this.RemoveAppDataLabel.LinkColor = System.Drawing.Color.Blue;
			this.RemoveAppDataLabel.Location = new System.Drawing.Point(367, 154);
			this.RemoveAppDataLabel.Name = "RemoveAppDataLabel";
			this.RemoveAppDataLabel.Size = new System.Drawing.Size(79, 13);
			this.RemoveAppDataLabel.TabIndex = 22;
			this.RemoveAppDataLabel.TabStop = true;
			this.RemoveAppDataLabel.Text = "Remove Folder";
			this.RemoveAppDataLabel.Visible = false;
			this.RemoveAppDataLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveAppDataLabel_LinkClicked);
			// 
			// AppDataGoodImage
			// 
			this.AppDataGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
			this.AppDataGoodImage.Location = new System.Drawing.Point(258, 152);
			this.AppDataGoodImage.Name = "AppDataGoodImage";
			this.AppDataGoodImage.Size = new System.Drawing.Size(20, 16);
			this.AppDataGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.AppDataGoodImage.TabIndex = 20;
			this.AppDataGoodImage.TabStop = false;
			this.AppDataGoodImage.Visible = false;
			// 
			// AppDataFAQs
			// 
			this.AppDataFAQs.AutoSize = true;
			this.AppDataFAQs.Location = new System.Drawing.Point(296, 154);
			this.AppDataFAQs.Name = "AppDataFAQs";
			this.AppDataFAQs.Size = new System.Drawing.Size(62, 13);
			this.AppDataFAQs.TabIndex = 21;
			this.AppDataFAQs.TabStop = true;
			this.AppDataFAQs.Text = "Read FAQs";
			this.AppDataFAQs.Visible = false;
			this.AppDataFAQs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InstallFaq_LinkClicked);
			// 
			// AppDataErrImage
			// 
			this.AppDataErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
			this.AppDataErrImage.Location = new System.Drawing.Point(258, 152);
			this.AppDataErrImage.Name = "AppDataErrImage";
			this.AppDataErrImage.Size = new System.Drawing.Size(16, 16);
			this.AppDataErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.AppDataErrImage.TabIndex = 19;
			this.AppDataErrImage.TabStop = false;
			this.AppDataErrImage.Visible = false;
			// 
			// AppDataCheckLabel
			// 
			this.AppDataCheckLabel.AutoSize = true;
			this.AppDataCheckLabel.Location = new System.Drawing.Point(11, 152);
			this.AppDataCheckLabel.Name = "AppDataCheckLabel";
			this.AppDataCheckLabel.Size = new System.Drawing.Size(148, 13);
			this.AppDataCheckLabel.TabIndex = 18;
			this.AppDataCheckLabel.Text = "Checking for Application Data";
			this.AppDataCheckLabel.Visible = false;
			// 
			// InstallGoodImage
			// 
			this.InstallGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
			this.InstallGoodImage.Location = new System.Drawing.Point(258, 34);
			this.InstallGoodImage.Name = "InstallGoodImage";
			this.InstallGoodImage.Size = new System.Drawing.Size(20, 16);
			this.InstallGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.InstallGoodImage.TabIndex = 16;
			this.InstallGoodImage.TabStop = false;
			this.InstallGoodImage.Visible = false;
			// 
			// InstallCheckLabel
			// 
			this.InstallCheckLabel.AutoSize = true;
			this.InstallCheckLabel.Location = new System.Drawing.Point(10, 34);
			this.InstallCheckLabel.Name = "InstallCheckLabel";
			this.InstallCheckLabel.Size = new System.Drawing.Size(183, 13);
			this.InstallCheckLabel.TabIndex = 14;
			this.InstallCheckLabel.Text = "Checking for BRIVOLIA Product Installation";
			this.InstallCheckLabel.Visible = false;
			// 
			// InstallFaq
			// 
			this.InstallFaq.AutoSize = true;
			this.InstallFaq.Location = new System.Drawing.Point(296, 34);
			this.InstallFaq.Name = "InstallFaq";
			this.InstallFaq.Size = new System.Drawing.Size(62, 13);
			this.InstallFaq.TabIndex = 17;
			this.InstallFaq.TabStop = true;
			this.InstallFaq.Text = "Read FAQs";
			this.InstallFaq.Visible = false;
			this.InstallFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InstallFaq_LinkClicked);
			// 
			// InstallErrImage
			// 
			this.InstallErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
			this.InstallErrImage.Location = new System.Drawing.Point(258, 34);
			this.InstallErrImage.Name = "InstallErrImage";
			this.InstallErrImage.Size = new System.Drawing.Size(16, 16);
			this.InstallErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.InstallErrImage.TabIndex = 15;
			this.InstallErrImage.TabStop = false;
			this.InstallErrImage.Visible = false;
			// 
			// AssemblyFaq
			// 
			this.AssemblyFaq.AutoSize = true;
			this.AssemblyFaq.Location = new System.Drawing.Point(296, 131);
			this.AssemblyFaq.Name = "AssemblyFaq";
			this.AssemblyFaq.Size = new System.Drawing.Size(62, 13);
			this.AssemblyFaq.TabIndex = 13;
			this.AssemblyFaq.TabStop = true;
			this.AssemblyFaq.Text = "Read FAQs";
			this.AssemblyFaq.Visible = false;
			this.AssemblyFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AssemblyFaq_LinkClicked);
			// 
			// ServiceFAQ
			// 
			this.ServiceFAQ.AutoSize = true;
			this.ServiceFAQ.Location = new System.Drawing.Point(296, 107);
			this.ServiceFAQ.Name = "ServiceFAQ";
			this.ServiceFAQ.Size = new System.Drawing.Size(62, 13);
			this.ServiceFAQ.TabIndex = 12;
			this.ServiceFAQ.TabStop = true;
			this.ServiceFAQ.Text = "Read FAQs";
			this.ServiceFAQ.Visible = false;
			this.ServiceFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ServiceFAQ_LinkClicked);
			// 
			// FolderFAQ
			// 
			this.FolderFAQ.AutoSize = true;
			this.FolderFAQ.Location = new System.Drawing.Point(296, 83);
			this.FolderFAQ.Name = "FolderFAQ";
			this.FolderFAQ.Size = new System.Drawing.Size(62, 13);
			this.FolderFAQ.TabIndex = 11;
			this.FolderFAQ.TabStop = true;
			this.FolderFAQ.Text = "Read FAQs";
			this.FolderFAQ.Visible = false;
			this.FolderFAQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FolderFAQ_LinkClicked);
			// 
			// RegistryFaq
			// 
			this.RegistryFaq.AutoSize = true;
			this.RegistryFaq.Location = new System.Drawing.Point(296, 59);
			this.RegistryFaq.Name = "RegistryFaq";
			this.RegistryFaq.Size = new System.Drawing.Size(62, 13);
			this.RegistryFaq.TabIndex = 10;
			this.RegistryFaq.TabStop = true;
			this.RegistryFaq.Text = "Read FAQs";
			this.RegistryFaq.Visible = false;
			this.RegistryFaq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RegistryFaq_LinkClicked);
			// 
			// InstallMessageLabel
			// 
			this.InstallMessageLabel.AutoSize = true;
			this.InstallMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.InstallMessageLabel.Location = new System.Drawing.Point(22, 229);
			this.InstallMessageLabel.Name = "InstallMessageLabel";
			this.InstallMessageLabel.Size = new System.Drawing.Size(63, 13);
			this.InstallMessageLabel.TabIndex = 15;
			this.InstallMessageLabel.Text = "XXXXXXXX";
			this.InstallMessageLabel.Visible = false;
			// 
			// RemoveShortcutLabel
			// 
			this.RemoveShortcutLabel.AutoSize = true;
			this.RemoveShortcutLabel.LinkColor = System.Drawing.Color.Blue;
			this.RemoveShortcutLabel.Location = new System.Drawing.Point(368, 178);
			this.RemoveShortcutLabel.Name = "RemoveShortcutLabel";
			this.RemoveShortcutLabel.Size = new System.Drawing.Size(90, 13);
			this.RemoveShortcutLabel.TabIndex = 28;
			this.RemoveShortcutLabel.TabStop = true;
			this.RemoveShortcutLabel.Text = "Remove Shortcut";
			this.RemoveShortcutLabel.Visible = false;
			this.RemoveShortcutLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveShortcutLabel_LinkClicked);
			// 
			// ShortcutGoodImage
			// 
			this.ShortcutGoodImage.Image = global::InstallUtil.Properties.Resources.propertiesORoptions;
			this.ShortcutGoodImage.Location = new System.Drawing.Point(258, 176);
			this.ShortcutGoodImage.Name = "ShortcutGoodImage";
			this.ShortcutGoodImage.Size = new System.Drawing.Size(20, 16);
			this.ShortcutGoodImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ShortcutGoodImage.TabIndex = 26;
			this.ShortcutGoodImage.TabStop = false;
			this.ShortcutGoodImage.Visible = false;
			// 
			// ShortcutFAQs
			// 
			this.ShortcutFAQs.AutoSize = true;
			this.ShortcutFAQs.Location = new System.Drawing.Point(297, 178);
			this.ShortcutFAQs.Name = "ShortcutFAQs";
			this.ShortcutFAQs.Size = new System.Drawing.Size(62, 13);
			this.ShortcutFAQs.TabIndex = 27;
			this.ShortcutFAQs.TabStop = true;
			this.ShortcutFAQs.Text = "Read FAQs";
			this.ShortcutFAQs.Visible = false;
			this.ShortcutFAQs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InstallFaq_LinkClicked);
			// 
			// ShortcutErrImage
			// 
			this.ShortcutErrImage.Image = global::InstallUtil.Properties.Resources.Delete;
			this.ShortcutErrImage.Location = new System.Drawing.Point(259, 176);
			this.ShortcutErrImage.Name = "ShortcutErrImage";
			this.ShortcutErrImage.Size = new System.Drawing.Size(16, 16);
			this.ShortcutErrImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.ShortcutErrImage.TabIndex = 25;
			this.ShortcutErrImage.TabStop = false;
			this.ShortcutErrImage.Visible = false;
			// 
			// ShortcutCheckLabel
			// 
			this.ShortcutCheckLabel.AutoSize = true;
			this.ShortcutCheckLabel.Location = new System.Drawing.Point(12, 176);
			this.ShortcutCheckLabel.Name = "ShortcutCheckLabel";
			this.ShortcutCheckLabel.Size = new System.Drawing.Size(115, 13);
			this.ShortcutCheckLabel.TabIndex = 24;
			this.ShortcutCheckLabel.Text = "Checking for Shortcuts";
			this.ShortcutCheckLabel.Visible = false;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(492, 283);
			this.Controls.Add(this.InstallMessageLabel);
			this.Controls.Add(this.ScanGroupBox);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ScanButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BRIVOLIA Installation Checker";
			((System.ComponentModel.ISupportInitialize)(this.RegistryGoodImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RegistryErrImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FolderGoodImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FolderErrImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ServiceGoodImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ServiceErrImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AssemblyGoodImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AssemblyErrorImage)).EndInit();
			this.ScanGroupBox.ResumeLayout(false);
			this.ScanGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AppDataGoodImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AppDataErrImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InstallGoodImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InstallErrImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShortcutGoodImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShortcutErrImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Runs the seven checks in order: install, registry, program folder, services, assembly,
		/// app data and shortcuts. A true result means the item exists and is painted as an error.
		/// The Remove handlers also call this method after deleting, to redraw every row. Any
		/// exception ends the scan silently, and the rows not yet reached keep their previous
		/// state. This matters most for RegistryKey, which rethrows, so a registry failure stops
		/// the scan before the folder row.
		/// </summary>
		private void Scan3CXComponent()
		{
			try
			{
				//For install
				bool isExist = ProductInstall();
				if (isExist == true)
				{
					InstallCheckLabel.ForeColor = System.Drawing.Color.Red;
					InstallCheckLabel.Visible = true;
					InstallErrImage.Visible = true;
					InstallGoodImage.Visible = false;
					InstallFaq.Visible = true;
				}
				else
				{
					InstallCheckLabel.ForeColor = System.Drawing.Color.Black;
					InstallCheckLabel.Visible = true;
					InstallGoodImage.Visible = true;
					InstallErrImage.Visible = false;
					InstallFaq.Visible = false;
				}
			
				//For Registry key
				isExist = RegistryKey();
				if (isExist == true)
				{
					RegistryCheckLabel.ForeColor = System.Drawing.Color.Red;
					RegistryCheckLabel.Visible = true;
					RegistryErrImage.Visible = true;
					RegistryGoodImage.Visible = false;
					RegistryFaq.Visible = true;
				}
				else
				{
					RegistryCheckLabel.ForeColor = System.Drawing.Color.Black;
					RegistryCheckLabel.Visible = true;
					RegistryGoodImage.Visible = true;
					RegistryErrImage.Visible = false;
					RegistryFaq.Visible = false;
					RemoveProgFolderLabel.Visible = false;
				}

				//For Program folder
				isExist = ProgramFolder();
				if (isExist == true)
				{
					MainFolderCheckLabel.ForeColor = System.Drawing.Color.Red;
					MainFolderCheckLabel.Visible = true;
					FolderErrImage.Visible = true;
					FolderGoodImage.Visible = false;
					FolderFAQ.Visible = true;

					//Call function for display option for remove folder
					isExist = CurrentServices();
					if (isExist == false)
						RemoveProgFolderLabel.Visible = true;
				}
				else
				{
					MainFolderCheckLabel.Visible = true;
					MainFolderCheckLabel.ForeColor = System.Drawing.Color.Black;
					FolderGoodImage.Visible = true;
					FolderErrImage.Visible = false;
					FolderFAQ.Visible = false;
					RemoveProgFolderLabel.Visible = false;
				}
			
				//For Services
				isExist = CurrentServices();
				if (isExist == true)
				{
					ServiceCheckLabel.ForeColor = System.Drawing.Color.Red;
					ServiceCheckLabel.Visible = true;
					ServiceErrImage.Visible = true;
					ServiceGoodImage.Visible = false;
					ServiceFAQ.Visible = true;
				}
				else
				{
					ServiceCheckLabel.Visible = true;
					ServiceCheckLabel.ForeColor = System.Drawing.Color.Black;
					ServiceGoodImage.Visible = true;
					ServiceErrImage.Visible = false;
					ServiceFAQ.Visible = false;
				}
			
				//For Assembly Files
				isExist = AssemblyFiles();
				if (isExist == true)
				{
					AssemblyCheckLabel.ForeColor = System.Drawing.Color.Red;
					AssemblyCheckLabel.Visible = true;
					AssemblyErrorImage.Visible = true;
					AssemblyGoodImage.Visible = false;
					AssemblyFaq.Visible = true;
				}
				else
				{
					AssemblyCheckLabel.Visible = true;
					AssemblyCheckLabel.ForeColor = System.Drawing.Color.Black;
					AssemblyGoodImage.Visible = true;
					AssemblyErrorImage.Visible = false;
					AssemblyFaq.Visible = false;
				}
			
				//For App Data
				isExist = AppDataFiles();
				if (isExist == true)
				{
					AppDataCheckLabel.ForeColor = System.Drawing.Color.Red;
					AppDataCheckLabel.Visible = true;
					AppDataErrImage.Visible = true;
					AppDataGoodImage.Visible = false;
					AppDataFAQs.Visible = true;

					//Call function for checking service are running or not.
					isExist = CurrentServices();
					if (isExist == false)
						RemoveAppDataLabel.Visible = true;
				}
				else
				{
					AppDataCheckLabel.Visible = true;
					AppDataCheckLabel.ForeColor = System.Drawing.Color.Black;
					AppDataGoodImage.Visible = true;
					AppDataErrImage.Visible = false;
					AppDataFAQs.Visible = false;
					RemoveAppDataLabel.Visible = false;
				}
			
				//For Shortcut folder
				isExist = ShortcutFolder();
				if (isExist == true)
				{
					ShortcutCheckLabel.ForeColor = System.Drawing.Color.Red;
					ShortcutCheckLabel.Visible = true;
					ShortcutErrImage.Visible = true;
					ShortcutGoodImage.Visible = false;
					ShortcutFAQs.Visible = true;

					//Call function for checking service are running or not.
					isExist = CurrentServices();
					if (isExist == false)
						RemoveShortcutLabel.Visible = true;
				}
				else
				{
					ShortcutCheckLabel.Visible = true;
					ShortcutCheckLabel.ForeColor = System.Drawing.Color.Black;
					ShortcutGoodImage.Visible = true;
					ShortcutErrImage.Visible = false;
					ShortcutFAQs.Visible = false;
					RemoveShortcutLabel.Visible = false;
				}
			
				//Install issue or not
				isExist = InstallErrImage.Visible || RegistryErrImage.Visible || FolderErrImage.Visible || ServiceErrImage.Visible || AssemblyErrorImage.Visible;
			
				if (isExist == true)
				{
					InstallMessageLabel.Visible = true;
					InstallMessageLabel.Text = "Please remove the highlighted item before installing BRIVOLIA Phone System";
				}
				else
				{
					InstallMessageLabel.Visible = true;
					InstallMessageLabel.Text = "You can install BRIVOLIA Phone System on this computer.";
				}
			}
			catch(Exception)
			{
			}
		}

		private void ScanButton_Click(object sender, System.EventArgs e)
		{
			Scan3CXComponent();
		}

		/// <summary>
		/// Opens the product key under HKLM read-only. A non-null result means the key exists, and
		/// the handle is closed before returning true. Unlike the other checks this one rethrows,
		/// which ends the whole scan in Scan3CXComponent's catch.
		/// </summary>
		private bool RegistryKey()
		{
			try 
			{
				RegistryKey l_RegistryKeyProduct = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BRIVOLIA\PhoneSystem");

				if(l_RegistryKeyProduct != null)
				{
					l_RegistryKeyProduct.Close();
					return (true);
				}

				return (false);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Joins the ProgramFiles environment variable with the product folder name. If the
		/// variable is unset, concatenation with null leaves only the suffix, a path rooted at the
		/// current drive. Any exception is reported as found, so the row turns red.
		/// </summary>
		private bool ProgramFolder()
		{
			try
			{
				string programFileFolder = System.Environment.GetEnvironmentVariable("programfiles");
				string programFolderPath = programFileFolder + @"\BRIVOLIA PhoneSystem";

				if (Directory.Exists(programFolderPath))
				{
					return (true);
				}

				return false;
			}
			catch (Exception)
			{
				return (true);
			}
		}
		
		/// <summary>
		/// The ServiceController constructor does not check that the service exists. Reading Status
		/// on a missing service throws InvalidOperationException, which the catch turns into false.
		/// Only Running or Stopped count as present; pending or paused states return false, which
		/// also enables the Remove links.
		/// </summary>
		private bool CurrentServices()
		{
			try
			{
				string serviceName = @"BRIVOLIA PhoneSystem";
				using (ServiceController thisService = new ServiceController(serviceName))
				{
					if ((thisService.Status.Equals(ServiceControllerStatus.Running))
					    || (thisService.Status.Equals(ServiceControllerStatus.Stopped)))
					{
						return true;
					}
					return false;
				}
			}
			catch (Exception)
			{
				return (false);
			}
		}

		/// <summary>
		/// The existence of the Wow6432Node key is taken as the sign of a 64-bit system and selects
		/// the GAC_64 folder; otherwise GAC_32 is checked. The Wow6432Node handle is closed right
		/// away because only its presence matters. Exceptions count as found.
		/// </summary>
		private bool AssemblyFiles()
		{
			try
			{
				RegistryKey l_RegistryKey64 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node");

				if (l_RegistryKey64 != null)
				{
					l_RegistryKey64.Close();
					string windowsfolderPath = System.Environment.GetEnvironmentVariable("windir");
					string assemblyFolderPath = windowsfolderPath + @"\assembly\GAC_64\3cxpscomcpp2";

					if (Directory.Exists(assemblyFolderPath))
					{
						return (true);
					}

					return false;
				}
				else
				{
					string windowsfolderPath = System.Environment.GetEnvironmentVariable("windir");
					string assemblyFolderPath = windowsfolderPath + @"\assembly\GAC_32\3cxpscomcpp2";   

					if (Directory.Exists(assemblyFolderPath))
					{
						return (true);
					}

					return false;
				}
				
			}
			catch (Exception)
			{
				return (true);
			}
		}

		/// <summary>
		/// The folder sits under CommonApplicationData, the machine-wide data folder.
		/// RemoveAppDataLabel_LinkClicked builds the same path, so the two must stay in step.
		/// Exceptions count as found.
		/// </summary>
		private bool AppDataFiles()
		{
			try
			{
				string appDataFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BRIVOLIA");

				if (Directory.Exists(appDataFolderPath))
				{
					return (true);
				}

				return false;
			}
			catch (Exception)
			{
				return (true);
			}
		}

		/// <summary>
		/// Returns true only when both the product folder and its Bin subfolder exist. For example,
		/// a folder left without Bin gives false, so the install row is black while the program
		/// folder row is red.
		/// </summary>
		private bool ProductInstall()
		{
			try
			{
				string programFileFolder = System.Environment.GetEnvironmentVariable("programfiles");
				string programFolderPath = programFileFolder + @"\BRIVOLIA PhoneSystem";
				
				if (Directory.Exists(programFolderPath))
				{
					programFolderPath = programFileFolder + @"\BRIVOLIA PhoneSystem\Bin";

					if (Directory.Exists(programFolderPath))
					{
						return (true);
					}

					return (false);
				}
				return (false);
			}
			catch (Exception)
			{
				return (true);
			}
		}

		/// <summary>
		/// Exits the message loop for the whole application, not just this form. Any exception is
		/// ignored.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				Application.Exit();
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Also handles the AppData and Shortcut FAQ links, which are wired to this method in
		/// InitializeComponent. Process.Start hands the address to the shell's default handler, and
		/// failures are ignored.
		/// </summary>
		private void InstallFaq_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://www.vendor.example/support/installation-checker.html");
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Opens the same page as the other FAQ handlers. Each row has its own handler, but they
		/// all open the same address.
		/// </summary>
		private void RegistryFaq_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://www.vendor.example/support/installation-checker.html");
			}
			catch(Exception)
			{
			}
		}

		private void FolderFAQ_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://www.vendor.example/support/installation-checker.html");
			}
			catch(Exception)
			{
			}
		}

		private void ServiceFAQ_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://www.vendor.example/support/installation-checker.html");
			}
			catch(Exception)
			{
			}
		}

		private void AssemblyFaq_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://www.vendor.example/support/installation-checker.html");
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Rebuilds the same path as AppDataFiles. The rescan after deleting turns the row black
		/// and hides this link. If the folder is already gone, nothing happens and no rescan runs.
		/// </summary>
		private void RemoveAppDataLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				//For App Data
				string appDataFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BRIVOLIA");

				if (Directory.Exists(appDataFolderPath))
				{
					// The recursive delete removes everything beneath the folder. If it throws
					// partway, the catch rescans, so the rows show what is left.
					Directory.Delete(appDataFolderPath, true);
					Scan3CXComponent();
				}
				else
				{
					
				}
			}
			catch(Exception)
			{
				Scan3CXComponent();
			}
		}

		/// <summary>
		/// Deleting the program folder also removes its Bin subfolder, so the rescan clears both
		/// the install row and the folder row. The path must match ProgramFolder and
		/// ProductInstall.
		/// </summary>
		private void RemoveProgFolderLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				//For Program Folder
				string programFileFolder = System.Environment.GetEnvironmentVariable("programfiles");
				string programFolderPath = programFileFolder + @"\BRIVOLIA PhoneSystem";

				if (Directory.Exists(programFolderPath))
				{
					Directory.Delete(programFolderPath, true);
					Scan3CXComponent();
				}
				else
				{
				}
			}
			catch(Exception)
			{
				Scan3CXComponent();
			}
		}

		/// <summary>
		/// The path is rebuilt under ALLUSERSPROFILE\Start Menu\Programs, the same path
		/// ShortcutFolder checks. It is built before the try block, so an exception raised while
		/// building it is not caught here. The rescan runs on success and on failure of the delete,
		/// but not when the folder is already missing.
		/// </summary>
		private void RemoveShortCutFolder()
		{
			string allUsersProfile = System.Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
			string startMenuFolder = Path.Combine(allUsersProfile, "Start Menu");
			string programsFolder = Path.Combine(startMenuFolder, "Programs");
			string shortcutFolderPath = Path.Combine(programsFolder, "BRIVOLIA Phone System");
			
			try
			{
				if (Directory.Exists(shortcutFolderPath))
				{
					Directory.Delete(shortcutFolderPath, true);
					Scan3CXComponent();
				}
				else
				{
					
				}
			}
			catch(Exception)
			{
				Scan3CXComponent();
			}
		}

		/// <summary>
		/// Checks the all-users Start Menu Programs folder for the product's shortcut folder.
		/// Exceptions count as found, so the row turns red.
		/// </summary>
		private bool ShortcutFolder()
		{
			try
			{
				string allUsersProfile = System.Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
				string startMenuFolder = Path.Combine(allUsersProfile, "Start Menu");
				string programsFolder = Path.Combine(startMenuFolder, "Programs");
				string shortcutFolderPath = Path.Combine(programsFolder, "BRIVOLIA Phone System");

				if (Directory.Exists(shortcutFolderPath))
				{
					return (true);
				}

				return false;
			}
			catch (Exception)
			{
				return (true);
			}
		}
		
		/// <summary>
		/// Delegates to RemoveShortCutFolder, which does its own rescan.
		/// </summary>
		private void RemoveShortcutLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			RemoveShortCutFolder();
		}

		/// <summary>
		/// The presence of Wow6432Node chooses the branch. In the first branch, once the product
		/// key is found under Wow6432Node, the whole vendor key beneath it is deleted, including
		/// sibling products. In the second branch SOFTWARE is opened writable and only the product
		/// subtree is deleted, leaving the vendor key in place. A rescan follows only an actual
		/// deletion, and every exception is ignored.
		/// </summary>
		private void RemoveRegKeys()
		{
			try
			{
				RegistryKey regKey64 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node");

				if (regKey64 != null)
				{
					RegistryKey l_RegistryKeyProduct64 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVOLIA\PhoneSystem");

					if(l_RegistryKeyProduct64 != null)
					{
						Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\BRIVOLIA");
						Scan3CXComponent();
					}
					else
					{
					}
				}
				else
				{
					RegistryKey l_RegistryKeyProduct32 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BRIVOLIA\PhoneSystem");
					RegistryKey l_RegistryKeySoftware = Registry.LocalMachine.OpenSubKey(@"SOFTWARE", true);

					if(l_RegistryKeyProduct32 != null)
					{
						l_RegistryKeySoftware.DeleteSubKeyTree(@"BRIVOLIA\PhoneSystem");
						Scan3CXComponent();
					}
					else
					{
					}
				}
				
			}
			catch(Exception)
			{
			}
		}
		
		/// <summary>
		/// Delegates to RemoveRegKeys, which rescans after a successful deletion.
		/// </summary>
		private void RemoveRegistryKeysLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			RemoveRegKeys();
		}
	}
}
