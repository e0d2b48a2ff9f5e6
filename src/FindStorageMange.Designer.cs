using System;
using Microsoft.Win32;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;
using CalmeVik.CSharp;

namespace CalmeVik.GBMMS.Windows.Find
{
    partial class FindStorageMange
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindStorageMange));
            this.chkWork = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chkBarCode = new System.Windows.Forms.CheckBox();
            this.chkName = new System.Windows.Forms.CheckBox();
            this.chkSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkProductionFactory = new System.Windows.Forms.CheckBox();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.tbpChsMdc = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgvChsMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.chkChsScraps = new System.Windows.Forms.CheckBox();
            this.txtChsWork = new System.Windows.Forms.ComboBox();
            this.chkChsWork = new System.Windows.Forms.CheckBox();
            this.cboProductionArea = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboChsSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.txtChsName = new System.Windows.Forms.TextBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.chkID = new System.Windows.Forms.CheckBox();
            this.chkChsName = new System.Windows.Forms.CheckBox();
            this.chkChsSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkProductionArea = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbcFind = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvMdc = new CalmeVik.CSharp.Ctrl.DataGridExtend(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.cboProductionFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.cboSupplyFactory = new CalmeVik.GBMMS.Ctrl.ComboxChsCode();
            this.chkScraps = new System.Windows.Forms.CheckBox();
            this.txtWork = new System.Windows.Forms.ComboBox();
            this.txtBatchNumber = new System.Windows.Forms.TextBox();
            this.chkBatchNumber = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.chkInStorageDate = new System.Windows.Forms.CheckBox();
            this.lblsp = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbpChsMdc.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbcFind.SuspendLayout();
            this.tbpMdc.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // chkWork
            // 
            this.chkWork.AutoSize = true;
            this.chkWork.Location = new System.Drawing.Point(424, 93);
            this.chkWork.Name = "chkWork";
            this.chkWork.Size = new System.Drawing.Size(72, 16);
            this.chkWork.TabIndex = 49;
            this.chkWork.Text = "入库人员";
            this.chkWork.UseVisualStyleBackColor = true;
            this.chkWork.Visible = false;
            this.chkWork.CheckedChanged += new System.EventHandler(this.chkWork_CheckedChanged);
            // 
            // txtName
            // 
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(372, 42);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(121, 21);
            this.txtName.TabIndex = 12;
            // 
            // chkBarCode
            // 
            this.chkBarCode.AutoSize = true;
            this.chkBarCode.Location = new System.Drawing.Point(27, 47);
            this.chkBarCode.Name = "chkBarCode";
            this.chkBarCode.Size = new System.Drawing.Size(60, 16);
            this.chkBarCode.TabIndex = 9;
            this.chkBarCode.Text = "条形码";
            this.chkBarCode.UseVisualStyleBackColor = true;
            this.chkBarCode.CheckedChanged += new System.EventHandler(this.chkBarCode_CheckedChanged);
            // 
            // chkName
            // 
            this.chkName.AutoSize = true;
            this.chkName.Location = new System.Drawing.Point(294, 47);
            this.chkName.Name = "chkName";
            this.chkName.Size = new System.Drawing.Size(48, 16);
            this.chkName.TabIndex = 10;
            this.chkName.Text = "名称";
            this.chkName.UseVisualStyleBackColor = true;
            this.chkName.CheckedChanged += new System.EventHandler(this.chkName_CheckedChanged);
            // 
            // chkSupplyFactory
            // 
            this.chkSupplyFactory.AutoSize = true;
            this.chkSupplyFactory.Location = new System.Drawing.Point(294, 9);
            this.chkSupplyFactory.Name = "chkSupplyFactory";
            this.chkSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkSupplyFactory.TabIndex = 8;
            this.chkSupplyFactory.Text = "供应厂商";
            this.chkSupplyFactory.UseVisualStyleBackColor = true;
            this.chkSupplyFactory.CheckedChanged += new System.EventHandler(this.chkSupplyFactory_CheckedChanged);
            // 
            // chkProductionFactory
            // 
            this.chkProductionFactory.AutoSize = true;
            this.chkProductionFactory.Location = new System.Drawing.Point(27, 9);
            this.chkProductionFactory.Name = "chkProductionFactory";
            this.chkProductionFactory.Size = new System.Drawing.Size(72, 16);
            this.chkProductionFactory.TabIndex = 7;
            this.chkProductionFactory.Text = "生产厂商";
            this.chkProductionFactory.UseVisualStyleBackColor = true;
            this.chkProductionFactory.CheckedChanged += new System.EventHandler(this.chkProductionFactory_CheckedChanged);
            // 
            // txtBarCode
            // 
            this.txtBarCode.Enabled = false;
            this.txtBarCode.Location = new System.Drawing.Point(102, 42);
            this.txtBarCode.MaxLength = 20;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(121, 21);
            this.txtBarCode.TabIndex = 11;
            // 
            // tbpChsMdc
            // 
            this.tbpChsMdc.Controls.Add(this.panel6);
            this.tbpChsMdc.Controls.Add(this.panel5);
            this.tbpChsMdc.Location = new System.Drawing.Point(4, 21);
            this.tbpChsMdc.Name = "tbpChsMdc";
            this.tbpChsMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpChsMdc.Size = new System.Drawing.Size(731, 392);
            this.tbpChsMdc.TabIndex = 1;
            this.tbpChsMdc.Text = "中药";
            this.tbpChsMdc.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.dgvChsMdc);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 127);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(725, 262);
            this.panel6.TabIndex = 2;
            // 
            // dgvChsMdc
            // 
            this.dgvChsMdc.AllowUserToAddRows = false;
            this.dgvChsMdc.AllowUserToDeleteRows = false;
            this.dgvChsMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvChsMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChsMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvChsMdc.Location = new System.Drawing.Point(0, 0);
            this.dgvChsMdc.MultiSelect = false;
            this.dgvChsMdc.Name = "dgvChsMdc";
            this.dgvChsMdc.ReadOnly = true;
            this.dgvChsMdc.RowTemplate.Height = 23;
            this.dgvChsMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvChsMdc.Size = new System.Drawing.Size(725, 262);
            this.dgvChsMdc.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.chkChsScraps);
            this.panel5.Controls.Add(this.txtChsWork);
            this.panel5.Controls.Add(this.chkChsWork);
            this.panel5.Controls.Add(this.cboProductionArea);
            this.panel5.Controls.Add(this.cboChsSupplyFactory);
            this.panel5.Controls.Add(this.txtChsName);
            this.panel5.Controls.Add(this.txtID);
            this.panel5.Controls.Add(this.chkID);
            this.panel5.Controls.Add(this.chkChsName);
            this.panel5.Controls.Add(this.chkChsSupplyFactory);
            this.panel5.Controls.Add(this.chkProductionArea);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(725, 124);
            this.panel5.TabIndex = 1;
            // 
            // chkChsScraps
            // 
            this.chkChsScraps.AutoSize = true;
            this.chkChsScraps.Checked = true;
            this.chkChsScraps.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkChsScraps.Location = new System.Drawing.Point(26, 87);
            this.chkChsScraps.Name = "chkChsScraps";
            this.chkChsScraps.Size = new System.Drawing.Size(48, 16);
            this.chkChsScraps.TabIndex = 52;
            this.chkChsScraps.Text = "拆零";
            this.chkChsScraps.ThreeState = true;
            this.chkChsScraps.UseVisualStyleBackColor = true;
            // 
            // txtChsWork
            // 
            this.txtChsWork.Enabled = false;
            this.txtChsWork.FormattingEnabled = true;
            this.txtChsWork.Location = new System.Drawing.Point(440, 87);
            this.txtChsWork.Name = "txtChsWork";
            this.txtChsWork.Size = new System.Drawing.Size(121, 20);
            this.txtChsWork.TabIndex = 51;
            this.txtChsWork.Visible = false;
            // 
            // chkChsWork
            // 
            this.chkChsWork.AutoSize = true;
            this.chkChsWork.Location = new System.Drawing.Point(364, 89);
            this.chkChsWork.Name = "chkChsWork";
            this.chkChsWork.Size = new System.Drawing.Size(72, 16);
            this.chkChsWork.TabIndex = 49;
            this.chkChsWork.Text = "入库人员";
            this.chkChsWork.UseVisualStyleBackColor = true;
            this.chkChsWork.Visible = false;
            this.chkChsWork.CheckedChanged += new System.EventHandler(this.chkChsWork_CheckedChanged);
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.Enabled = false;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FoucDownContrl = this.cboChsSupplyFactory;
            this.cboProductionArea.FoucEnterContrl = null;
            this.cboProductionArea.FoucLeftContrl = null;
            this.cboProductionArea.FoucRightContrl = null;
            this.cboProductionArea.FoucUpContrl = null;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(102, 4);
            this.cboProductionArea.MdcType = ((char)(90));
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(121, 22);
            this.cboProductionArea.TabIndex = 48;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // cboChsSupplyFactory
            // 
            this.cboChsSupplyFactory.DisplayMember = "Name";
            this.cboChsSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboChsSupplyFactory.Enabled = false;
            this.cboChsSupplyFactory.FormattingEnabled = true;
            this.cboChsSupplyFactory.FoucDownContrl = null;
            this.cboChsSupplyFactory.FoucEnterContrl = null;
            this.cboChsSupplyFactory.FoucLeftContrl = null;
            this.cboChsSupplyFactory.FoucRightContrl = null;
            this.cboChsSupplyFactory.FoucUpContrl = this.cboProductionArea;
            this.cboChsSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboChsSupplyFactory.Location = new System.Drawing.Point(372, 4);
            this.cboChsSupplyFactory.MdcType = ((char)(90));
            this.cboChsSupplyFactory.Name = "cboChsSupplyFactory";
            this.cboChsSupplyFactory.NodeType = "GY";
            this.cboChsSupplyFactory.Size = new System.Drawing.Size(121, 18);
            this.cboChsSupplyFactory.TabIndex = 47;
            this.cboChsSupplyFactory.ValueMember = "Code";
            this.cboChsSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboChsSupplyFactory_SelectedIndexChanged);
            // 
            // txtChsName
            // 
            this.txtChsName.Enabled = false;
            this.txtChsName.Location = new System.Drawing.Point(372, 47);
            this.txtChsName.Name = "txtChsName";
            this.txtChsName.Size = new System.Drawing.Size(121, 21);
            this.txtChsName.TabIndex = 16;
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(102, 42);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(121, 21);
            this.txtID.TabIndex = 15;
            // 
            // chkID
            // 
            this.chkID.AutoSize = true;
            this.chkID.Location = new System.Drawing.Point(27, 47);
            this.chkID.Name = "chkID";
            this.chkID.Size = new System.Drawing.Size(60, 16);
            this.chkID.TabIndex = 13;
            this.chkID.Text = "中药ID";
            this.chkID.UseVisualStyleBackColor = true;
            this.chkID.CheckedChanged += new System.EventHandler(this.chkID_CheckedChanged);
            // 
            // chkChsName
            // 
            this.chkChsName.AutoSize = true;
            this.chkChsName.Location = new System.Drawing.Point(294, 52);
            this.chkChsName.Name = "chkChsName";
            this.chkChsName.Size = new System.Drawing.Size(48, 16);
            this.chkChsName.TabIndex = 14;
            this.chkChsName.Text = "名称";
            this.chkChsName.UseVisualStyleBackColor = true;
            this.chkChsName.CheckedChanged += new System.EventHandler(this.chkChsName_CheckedChanged);
            // 
            // chkChsSupplyFactory
            // 
            this.chkChsSupplyFactory.AutoSize = true;
            this.chkChsSupplyFactory.Location = new System.Drawing.Point(294, 6);
            this.chkChsSupplyFactory.Name = "chkChsSupplyFactory";
            this.chkChsSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkChsSupplyFactory.TabIndex = 12;
            this.chkChsSupplyFactory.Text = "供应厂商";
            this.chkChsSupplyFactory.UseVisualStyleBackColor = true;
            this.chkChsSupplyFactory.CheckedChanged += new System.EventHandler(this.chkChsSupplyFactory_CheckedChanged);
            // 
            // chkProductionArea
            // 
            this.chkProductionArea.AutoSize = true;
            this.chkProductionArea.Location = new System.Drawing.Point(26, 6);
            this.chkProductionArea.Name = "chkProductionArea";
            this.chkProductionArea.Size = new System.Drawing.Size(48, 16);
            this.chkProductionArea.TabIndex = 11;
            this.chkProductionArea.Text = "产地";
            this.chkProductionArea.UseVisualStyleBackColor = true;
            this.chkProductionArea.CheckedChanged += new System.EventHandler(this.chkProductionArea_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.tbcFind);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(743, 421);
            this.panel1.TabIndex = 17;
            // 
            // tbcFind
            // 
            this.tbcFind.Controls.Add(this.tbpMdc);
            this.tbcFind.Controls.Add(this.tbpChsMdc);
            this.tbcFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcFind.Location = new System.Drawing.Point(0, 0);
            this.tbcFind.Name = "tbcFind";
            this.tbcFind.SelectedIndex = 0;
            this.tbcFind.Size = new System.Drawing.Size(739, 417);
            this.tbcFind.TabIndex = 10;
            this.tbcFind.SelectedIndexChanged += new System.EventHandler(this.tbcFind_SelectedIndexChanged);
            // 
            // tbpMdc
            // 
            this.tbpMdc.Controls.Add(this.panel4);
            this.tbpMdc.Controls.Add(this.panel3);
            this.tbpMdc.Location = new System.Drawing.Point(4, 21);
            this.tbpMdc.Name = "tbpMdc";
            this.tbpMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdc.Size = new System.Drawing.Size(731, 392);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvMdc);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 150);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(725, 239);
            this.panel4.TabIndex = 12;
            // 
            // dgvMdc
            // 
            this.dgvMdc.AllowUserToAddRows = false;
            this.dgvMdc.AllowUserToDeleteRows = false;
            this.dgvMdc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMdc.Location = new System.Drawing.Point(0, 0);
            this.dgvMdc.MultiSelect = false;
            this.dgvMdc.Name = "dgvMdc";
            this.dgvMdc.ReadOnly = true;
            this.dgvMdc.RowTemplate.Height = 23;
            this.dgvMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMdc.Size = new System.Drawing.Size(725, 239);
            this.dgvMdc.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.cboProductionFactory);
            this.panel3.Controls.Add(this.chkScraps);
            this.panel3.Controls.Add(this.txtWork);
            this.panel3.Controls.Add(this.txtBatchNumber);
            this.panel3.Controls.Add(this.chkBatchNumber);
            this.panel3.Controls.Add(this.chkWork);
            this.panel3.Controls.Add(this.cboSupplyFactory);
            this.panel3.Controls.Add(this.txtName);
            this.panel3.Controls.Add(this.txtBarCode);
            this.panel3.Controls.Add(this.chkBarCode);
            this.panel3.Controls.Add(this.chkName);
            this.panel3.Controls.Add(this.chkSupplyFactory);
            this.panel3.Controls.Add(this.chkProductionFactory);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(725, 147);
            this.panel3.TabIndex = 11;
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.Enabled = false;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = this.cboSupplyFactory;
            this.cboProductionFactory.FoucEnterContrl = null;
            this.cboProductionFactory.FoucLeftContrl = null;
            this.cboProductionFactory.FoucRightContrl = null;
            this.cboProductionFactory.FoucUpContrl = null;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(100, 7);
            this.cboProductionFactory.MdcType = ((char)(88));
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(121, 22);
            this.cboProductionFactory.TabIndex = 55;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.Enabled = false;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = null;
            this.cboSupplyFactory.FoucEnterContrl = null;
            this.cboSupplyFactory.FoucLeftContrl = null;
            this.cboSupplyFactory.FoucRightContrl = null;
            this.cboSupplyFactory.FoucUpContrl = this.cboProductionFactory;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(372, 9);
            this.cboSupplyFactory.MdcType = ((char)(88));
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(121, 18);
            this.cboSupplyFactory.TabIndex = 47;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // chkScraps
            // 
            this.chkScraps.AutoSize = true;
            this.chkScraps.Checked = true;
            this.chkScraps.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkScraps.Location = new System.Drawing.Point(294, 85);
            this.chkScraps.Name = "chkScraps";
            this.chkScraps.Size = new System.Drawing.Size(48, 16);
            this.chkScraps.TabIndex = 54;
            this.chkScraps.Text = "拆零";
            this.chkScraps.ThreeState = true;
            this.chkScraps.UseVisualStyleBackColor = true;
            // 
            // txtWork
            // 
            this.txtWork.Enabled = false;
            this.txtWork.FormattingEnabled = true;
            this.txtWork.Location = new System.Drawing.Point(502, 89);
            this.txtWork.Name = "txtWork";
            this.txtWork.Size = new System.Drawing.Size(121, 20);
            this.txtWork.TabIndex = 53;
            this.txtWork.Visible = false;
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.Enabled = false;
            this.txtBatchNumber.Location = new System.Drawing.Point(102, 83);
            this.txtBatchNumber.MaxLength = 16;
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(121, 21);
            this.txtBatchNumber.TabIndex = 51;
            // 
            // chkBatchNumber
            // 
            this.chkBatchNumber.AutoSize = true;
            this.chkBatchNumber.Location = new System.Drawing.Point(27, 85);
            this.chkBatchNumber.Name = "chkBatchNumber";
            this.chkBatchNumber.Size = new System.Drawing.Size(72, 16);
            this.chkBatchNumber.TabIndex = 50;
            this.chkBatchNumber.Text = "产品批号";
            this.chkBatchNumber.UseVisualStyleBackColor = true;
            this.chkBatchNumber.CheckedChanged += new System.EventHandler(this.chkBatchNumber_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnExcel);
            this.panel2.Controls.Add(this.btnFind);
            this.panel2.Controls.Add(this.chkInStorageDate);
            this.panel2.Controls.Add(this.lblsp);
            this.panel2.Controls.Add(this.dtpStart);
            this.panel2.Controls.Add(this.dtpEnd);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(743, 48);
            this.panel2.TabIndex = 18;
            // 
            // btnExcel
            // 
            this.btnExcel.Enabled = false;
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExcel.Image = global::CalmeVik.GBMMS.Windows.Find.Properties.Resources.excel;
            this.btnExcel.Location = new System.Drawing.Point(570, 4);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(83, 36);
            this.btnExcel.TabIndex = 13;
            this.btnExcel.Text = "导出";
            this.btnExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnFind
            // 
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFind.Image = global::CalmeVik.GBMMS.Windows.Find.Properties.Resources.Find;
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFind.Location = new System.Drawing.Point(469, 4);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(83, 36);
            this.btnFind.TabIndex = 8;
            this.btnFind.Text = "查找";
            this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // chkInStorageDate
            // 
            this.chkInStorageDate.AutoSize = true;
            this.chkInStorageDate.Location = new System.Drawing.Point(32, 17);
            this.chkInStorageDate.Name = "chkInStorageDate";
            this.chkInStorageDate.Size = new System.Drawing.Size(72, 16);
            this.chkInStorageDate.TabIndex = 12;
            this.chkInStorageDate.Text = "入库日期";
            this.chkInStorageDate.UseVisualStyleBackColor = true;
            this.chkInStorageDate.CheckedChanged += new System.EventHandler(this.chkInPlanDate_CheckedChanged);
            // 
            // lblsp
            // 
            this.lblsp.AutoSize = true;
            this.lblsp.Location = new System.Drawing.Point(248, 21);
            this.lblsp.Name = "lblsp";
            this.lblsp.Size = new System.Drawing.Size(17, 12);
            this.lblsp.TabIndex = 9;
            this.lblsp.Text = "至";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy年MM月dd日";
            this.dtpStart.Enabled = false;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(120, 12);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 10;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy年MM月dd日";
            this.dtpEnd.Enabled = false;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(281, 10);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(108, 21);
            this.dtpEnd.TabIndex = 11;
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.lblMessage);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 469);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(743, 34);
            this.panel7.TabIndex = 16;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.ForeColor = System.Drawing.Color.Navy;
            this.lblMessage.Location = new System.Drawing.Point(118, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(31, 12);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "记录";
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // FindStorageMange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 503);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel7);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FindStorageMange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "当前库存查询";
            this.tbpChsMdc.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChsMdc)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tbcFind.ResumeLayout(false);
            this.tbpMdc.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkWork;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboSupplyFactory;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chkBarCode;
        private System.Windows.Forms.CheckBox chkName;
        private System.Windows.Forms.CheckBox chkSupplyFactory;
        private System.Windows.Forms.CheckBox chkProductionFactory;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.TabPage tbpChsMdc;
        private System.Windows.Forms.Panel panel6;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvChsMdc;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox txtChsWork;
        private System.Windows.Forms.CheckBox chkChsWork;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionArea;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboChsSupplyFactory;
        private System.Windows.Forms.TextBox txtChsName;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.CheckBox chkID;
        private System.Windows.Forms.CheckBox chkChsName;
        private System.Windows.Forms.CheckBox chkChsSupplyFactory;
        private System.Windows.Forms.CheckBox chkProductionArea;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkBatchNumber;
        private System.Windows.Forms.ComboBox txtWork;
        private System.Windows.Forms.Panel panel4;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvMdc;
        private System.Windows.Forms.TextBox txtBatchNumber;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TabControl tbcFind;
        private System.Windows.Forms.TabPage tbpMdc;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.CheckBox chkInStorageDate;
        private System.Windows.Forms.Label lblsp;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox chkChsScraps;
        private System.Windows.Forms.CheckBox chkScraps;
        private CalmeVik.GBMMS.Ctrl.ComboxChsCode cboProductionFactory;
    }
}
