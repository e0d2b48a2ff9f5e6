/*
 * Searches retail sale records and shows them in one of two read-only grids, one for medicines and
 * one for Chinese medicines, with export to Excel. The constructor builds both grids and fixes
 * their column order. It then removes the tab pages that configuration and the isMdc flag rule
 * out, fills the seller and payment-way lists, and applies the price permission. Each filter is a
 * check box that enables its input. On search, GetSQLWhere or GetChsSQLWhere turns the ticked
 * boxes into a string of conditions, which goes to RetailBLL.FindSell or
 * RetailChsBLL.FindRetailChs, and the returned table is bound to the grid of the selected tab.
 * Excel progress from either grid is passed on to outside listeners through the Completed event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Windows.Find.Properties;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Facade;

namespace CalmeVik.GBMMS.Windows.Find
{
    /// <summary>
    /// 药品出售信息查询窗体
    /// </summary>
    public partial class FindSellFrm : Form
    {
        #region 事件相关

        /// <summary>
        /// Signature of the progress callback; the int is the value each grid's ExcelCompelete
        /// event hands to Completing, forwarded unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// Backing delegate for Completed. It stays null until a listener subscribes, which is why
        /// Completing checks it before invoking.
        /// </summary>
        private event CompleteHandler completeHandler;

        /// <summary>
        /// Public face of the progress notification. Subscribers are added to and removed from the
        /// private completeHandler, so outside code can listen but cannot raise the event itself.
        /// </summary>
        public event CompleteHandler Completed
        {
            add { completeHandler += value; }
            remove { completeHandler -= value; }
        }

        #endregion

        #region 私有属性

        /// <summary>
        /// Shared for the form's lifetime; Init uses it to load the two payment-way lists.
        /// </summary>
        SellMedicineFCD sellMedicineFCD = new SellMedicineFCD();
        /// <summary>
        /// Used only by SetWork to read the user table whose Name column fills both seller combos.
        /// </summary>
        UserBLL userBLL = new UserBLL();

        #endregion

        /// <summary>
        /// 药品出售信息查询窗体（构造函数）
        /// </summary>
        public FindSellFrm(bool isMdc, MdcRoomPermission mdcRoomPermission)
        {
            // Must run before Init, because Init and the column setup work on the controls created
            // here.
            InitializeComponent();
            // Builds the grids and columns first, so the OutPrice columns looked up by name on the
            // next lines exist.
            Init(isMdc);

            // The permission is applied after Init and is not touched again by SellMdcColumnOrder
            // or SellMdcChsColumnOrder. Re-running those after each search therefore keeps the
            // sale-price column hidden or shown as set here. mdcRoomPermission must not be null,
            // or this member access throws.
            this.dgvMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;                        
            this.dgvChsMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;

        }
        /// <summary>
        /// Fills both seller combos (medicine tab and Chinese-medicine tab) with one entry per row
        /// of the user table, taken from its Name column. The chosen text is later compared as
        /// Consumption.Worker in the WHERE builders.
        /// </summary>
        private void SetWork()
        {
            // Only the medicine combo is cleared here; the loop below then adds each name to both
            // combos.
            txtWork.Items.Clear();
            DataTable dtFromUser = userBLL.GetUserInfo();
            foreach (DataRow dr in dtFromUser.Rows)
            {
                this.txtWork.Items.Add(dr["Name"].ToString());
                this.txtChsWork.Items.Add(dr["Name"].ToString());
            }
        }
        /// <summary>
        /// Order matters: both grids get their columns before tab pages are removed, so both grids
        /// are fully set up even when their tab is dropped. The seller and payment lists are loaded
        /// afterwards, then the pickers and the Excel progress hooks.
        /// </summary>
        private void Init(bool isMdc)
        {
            InitSellMdc();
            InitSellMdcChs();

            // A tab is removed when its medicine kind is switched off in the system settings.
            if (!SysDispositionFCD.Medicine)
            {
                this.tbcFind.TabPages.Remove(tbpMdc);
            }

            if (!SysDispositionFCD.MedicineChinese)
            {
                this.tbcFind.TabPages.Remove(tbpChsMdc);
            }

            // Independently of the settings, the caller picks one kind. With isMdc true the
            // Chinese-medicine tab goes; otherwise the medicine tab goes. So at most one tab page
            // remains after this block.
            if (isMdc)
            {
                this.tbcFind.TabPages.Remove(this.tbpChsMdc);
            }
            else
            {
                this.tbcFind.TabPages.Remove(tbpMdc);
            }

            SetWork();
            
            // The Designer gives these Simple-style combos heights of 18 and 22; setting Height
            // here makes all four 20.
            this.cboProductionFactory.Height = 20;
            this.cboSupplyFactory.Height = 20;
            this.cboProductionArea.Height = 20;
            this.cboChsSupplyFactory.Height = 20;

            this.cboPayWay.Items.Clear();
            // ValueMember and DisplayMember are set before the items are added, so each item shows
            // its Name property.
            this.cboPayWay.ValueMember = "Code";
            this.cboPayWay.DisplayMember = "Name";
            // The items are later cast to Bind in cboPayWay_SelectedIndexChanged to read their
            // Code, so the objects returned here are expected to be Bind instances.
            this.cboPayWay.Items.AddRange(sellMedicineFCD.GetMdsJS());
            // Assigning Text to a DropDownList combo selects the item whose displayed name
            // matches, if there is one. That raises SelectedIndexChanged, which stores the item's
            // Code in Tag. The medicine payment filter therefore starts with a code ready, while
            // the Chinese-medicine combo below gets no preset and keeps a null Tag until the user
            // picks.
            this.cboPayWay.Text = "现金";

            this.cboChsPayWay.Items.Clear();
            this.cboChsPayWay.ValueMember = "Code";
            this.cboChsPayWay.DisplayMember = "Name";
            this.cboChsPayWay.Items.AddRange(sellMedicineFCD.GetMdsChsJS());

            // Both pickers start on today. btnFind_Click only rejects a start later than the end,
            // and the end value is taken after this one, so the initial pair passes that check.
            this.dtpStart.Value = DateTime.Now;

            this.dtpEnd.Value = DateTime.Now;

            // Both grids report export progress into the same Completing method, so Completed
            // listeners receive progress from whichever grid is exporting.
            this.dgvMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
            this.dgvChsMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
        }

        /// <summary>
        /// Excel导出进度条（完成委托）
        /// </summary>
        private void Completing(int peresent)
        {
            // No subscriber means no delegate; invoking a null delegate would throw.
            if (this.completeHandler != null)
            {
                this.completeHandler(peresent);
            }
        }

        /// <summary>
        /// 初始化销售药品的DataGridView
        /// </summary>
        private void InitSellMdc()
        {
            // Removing any existing columns and turning off auto-generation makes the grid show
            // only the columns defined below. Each column's DataPropertyName must match a column
            // name in the table returned by RetailBLL.FindSell, or that column stays empty.
            this.dgvMdc.Columns.Clear();
            this.dgvMdc.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn dgvAtType = new DataGridViewTextBoxColumn();
            dgvAtType.HeaderText = "分类";
            dgvAtType.DataPropertyName = "Type";
            // The column Name is the key used by SellMdcColumnOrder and by the constructor's
            // OutPrice lookup, so renaming a column here means updating those lookups too.
            dgvAtType.Name = "Type";
            dgvMdc.Columns.Add(dgvAtType);

            DataGridViewTextBoxColumn dgvAtName = new DataGridViewTextBoxColumn();
            dgvAtName.HeaderText = "名称";
            dgvAtName.DataPropertyName = "Name";
            dgvAtName.Name = "Name";
            dgvMdc.Columns.Add(dgvAtName);

            DataGridViewTextBoxColumn dgvAtUnit = new DataGridViewTextBoxColumn();
            dgvAtUnit.HeaderText = "单位";
            dgvAtUnit.DataPropertyName = "Unit";
            dgvAtUnit.Name = "Unit";
            dgvMdc.Columns.Add(dgvAtUnit);


            DataGridViewTextBoxColumn dgvAtProductionFactory = new DataGridViewTextBoxColumn();
            dgvAtProductionFactory.HeaderText = "生产厂商";
            dgvAtProductionFactory.DataPropertyName = "ProductionFactory";
            dgvAtProductionFactory.Name = "ProductionFactory";
            dgvMdc.Columns.Add(dgvAtProductionFactory);

            DataGridViewTextBoxColumn dgvAtLicenseTitle = new DataGridViewTextBoxColumn();
            dgvAtLicenseTitle.HeaderText = "批准文号";
            dgvAtLicenseTitle.DataPropertyName = "LicenseTitle";
            dgvAtLicenseTitle.Name = "LicenseTitle";
            dgvMdc.Columns.Add(dgvAtLicenseTitle);

            DataGridViewTextBoxColumn dgvAtStandards = new DataGridViewTextBoxColumn();
            dgvAtStandards.HeaderText = "规格";
            dgvAtStandards.DataPropertyName = "Standards";
            dgvAtStandards.Name = "Standards";
            dgvMdc.Columns.Add(dgvAtStandards);

            DataGridViewTextBoxColumn dgvAtID = new DataGridViewTextBoxColumn();
            dgvAtID.HeaderText = "消费单号";
            dgvAtID.DataPropertyName = "ID";
            dgvAtID.Name = "ID";
            dgvMdc.Columns.Add(dgvAtID);

            DataGridViewTextBoxColumn dgvAtBarCode = new DataGridViewTextBoxColumn();
            dgvAtBarCode.HeaderText = "条形码";
            dgvAtBarCode.DataPropertyName = "BarCode";
            dgvAtBarCode.Name = "BarCode";
            dgvMdc.Columns.Add(dgvAtBarCode);

            NumEditDataGridViewColumn dgvAtInPrice0 = new NumEditDataGridViewColumn();
            dgvAtInPrice0.HeaderText = "进价";
            dgvAtInPrice0.DataPropertyName = "InPrice0";
            // DecimalLength is set to 2 for both price columns of this grid; the Chinese-medicine
            // grid uses plain text columns for its prices instead.
            dgvAtInPrice0.DecimalLength = 2;
            dgvAtInPrice0.Name = "InPrice0";
            dgvMdc.Columns.Add(dgvAtInPrice0);

            NumEditDataGridViewColumn dgvAtOutPrice = new NumEditDataGridViewColumn();
            dgvAtOutPrice.HeaderText = "售价";
            dgvAtOutPrice.DataPropertyName = "OutPrice";
            dgvAtOutPrice.Name = "OutPrice";
            dgvAtOutPrice.DecimalLength = 2;
            dgvMdc.Columns.Add(dgvAtOutPrice);

            CalendarColumn dgvAtProductionDate = new CalendarColumn();
            dgvAtProductionDate.HeaderText = "生产日期";
            dgvAtProductionDate.DataPropertyName = "ProductionDate";
            dgvAtProductionDate.Name = "ProductionDate";
            dgvMdc.Columns.Add(dgvAtProductionDate);

            CalendarColumn dgvAtEffectiveDate = new CalendarColumn();
            dgvAtEffectiveDate.HeaderText = "有效日期";
            dgvAtEffectiveDate.DataPropertyName = "EffectiveDate";
            dgvAtEffectiveDate.Name = "EffectiveDate";
            dgvMdc.Columns.Add(dgvAtEffectiveDate);

            DataGridViewTextBoxColumn dgvAtBatchNumber = new DataGridViewTextBoxColumn();
            dgvAtBatchNumber.HeaderText = "产品批号";
            dgvAtBatchNumber.DataPropertyName = "BatchNumber";
            dgvAtBatchNumber.Name = "BatchNumber";
            dgvMdc.Columns.Add(dgvAtBatchNumber);

            DataGridViewTextBoxColumn dgvAtCount = new DataGridViewTextBoxColumn();
            dgvAtCount.HeaderText = "出售数量";
            dgvAtCount.DataPropertyName = "Count";
            dgvAtCount.Name = "Count";
            dgvMdc.Columns.Add(dgvAtCount);

            DataGridViewTextBoxColumn dgvAtPayWayName = new DataGridViewTextBoxColumn();
            dgvAtPayWayName.HeaderText = "付款方式";
            dgvAtPayWayName.DataPropertyName = "PayWayName";
            dgvAtPayWayName.Name = "PayWayName";
            dgvMdc.Columns.Add(dgvAtPayWayName);

            DataGridViewTextBoxColumn dgvAtWorker = new DataGridViewTextBoxColumn();
            dgvAtWorker.HeaderText = "出售人员";
            dgvAtWorker.DataPropertyName = "Worker";
            dgvAtWorker.Name = "Worker";
            dgvMdc.Columns.Add(dgvAtWorker);

            DataGridViewTextBoxColumn dgvAtDiscount = new DataGridViewTextBoxColumn();
            dgvAtDiscount.HeaderText = "折扣";
            dgvAtDiscount.DataPropertyName = "Discount";
            dgvAtDiscount.Name = "Discount";
            dgvMdc.Columns.Add(dgvAtDiscount);

            DataGridViewTextBoxColumn dgvAtSupplyFactory = new DataGridViewTextBoxColumn();
            dgvAtSupplyFactory.HeaderText = "供应厂商";
            dgvAtSupplyFactory.DataPropertyName = "SupplyFactory";
            dgvAtSupplyFactory.Name = "SupplyFactory";
            dgvMdc.Columns.Add(dgvAtSupplyFactory);

            CalendarColumn dgvAtRetailDate = new CalendarColumn();
            dgvAtRetailDate.HeaderText = "出售时间";
            dgvAtRetailDate.DataPropertyName = "RetailDate";
            dgvAtRetailDate.Name = "RetailDate";
            dgvMdc.Columns.Add(dgvAtRetailDate);

            CalendarColumn dgvAtInput = new CalendarColumn();
            dgvAtInput.HeaderText = "入库时间";
            dgvAtInput.DataPropertyName = "InStorageDate";
            dgvAtInput.Name = "InStorageDate";
            dgvMdc.Columns.Add(dgvAtInput);

            // Columns are added in a different sequence from how they should appear; the display
            // order and widths are set in one place, SellMdcColumnOrder.
            this.SellMdcColumnOrder();
        }

        /// <summary>
        /// SellMdc的Columns排序
        /// </summary>
        void SellMdcColumnOrder()
        {
            // Each of the 20 columns added in InitSellMdc gets its own display position, 0 to 19.
            // Every name looked up here must exist in the grid, or the indexer returns null and
            // the assignment throws.
            this.dgvMdc.Columns["Type"].DisplayIndex = 0;
            this.dgvMdc.Columns["BarCode"].DisplayIndex = 1;
            this.dgvMdc.Columns["Name"].DisplayIndex = 2;
            this.dgvMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvMdc.Columns["Count"].DisplayIndex = 4;
            this.dgvMdc.Columns["InPrice0"].DisplayIndex = 5;
            this.dgvMdc.Columns["OutPrice"].DisplayIndex = 6;
            this.dgvMdc.Columns["Discount"].DisplayIndex = 7;
            this.dgvMdc.Columns["RetailDate"].DisplayIndex = 8;
            this.dgvMdc.Columns["PayWayName"].DisplayIndex = 9;
            this.dgvMdc.Columns["ID"].DisplayIndex = 10;            
            this.dgvMdc.Columns["Worker"].DisplayIndex = 11;
            this.dgvMdc.Columns["ProductionFactory"].DisplayIndex = 12;
            this.dgvMdc.Columns["LicenseTitle"].DisplayIndex = 13;
            this.dgvMdc.Columns["Standards"].DisplayIndex = 14;
            this.dgvMdc.Columns["BatchNumber"].DisplayIndex = 15;
            this.dgvMdc.Columns["ProductionDate"].DisplayIndex = 16;
            this.dgvMdc.Columns["EffectiveDate"].DisplayIndex = 17;
            this.dgvMdc.Columns["SupplyFactory"].DisplayIndex = 18;
            this.dgvMdc.Columns["InStorageDate"].DisplayIndex = 19;

            // Widths here are in pixels. Columns not listed keep the grid's default width.
            this.dgvMdc.Columns["Count"].Width = 60;
            this.dgvMdc.Columns["InPrice0"].Width = 60;
            this.dgvMdc.Columns["OutPrice"].Width = 60;
            this.dgvMdc.Columns["BatchNumber"].Width = 60;
            this.dgvMdc.Columns["ProductionDate"].Width = 70;
            this.dgvMdc.Columns["EffectiveDate"].Width = 70;
            this.dgvMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvMdc.Columns["InStorageDate"].Width = 70;
            this.dgvMdc.Columns["Worker"].Width = 60;
            this.dgvMdc.Columns["RetailDate"].Width = 70;
            this.dgvMdc.Columns["PayWayName"].Width = 60;

            this.dgvMdc.Columns["Type"].Width = 70;
            this.dgvMdc.Columns["Name"].Width = 100;
            this.dgvMdc.Columns["Unit"].Width = 40;
            this.dgvMdc.Columns["ProductionFactory"].Width = 100;
            this.dgvMdc.Columns["LicenseTitle"].Width = 60;
            this.dgvMdc.Columns["Standards"].Width = 60;
            this.dgvMdc.Columns["Discount"].Width = 40;

            // The purchase price is bound but always hidden, whatever the price permission says.
            // The constructor's permission switch only affects OutPrice.
            this.dgvMdc.Columns["InPrice0"].Visible = false;
            // Narrow row headers leave more room for the data columns.
            this.dgvMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// 初始化销售中药的DataGridView
        /// </summary>
        private void InitSellMdcChs()
        {
            // Same approach as InitSellMdc. The column Names must match the lookups in
            // SellMdcChsColumnOrder and the constructor, and DataPropertyName must match the table
            // from RetailChsBLL.FindRetailChs.
            this.dgvChsMdc.Columns.Clear();
            this.dgvChsMdc.AutoGenerateColumns = false;
            // The Designer sets this grid's header height to auto-size. Switching to
            // EnableResizing lets the fixed 30-pixel height on the next line take effect, which
            // gives room for the longer header texts.
            this.dgvChsMdc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvChsMdc.ColumnHeadersHeight = 30;

            DataGridViewTextBoxColumn dgvAtType = new DataGridViewTextBoxColumn();
            dgvAtType.HeaderText = "分类";
            dgvAtType.DataPropertyName = "Type";
            dgvAtType.Name = "Type";
            dgvChsMdc.Columns.Add(dgvAtType);

            // A check-box column, so the bound IsPrescribe value is shown as a tick rather than
            // text.
            DataGridViewCheckBoxColumn dgvAtIsPrescribe = new DataGridViewCheckBoxColumn();
            dgvAtIsPrescribe.HeaderText = "是否坐堂处方";
            dgvAtIsPrescribe.DataPropertyName = "IsPrescribe";
            dgvAtIsPrescribe.Name = "IsPrescribe";
            dgvChsMdc.Columns.Add(dgvAtIsPrescribe);

            DataGridViewTextBoxColumn dgvAtName = new DataGridViewTextBoxColumn();
            dgvAtName.HeaderText = "名称";
            dgvAtName.DataPropertyName = "Name";
            dgvAtName.Name = "Name";
            dgvChsMdc.Columns.Add(dgvAtName);

            DataGridViewTextBoxColumn dgvAtUnit = new DataGridViewTextBoxColumn();
            dgvAtUnit.HeaderText = "单位";
            dgvAtUnit.DataPropertyName = "Unit";
            dgvAtUnit.Name = "Unit";
            dgvChsMdc.Columns.Add(dgvAtUnit);

            DataGridViewTextBoxColumn dgvAtProductionArea = new DataGridViewTextBoxColumn();
            dgvAtProductionArea.HeaderText = "产地";
            dgvAtProductionArea.DataPropertyName = "ProductionArea";
            dgvAtProductionArea.Name = "ProductionArea";
            dgvChsMdc.Columns.Add(dgvAtProductionArea);

            DataGridViewTextBoxColumn dgvAtStandards = new DataGridViewTextBoxColumn();
            dgvAtStandards.HeaderText = "规格";
            dgvAtStandards.DataPropertyName = "Standards";
            dgvAtStandards.Name = "Standards";
            dgvChsMdc.Columns.Add(dgvAtStandards);

            DataGridViewTextBoxColumn dgvAtChsMdcID = new DataGridViewTextBoxColumn();
            dgvAtChsMdcID.HeaderText = "ID";
            dgvAtChsMdcID.DataPropertyName = "ChsMdcID";
            dgvAtChsMdcID.Name = "ChsMdcID";
            dgvChsMdc.Columns.Add(dgvAtChsMdcID);

            DataGridViewTextBoxColumn dgvAtConsumptionID = new DataGridViewTextBoxColumn();
            dgvAtConsumptionID.HeaderText = "消费单号";
            dgvAtConsumptionID.DataPropertyName = "ConsumptionID";
            dgvAtConsumptionID.Name = "ConsumptionID";
            dgvChsMdc.Columns.Add(dgvAtConsumptionID);

            DataGridViewTextBoxColumn dgvAtCount = new DataGridViewTextBoxColumn();
            dgvAtCount.HeaderText = "出售数量";
            dgvAtCount.DataPropertyName = "Count";
            dgvAtCount.Name = "Count";
            dgvChsMdc.Columns.Add(dgvAtCount);

            DataGridViewTextBoxColumn dgvAtPayWayName = new DataGridViewTextBoxColumn();
            dgvAtPayWayName.HeaderText = "付款方式";
            dgvAtPayWayName.DataPropertyName = "PayWayName";
            dgvAtPayWayName.Name = "PayWayName";
            dgvChsMdc.Columns.Add(dgvAtPayWayName);

            DataGridViewTextBoxColumn dgvAtWorker = new DataGridViewTextBoxColumn();
            dgvAtWorker.HeaderText = "出售人员";
            dgvAtWorker.DataPropertyName = "Worker";
            dgvAtWorker.Name = "Worker";
            dgvChsMdc.Columns.Add(dgvAtWorker);

            DataGridViewTextBoxColumn dgvAtDiscount = new DataGridViewTextBoxColumn();
            dgvAtDiscount.HeaderText = "折扣";
            dgvAtDiscount.DataPropertyName = "Discount";
            dgvAtDiscount.Name = "Discount";
            dgvChsMdc.Columns.Add(dgvAtDiscount);

            DataGridViewTextBoxColumn dgvAtInPrice0 = new DataGridViewTextBoxColumn();
            dgvAtInPrice0.HeaderText = "进价";
            dgvAtInPrice0.DataPropertyName = "InPrice0";
            dgvAtInPrice0.Name = "InPrice0";
            dgvChsMdc.Columns.Add(dgvAtInPrice0);

            DataGridViewTextBoxColumn dgvAtOutPrice = new DataGridViewTextBoxColumn();
            dgvAtOutPrice.HeaderText = "售价";
            dgvAtOutPrice.DataPropertyName = "OutPrice";
            dgvAtOutPrice.Name = "OutPrice";
            dgvChsMdc.Columns.Add(dgvAtOutPrice);

            DataGridViewTextBoxColumn dgvAtSupplyFactory = new DataGridViewTextBoxColumn();
            dgvAtSupplyFactory.HeaderText = "供应厂商";
            dgvAtSupplyFactory.DataPropertyName = "SupplyFactory";
            dgvAtSupplyFactory.Name = "SupplyFactory";
            dgvChsMdc.Columns.Add(dgvAtSupplyFactory);

            CalendarColumn dgvAtInput = new CalendarColumn();
            dgvAtInput.HeaderText = "入库时间";
            dgvAtInput.DataPropertyName = "InStorageDate";
            dgvAtInput.Name = "InStorageDate";
            // RetailDate is added before InStorageDate even though InStorageDate was built first.
            // Their on-screen positions come from SellMdcChsColumnOrder either way.
            CalendarColumn dgvAtRetailDate = new CalendarColumn();
            dgvAtRetailDate.HeaderText = "出售时间";
            dgvAtRetailDate.DataPropertyName = "RetailDate";
            dgvAtRetailDate.Name = "RetailDate";
            dgvChsMdc.Columns.Add(dgvAtRetailDate);
            dgvChsMdc.Columns.Add(dgvAtInput);

            this.SellMdcChsColumnOrder();
        }

        /// <summary>
        /// SellMdcChs的Columns排序
        /// </summary>
        void SellMdcChsColumnOrder()
        {
            // Places the 17 columns of this grid at display positions 0 to 16, with the
            // prescription flag first.
            this.dgvChsMdc.Columns["IsPrescribe"].DisplayIndex = 0;
            this.dgvChsMdc.Columns["Type"].DisplayIndex = 1;
            // This width of 100 is overwritten by the later assignment of 70 to Type, so 70 is the
            // width that stands.
            this.dgvChsMdc.Columns["Type"].Width = 100;
            this.dgvChsMdc.Columns["ChsMdcID"].DisplayIndex = 2;
            this.dgvChsMdc.Columns["Name"].DisplayIndex = 3;
            this.dgvChsMdc.Columns["Unit"].DisplayIndex = 4;
            this.dgvChsMdc.Columns["Count"].DisplayIndex = 5;
            this.dgvChsMdc.Columns["InPrice0"].DisplayIndex = 6;
            this.dgvChsMdc.Columns["OutPrice"].DisplayIndex = 7;
            this.dgvChsMdc.Columns["Discount"].DisplayIndex = 8;
            this.dgvChsMdc.Columns["RetailDate"].DisplayIndex = 9;
            this.dgvChsMdc.Columns["PayWayName"].DisplayIndex = 10;
            this.dgvChsMdc.Columns["ConsumptionID"].DisplayIndex = 11;
            this.dgvChsMdc.Columns["Worker"].DisplayIndex = 12;

            this.dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 13;
            this.dgvChsMdc.Columns["Standards"].DisplayIndex = 14;
            this.dgvChsMdc.Columns["SupplyFactory"].DisplayIndex = 15;
            this.dgvChsMdc.Columns["InStorageDate"].DisplayIndex = 16;


            this.dgvChsMdc.Columns["Count"].Width = 60;
            this.dgvChsMdc.Columns["InPrice0"].Width = 60;
            this.dgvChsMdc.Columns["OutPrice"].Width = 60;

            this.dgvChsMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvChsMdc.Columns["InStorageDate"].Width = 80;
            this.dgvChsMdc.Columns["PayWayName"].Width = 60;
            this.dgvChsMdc.Columns["RetailDate"].Width = 80;

            this.dgvChsMdc.Columns["Worker"].Width = 60;             

            this.dgvChsMdc.Columns["Type"].Width = 70;
            this.dgvChsMdc.Columns["Name"].Width = 100;
            this.dgvChsMdc.Columns["Unit"].Width = 40;
            this.dgvChsMdc.Columns["IsPrescribe"].Width = 50;
            this.dgvChsMdc.Columns["ProductionArea"].Width = 100;
            this.dgvChsMdc.Columns["Standards"].Width = 60;
            this.dgvChsMdc.Columns["Discount"].Width = 40;
            this.dgvChsMdc.Columns["ChsMdcID"].Width = 60;

            // As in the medicine grid, the purchase price is bound but always hidden; only
            // OutPrice follows the permission.
            this.dgvChsMdc.Columns["InPrice0"].Visible = false;
            this.dgvChsMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// 获得药品出售查询SQL语句WHere条件
        /// </summary>
        private string GetSQLWhere()
        {
            // The result is built in two parts. sqlWhereAdd collects the field conditions and
            // sqlWhereScrap the optional barcode-pattern condition; sqlWhere, here empty, is
            // prefixed to both at the end.
            string sqlWhere = "";
            string code = "";
            // sqlWhereAdd starts as one space and is only ever set to or extended by non-empty
            // text, so the == "" tests below never match. Every ticked filter therefore takes its
            // " and ..." branch. Example: date ticked with the same day in both pickers, and name
            // ticked with text X, gives " and Retail.RetailDate=Cdate('<date>') and Name='X'".
            // With nothing ticked and the scraps box indeterminate, the result is a single space.
            string sqlWhereAdd = " ";

            string sqlWhereScrap = "";

            #region 药品

            // Only the date part is used, so the time shown in the pickers plays no part in the
            // query. The dates are put into the text through string.Format, which uses the current
            // culture's default date-time pattern.
            if (this.chkSellDate.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        sqlWhereAdd = string.Format("  Retail.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        sqlWhereAdd += string.Format(" Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}')",
                                                     dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
                else
                {
                    // When both pickers show the same day, a single equality is emitted; otherwise
                    // an inclusive range. Plain assignment here and += in the range case end the
                    // same way, because the date is the first filter and sqlWhereAdd is still a
                    // single space at this point.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        sqlWhereAdd = string.Format(" and Retail.RetailDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        sqlWhereAdd += string.Format(" and Retail.RetailDate >=Cdate('{0}') and Retail.RetailDate <=Cdate('{1}') ",
                            dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
            }

            if (this.chkProductionFactory.Checked)
            {
                // Reset for each filter, because code is shared by the production and supply
                // factory blocks.
                code = "";

                if (this.cboProductionFactory.Tag != null)
                {
                    // If the box is ticked but nothing has been picked, Tag is null and code stays
                    // empty, so the clause becomes ProductionFactoryCode=''. A non-string Tag
                    // gives null through as, which EscapeSql passes through and string.Format
                    // renders as empty.
                    code = this.cboProductionFactory.Tag as string;
                }


                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" ProductionFactoryCode='{0}'", EscapeSql(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and ProductionFactoryCode='{0}'", EscapeSql(code));
                }
            }

            if (this.chkSupplyFactory.Checked)
            {
                code = "";

                if (this.cboSupplyFactory.Tag != null)
                {
                    code = this.cboSupplyFactory.Tag as string;
                }

                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" SupplyFactoryCode='{0}'", EscapeSql(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and SupplyFactoryCode='{0}'", EscapeSql(code));
                }
            }

            // Text filters compare for exact equality after quotes are doubled by EscapeSql. For
            // example, entered text a'b becomes a''b inside the quotes.
            if (this.chkBarCode.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Retail.BarCode='{0}'", EscapeSql(this.txtBarCode.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Retail.BarCode='{0}'", EscapeSql(this.txtBarCode.Text));
                }
            }

            if (this.chkName.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Name='{0}'", EscapeSql(this.txtName.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Name='{0}'", EscapeSql(this.txtName.Text));
                }
            }

            if (this.chkBatchNumber.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" BatchNumber='{0}'", EscapeSql(this.txtBatchNumber.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and BatchNumber='{0}'", EscapeSql(this.txtBatchNumber.Text));
                }
            }

            if (this.chkPayWay.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    // Unlike the factory filters, a ticked payment box with a null Tag adds no
                    // clause at all. Init presets this combo, so its Tag is normally already set.
                    if (this.cboPayWay.Tag != null)
                    {
                        sqlWhereAdd = string.Format(" PayWay='{0}'", EscapeSql(this.cboPayWay.Tag as string));
                    }
                }
                else
                {
                    if (this.cboPayWay.Tag != null)
                    {
                        sqlWhereAdd += string.Format(" and PayWay='{0}'", EscapeSql(this.cboPayWay.Tag as string));
                    }
                }
            }

            if (this.chkWork.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Consumption.Worker='{0}'", EscapeSql(this.txtWork.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Consumption.Worker='{0}'", EscapeSql(this.txtWork.Text));
                }
            }
            if (this.chkConpID.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Consumption.ID='{0}'", EscapeSql(this.txtConpID.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Consumption.ID='{0}'", EscapeSql(this.txtConpID.Text));
                }
            }



            // The three-state box has three outcomes. Checked keeps barcodes matching the pattern,
            // Unchecked excludes them, and Indeterminate, the Designer's starting state, adds
            // nothing. The pattern is a literal passed on as written.
            switch (this.chkScraps.CheckState)
            {
                case CheckState.Checked:
                    if (sqlWhereAdd == "")
                    {
                    	sqlWhereScrap += " Retail.BarCode  like '%*'";
                    }
                    else
                    {
                        sqlWhereScrap += " and Retail.BarCode  like '%*'";
                    }
                    break;
                case CheckState.Unchecked:
                    if (sqlWhereAdd == "")
                    {
                        sqlWhereScrap += " Retail.BarCode not like '%*'";
                    }
                    else
                    {
                        sqlWhereScrap += " and Retail.BarCode not like '%*'";
                    }
                    break;
            }

            #endregion

            // With sqlWhere empty, the returned text is just the field conditions followed by the
            // scraps condition.
            sqlWhere = sqlWhere + sqlWhereAdd + sqlWhereScrap;

            return sqlWhere;
        }

        /// <summary>
        /// 获得中药出售查询SQL语句WHere条件
        /// </summary>
        private string GetChsSQLWhere()
        {
            // Same scheme as GetSQLWhere but reading the Chinese-medicine tab's controls and the
            // RetailChs columns. Here sqlWhere starts as a space, so the result always begins with
            // two spaces before the first " and".
            string sqlWhere = " ";
            string code = "";
            string sqlWhereAdd = " ";

            string sqlWhereChsScrap = "";

            #region 中药

            if (this.chkSellDate.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        sqlWhereAdd = string.Format(" RetailChs.RetailDate=Cdate('{0}')",
                            dtpStart.Value.Date);
                    }
                    else
                    {
                        // The dates in both branches are handled as in GetSQLWhere: only the date
                        // part is used, formatted by string.Format in the current culture.
                        sqlWhereAdd = string.Format(" RetailChs.RetailDate >=Cdate(('{0}') and RetailChs.RetailDate <=Cdate('{1}')",
                            dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        sqlWhereAdd = string.Format(" and RetailChs.RetailDate=Cdate('{0}')",
                            dtpStart.Value.Date);
                    }
                    else
                    {
                        // Plain assignment in the same-day case and += here give the same result,
                        // because sqlWhereAdd is still a single space when the date filter is
                        // applied.
                        sqlWhereAdd += string.Format(" and RetailChs.RetailDate >=Cdate('{0}') and RetailChs.RetailDate <=Cdate('{1}') ",
                            dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }

            }

            if (this.chkProductionArea.Checked)
            {
                code = "";

                // An unpicked area leaves code empty, so the clause compares ProductionAreaCode
                // with an empty string.
                if (this.cboProductionArea.Tag != null)
                {
                    code = this.cboProductionArea.Tag as string;
                }

                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" ProductionAreaCode='{0}'", EscapeSql(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and ProductionAreaCode='{0}'", EscapeSql(code));
                }
            }

            if (this.chkChsSupplyFactory.Checked)
            {
                code = "";

                if (this.cboChsSupplyFactory.Tag != null)
                {
                    code = this.cboChsSupplyFactory.Tag as string;
                }

                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" SupplyFactoryCode='{0}'", EscapeSql(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and SupplyFactoryCode='{0}'", EscapeSql(code));
                }
            }

            // Matches the entered identifier exactly against RetailChs.ChsMdcID. The scraps filter
            // further down tests the same column against its pattern.
            if (this.chkID.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" RetailChs.ChsMdcID='{0}'", EscapeSql(this.txtID.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and RetailChs.ChsMdcID='{0}'", EscapeSql(this.txtID.Text));
                }
            }

            if (this.chkChsName.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Name='{0}'", EscapeSql(this.txtChsName.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Name='{0}'", EscapeSql(this.txtChsName.Text));
                }
            }            

            if (this.chkChsWork.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Consumption.Worker='{0}'", EscapeSql(this.txtChsWork.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Consumption.Worker='{0}'", EscapeSql(this.txtChsWork.Text));
                }
            }
            if (this.chkConpChsID.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" RetailChs.ConsumptionID='{0}'", EscapeSql(this.txtConpChsID.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and RetailChs.ConsumptionID='{0}'", EscapeSql(this.txtConpChsID.Text));
                }
            }
            if (this.chkChsPayWay.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    // cboChsPayWay gets no preset in Init, so this clause appears only after the
                    // user has picked an entry. Ticking the box alone adds nothing.
                    if (this.cboChsPayWay.Tag != null)
                    {
                        sqlWhereAdd = string.Format(" PayWay='{0}'", EscapeSql(this.cboChsPayWay.Tag as string));
                    }
                }
                else
                {
                    if (this.cboChsPayWay.Tag != null)
                    {
                        sqlWhereAdd += string.Format(" and PayWay='{0}'", EscapeSql(this.cboChsPayWay.Tag as string));
                    }
                }
            }

            // Works like the medicine version but tests ChsMdcID rather than BarCode. It uses =
            // instead of +=, which makes no difference because sqlWhereChsScrap starts empty.
            switch (this.chkChsScraps.CheckState)
            {
                case CheckState.Checked:
                    if (sqlWhereAdd == "")
                    {
                        sqlWhereChsScrap = " RetailChs.ChsMdcID  like '%*'";
                    }
                    else
                    {
                        sqlWhereChsScrap = "and RetailChs.ChsMdcID  like '%*'";
                    }
                    break;

                case CheckState.Unchecked:
                    if (sqlWhereAdd == "")
                    {
                        sqlWhereChsScrap = " RetailChs.ChsMdcID not like '%*'";
                    }
                    else
                    {
                        sqlWhereChsScrap = " and RetailChs.ChsMdcID not like '%*'";
                    }
                    break;
            }



            #endregion

            sqlWhere = sqlWhere + sqlWhereAdd + sqlWhereChsScrap;

            return sqlWhere;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside its quoted literal in the built
            // condition. Null is returned as null, which string.Format renders as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wired to the sale-date check box. It only enables or disables the pickers; whether the
        /// date filter is used is decided by chkSellDate.Checked in the WHERE builders.
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpStart.Enabled = this.chkSellDate.Checked;
            this.dtpEnd.Enabled = this.chkSellDate.Checked;
        }

        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e)
        {
            this.cboProductionFactory.Enabled = this.chkProductionFactory.Checked;
            // Clearing Tag and Text on every toggle means re-ticking starts with no factory
            // picked, so the next search compares against an empty code until a new selection is
            // made.
            this.cboProductionFactory.Tag = null;
            this.cboProductionFactory.Text = "";
        }

        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            this.txtBarCode.Enabled = this.chkBarCode.Checked;
            // Clearing on both tick and untick keeps old text out of the next search once the box
            // is ticked again.
            this.txtBarCode.Text = "";
        }

        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            this.cboSupplyFactory.Enabled = this.chkSupplyFactory.Checked;
            this.cboSupplyFactory.Tag = null;
            this.cboSupplyFactory.Text = "";
        }

        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            this.txtName.Enabled = this.chkName.Checked;
            this.txtName.Text = "";
        }

        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's own SelectTagCode handles the selection; GetSQLWhere later reads the
            // combo's Tag as the factory code.
            cboProductionFactory.SelectTagCode();
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }
        /// <summary>
        /// 查找出售信息
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // Any exception from the checks, the query or the binding is shown in a message box,
            // and the grid keeps whatever it showed before.
            try
            {
                // Compares full values, time of day included, when the date box is ticked.
                if (this.chkSellDate.Checked && dtpStart.Value > dtpEnd.Value)
                {
                    // The error icon sits on the start picker, and the search stops before any
                    // query runs.
                    error.SetError(this.dtpStart, "起始日期大于终止日期！");
                    return;
                }
                // The error is cleared only after a valid range, so an earlier message disappears
                // on the next successful search.
                error.SetError(this.dtpStart, "");
                // Tabs are told apart by Name. Only one tab normally remains after Init, so this
                // picks the query and grid matching the kind the form was opened for.
                if (this.tbcFind.SelectedTab.Name == this.tbpMdc.Name)
                {
                    RetailBLL retailBLL = new RetailBLL();
                    // A new RetailBLL is made for each search, and the returned table replaces the
                    // grid's previous data.
                    dgvMdc.DataSource = retailBLL.FindSell(this.GetSQLWhere());

                    // Re-applies display order and widths after binding. Visibility of OutPrice is
                    // left as the constructor set it.
                    SellMdcColumnOrder();

                    // AllowUserToAddRows is off in the Designer, so RowCount is the number of
                    // result rows, with no empty new-row line. Export is enabled only when there
                    // is something to export.
                    if (this.dgvMdc.RowCount > 0)
                    {
                        this.btnExcel.Enabled = true;
                    }

                    else
                    {
                        this.btnExcel.Enabled = false;
                    }
                    this.lblMessage.Text = string.Format("找到{0}条记录！", this.dgvMdc.RowCount);
                }
                else
                {
                    RetailChsBLL retailChsBLL = new RetailChsBLL();
                    // Same flow for the Chinese-medicine tab, with its own query, column order and
                    // row count.
                    this.dgvChsMdc.DataSource = retailChsBLL.FindRetailChs(this.GetChsSQLWhere());
                    SellMdcChsColumnOrder();

                    if (this.dgvChsMdc.RowCount > 0)
                    {
                        this.btnExcel.Enabled = true;
                    }

                    else
                    {
                        this.btnExcel.Enabled = false;
                    }
                    this.lblMessage.Text = string.Format("找到{0}条记录！", this.dgvChsMdc.RowCount);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// EXCEL输出
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcFind.SelectedTab.Name == this.tbpMdc.Name)
                {
                    // The file name is the kind prefix plus the current date as two-digit year,
                    // month and day. The form is passed as this, and progress comes back through
                    // the grid's ExcelCompelete event, which Completing forwards.
                    dgvMdc.ToExcel("药品出售" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    dgvChsMdc.ToExcel("中药出售" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as the factory combos: the area code is read back from Tag by
            // GetChsSQLWhere.
            cboProductionArea.SelectTagCode();
        }

        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.SelectTagCode();
        }

        private void chkProductionArea_CheckedChanged(object sender, EventArgs e)
        {
            this.cboProductionArea.Enabled = this.chkProductionArea.Checked;
            // Clearing Tag and Text makes the next search compare against an empty area code until
            // a new pick is made.
            this.cboProductionArea.Tag = null;
            this.cboProductionArea.Text = "";
        }

        private void chkChsSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            this.cboChsSupplyFactory.Enabled = this.chkChsSupplyFactory.Checked;
            this.cboChsSupplyFactory.Tag = null;
            this.cboChsSupplyFactory.Text = "";
        }

        private void chkID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtID.Enabled = this.chkID.Checked;
            // The identifier box is emptied on every toggle, so a re-ticked filter starts blank.
            this.txtID.Text = "";

        }

        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            this.txtChsName.Enabled = this.chkChsName.Checked;
            this.txtChsName.Text = "";
        }

        private void chkBatchNumber_CheckedChanged(object sender, EventArgs e)
        {
            this.txtBatchNumber.Enabled = this.chkBatchNumber.Checked;
            this.txtBatchNumber.Text = "";
        }

        private void chkWork_CheckedChanged(object sender, EventArgs e)
        {
            this.txtWork.Enabled = this.chkWork.Checked;
            this.txtWork.Text = "";
        }

        private void chkChsWork_CheckedChanged(object sender, EventArgs e)
        {
            this.txtChsWork.Enabled = this.chkChsWork.Checked;
            this.txtChsWork.Text = "";
        }

        /// <summary>
        /// Each tab keeps its own grid and results, so switching tabs re-evaluates the Export
        /// button from the rows of the grid now shown. This compares the tab object itself, while
        /// btnFind_Click compares tab names.
        /// </summary>
        private void tbcFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tbcFind.SelectedTab == this.tbpMdc)
            {
                if (this.dgvMdc.RowCount > 0)
                {
                    this.btnExcel.Enabled = true;
                }

                else
                {
                    this.btnExcel.Enabled = false;
                }
            }

            else
            {
                if (this.dgvChsMdc.RowCount > 0)
                {
                    this.btnExcel.Enabled = true;
                }

                else
                {
                    this.btnExcel.Enabled = false;
                }
            }
        }

        private void chkPayWay_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the other filters, the payment combo keeps its selection and Tag when
            // toggled, so re-ticking reuses the previous choice.
            this.cboPayWay.Enabled = this.chkPayWay.Checked;
        }

        private void chkChsPayWay_CheckedChanged(object sender, EventArgs e)
        {
            this.cboChsPayWay.Enabled = this.chkChsPayWay.Checked;
        }

        private void cboPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assumes a selected item exists and is a Bind; a null or other object would make the
            // Code access throw. The Code stored in Tag is what GetSQLWhere puts into the PayWay
            // clause.
            Bind bindItem = this.cboPayWay.SelectedItem as Bind;
            this.cboPayWay.Tag = bindItem.Code;
        }

        private void cboChsPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the medicine combo. Until this runs once, cboChsPayWay.Tag is null and the
            // Chinese-medicine payment filter adds no clause.
            Bind bindItem = this.cboChsPayWay.SelectedItem as Bind;
            this.cboChsPayWay.Tag = bindItem.Code;
        }

        private void chkConpID_CheckedChanged(object sender, EventArgs e)
        {
            // The sale-number box is emptied on every toggle, so a re-ticked filter starts blank.
            this.txtConpID.Enabled = this.chkConpID.Checked;
            this.txtConpID.Text = "";

        }

        private void chkConpChsID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtConpChsID.Enabled = this.chkConpChsID.Checked;
            this.txtConpChsID.Text = "";
        }
    }
}
