/*
 * Searches current stock batches, either ordinary medicines or Chinese medicines (one tab each),
 * lists the results in a read-only grid and exports that grid. The constructor builds both grids'
 * columns and hides the price columns the permission object rules out. It then removes the tab or
 * tabs that the system switches or the isMdc flag exclude, and fills the worker lists. Each filter
 * checkbox enables and clears its own input; on search, the WHERE builder for the active tab turns
 * the checked filters into one condition string for the business layer, and the returned data is
 * bound to that tab's grid. Export progress from either grid is passed on through the Completed
 * event.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Facade;
using CalmeVik.CSharp;
using CalmeVik.CSharp.Ctrl;
using System.Data;

namespace CalmeVik.GBMMS.Windows.Find
{
    public partial class FindStorageMange : Form
    {
        /// <summary>
        /// Signature of the Completed event; the int is the progress value the grids' export
        /// reports, passed on unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// Raised by Completing each time either grid reports export progress; it stays null while
        /// no handler is attached.
        /// </summary>
        public event CompleteHandler Completed;

        /// <summary>
        /// Used only by SetWork, to read the user table that fills both worker combo boxes.
        /// </summary>
        UserBLL userBLL = new UserBLL();

        /// <summary>
        /// isMdc picks which tab is kept, and the permission object decides whether the purchase
        /// and sale price columns are shown, with the same setting applied to both grids.
        /// </summary>
        public FindStorageMange(bool isMdc, MdcRoomPermission mdcRoomPermission)
        {
            // Must run first, because every later step reads controls that InitializeComponent
            // creates.
            InitializeComponent();
            Init(isMdc);
            // These lookups by column name work only because Init has already rebuilt both grids'
            // columns. A name that is not in the collection returns null, and the Visible
            // assignment then throws. Both grids are set even though one of their tabs has been
            // removed.
            dgvMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
            dgvMdc.Columns["InPrice"].Visible = mdcRoomPermission.ViewInPrice;

            dgvChsMdc.Columns["OutPrice"].Visible = mdcRoomPermission.ViewOutPrice;
            dgvChsMdc.Columns["InPrice"].Visible = mdcRoomPermission.ViewInPrice;
        }

        /// <summary>
        /// Adds the Name text of each user row to both worker combo boxes, keeping the order of the
        /// table.
        /// </summary>
        private void SetWork()
        {
            txtWork.Items.Clear();
            // The table must have a Name column, or the row indexer throws ArgumentException; a
            // null cell is DBNull, whose ToString gives an empty item.
            DataTable dt = userBLL.GetUserInfo();
            foreach (DataRow row in dt.Rows)
            {
                txtWork.Items.Add(row["Name"].ToString());
                txtChsWork.Items.Add(row["Name"].ToString());
            }
        }

        /// <summary>
        /// One-time setup, called from the constructor right after InitializeComponent.
        /// </summary>
        private void Init(bool isMdc)
        {
            // Both grids get their columns before any tab is removed, so each grid has its named
            // columns even when its tab is not shown, and the constructor's price lookups rely on
            // this.
            InitStorageMng();
            InitChsStorageMng();
            // SysDispositionFCD.Medicine and MedicineChinese are switches read from the facade;
            // the tab whose switch is off is taken out of the tab control.
            if (!SysDispositionFCD.Medicine)
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            if (!SysDispositionFCD.MedicineChinese)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }

            // Apart from those switches, isMdc keeps only one tab: true removes the
            // Chinese-medicine tab and false removes the medicine tab. So at most one tab remains,
            // and none remains when the switch for the kept tab is off.
            if (isMdc)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            else
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            // Loads worker names. Both worker checkboxes and combo boxes are hidden by the
            // designer, so these lists come into use only when those controls are shown.
            SetWork();
            // The four code combo boxes use the Simple drop-down style, where Height can be set
            // freely. The designer left them at 22 and 18 pixels, and these lines set all four to
            // 20.
            cboProductionFactory.Height = 20;
            cboSupplyFactory.Height = 20;
            cboProductionArea.Height = 20;
            cboChsSupplyFactory.Height = 20;
            // The date range starts one month before now and ends now; it has an effect only once
            // the date checkbox is ticked and enables the pickers.
            dtpStart.Value = DateTime.Now.AddMonths(-1);
            dtpEnd.Value = DateTime.Now;
            // Both grids report export progress to the same handler, so a subscriber to Completed
            // cannot tell which grid is exporting.
            dgvMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
            dgvChsMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
        }

        /// <summary>
        /// Relays a grid's export progress value to the Completed event; the parameter name is kept
        /// as written.
        /// </summary>
        private void Completing(int peresent)
        {
            // With no subscriber, Completed is null and invoking it would throw
            // NullReferenceException, so the null check skips the call.
            if (Completed != null)
            {
                Completed.Invoke(peresent);
            }
        }

        /// <summary>
        /// Rebuilds the medicine grid with 22 columns: text, check-box, numeric-edit and calendar
        /// columns, each bound by name to a field of the search result.
        /// </summary>
        private void InitStorageMng()
        {
            // Clearing first means a second call does not add duplicate columns.
            dgvMdc.Columns.Clear();
            // With automatic generation off, binding the search result shows only the columns
            // defined here. Each DataPropertyName must match a column name in that result, or its
            // cells stay empty.
            dgvMdc.AutoGenerateColumns = false;

            // 分类
            DataGridViewTextBoxColumn Type = new DataGridViewTextBoxColumn();
            Type.HeaderText = "分类";
            Type.DataPropertyName = "Type";
            // The Name given to each column is the key that StorageMngColumnOrder and the
            // constructor's price lookups use, so renaming a column here means changing those
            // strings as well.
            Type.Name = "Type";
            this.dgvMdc.Columns.Add(Type);

            //品名
            DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
            // Inside this method the local variable Name hides the form's own Name property, so
            // Name.HeaderText and similar refer to this column.
            Name.HeaderText = "名称";
            Name.DataPropertyName = "Name";
            Name.Name = "Name";
            this.dgvMdc.Columns.Add(Name);

            //单位
            DataGridViewTextBoxColumn Unit = new DataGridViewTextBoxColumn();
            Unit.HeaderText = "单位";
            Unit.DataPropertyName = "Unit";
            Unit.Name = "Unit";
            this.dgvMdc.Columns.Add(Unit);

            //生产厂家
            DataGridViewTextBoxColumn ProductionFactory = new DataGridViewTextBoxColumn();
            ProductionFactory.HeaderText = "生产厂商";
            ProductionFactory.DataPropertyName = "ProductionFactory";
            ProductionFactory.Name = "ProductionFactory";
            this.dgvMdc.Columns.Add(ProductionFactory);

            //准字号
            DataGridViewTextBoxColumn LicenseTitle = new DataGridViewTextBoxColumn();
            LicenseTitle.HeaderText = "批准文号";
            LicenseTitle.DataPropertyName = "LicenseTitle";
            LicenseTitle.Name = "LicenseTitle";
            this.dgvMdc.Columns.Add(LicenseTitle);

            //规格
            DataGridViewTextBoxColumn Standards = new DataGridViewTextBoxColumn();
            Standards.HeaderText = "规格";
            Standards.DataPropertyName = "Standards";
            Standards.Name = "Standards";
            this.dgvMdc.Columns.Add(Standards);

            //条形码
            DataGridViewTextBoxColumn BarCode = new DataGridViewTextBoxColumn();
            BarCode.HeaderText = "条形码";
            BarCode.DataPropertyName = "BarCode";
            BarCode.Name = "BarCode";
            this.dgvMdc.Columns.Add(BarCode);

            //最小库存
            DataGridViewTextBoxColumn MinStorage = new DataGridViewTextBoxColumn();
            MinStorage.HeaderText = "最小库存";
            MinStorage.DataPropertyName = "MinStorage";
            MinStorage.Name = "MinStorage";
            this.dgvMdc.Columns.Add(MinStorage);

            //最大库存
            DataGridViewTextBoxColumn MaxStorage = new DataGridViewTextBoxColumn();
            MaxStorage.HeaderText = "最大库存";
            MaxStorage.DataPropertyName = "MaxStorage";
            MaxStorage.Name = "MaxStorage";
            this.dgvMdc.Columns.Add(MaxStorage);

            //是否积分
            DataGridViewCheckBoxColumn IsFraction = new DataGridViewCheckBoxColumn();
            // Check-box columns show the bound flags as ticks; the designer makes the grid
            // read-only, so users cannot toggle them.
            IsFraction.HeaderText = "是否积分";
            IsFraction.DataPropertyName = "IsFraction";
            IsFraction.Name = "IsFraction";
            this.dgvMdc.Columns.Add(IsFraction);

            //是否打折
            DataGridViewCheckBoxColumn IsDiscount = new DataGridViewCheckBoxColumn();
            IsDiscount.HeaderText = "是否打折";
            IsDiscount.DataPropertyName = "IsDiscount";
            IsDiscount.Name = "IsDiscount";
            this.dgvMdc.Columns.Add(IsDiscount);

            //是否停售
            DataGridViewCheckBoxColumn IsUnSell = new DataGridViewCheckBoxColumn();
            IsUnSell.HeaderText = "是否停售";
            IsUnSell.DataPropertyName = "IsUnSell";
            IsUnSell.Name = "IsUnSell";
            this.dgvMdc.Columns.Add(IsUnSell);

            //积分基数
            NumEditDataGridViewColumn FractionBase = new NumEditDataGridViewColumn();
            FractionBase.HeaderText = "积分基数";
            FractionBase.DataPropertyName = "FractionBase";
            FractionBase.Name = "FractionBase";
            // DecimalLength is 2 here and on both price columns, and 0 on the Discount column.
            FractionBase.DecimalLength = 2;
            this.dgvMdc.Columns.Add(FractionBase);

            //打折
            NumEditDataGridViewColumn Discount = new NumEditDataGridViewColumn();
            Discount.HeaderText = "打折";
            Discount.DataPropertyName = "Discount";
            Discount.Name = "Discount";
            Discount.DecimalLength = 0;
            this.dgvMdc.Columns.Add(Discount);

            //当前库存
            DataGridViewTextBoxColumn Count = new DataGridViewTextBoxColumn();
            Count.HeaderText = "当前库存";
            Count.DataPropertyName = "Count";
            Count.Name = "Count";
            this.dgvMdc.Columns.Add(Count);

            //进价
            NumEditDataGridViewColumn InPrice = new NumEditDataGridViewColumn();
            InPrice.HeaderText = "进价";
            InPrice.DataPropertyName = "InPrice";
            InPrice.DecimalLength = 2;
            InPrice.Name = "InPrice";
            this.dgvMdc.Columns.Add(InPrice);

            //售价
            NumEditDataGridViewColumn OutPrice = new NumEditDataGridViewColumn();
            OutPrice.HeaderText = "售价";
            OutPrice.DataPropertyName = "OutPrice";
            OutPrice.Name = "OutPrice";
            OutPrice.DecimalLength = 2;
            this.dgvMdc.Columns.Add(OutPrice);

            //生产日期
            CalendarColumn ProductionDate = new CalendarColumn();
            // Calendar columns are used for the production date, the expiry date and the stock-in
            // time.
            ProductionDate.HeaderText = "生产日期";
            ProductionDate.DataPropertyName = "ProductionDate";
            ProductionDate.Name = "ProductionDate";
            this.dgvMdc.Columns.Add(ProductionDate);

            //有效日期
            CalendarColumn EffectiveDate = new CalendarColumn();
            EffectiveDate.HeaderText = "有效日期";
            EffectiveDate.DataPropertyName = "EffectiveDate";
            EffectiveDate.Name = "EffectiveDate";
            this.dgvMdc.Columns.Add(EffectiveDate);

            //批号
            DataGridViewTextBoxColumn BatchNumber = new DataGridViewTextBoxColumn();
            BatchNumber.HeaderText = "产品批号";
            BatchNumber.DataPropertyName = "BatchNumber";
            BatchNumber.Name = "BatchNumber";
            this.dgvMdc.Columns.Add(BatchNumber);

            //供应厂商
            DataGridViewTextBoxColumn SupplyFactory = new DataGridViewTextBoxColumn();
            SupplyFactory.HeaderText = "供应厂商";
            SupplyFactory.DataPropertyName = "SupplyFactory";
            SupplyFactory.Name = "SupplyFactory";
            this.dgvMdc.Columns.Add(SupplyFactory);

            // Stock-in time, the field that the date filter in GetSQLWhere tests.
            CalendarColumn InStorageDate = new CalendarColumn();
            InStorageDate.HeaderText = "入库时间";
            InStorageDate.DataPropertyName = "InStorageDate";
            InStorageDate.Name = "InStorageDate";
            this.dgvMdc.Columns.Add(InStorageDate);

            // Display order and widths are applied after every column exists, because that method
            // looks each column up by name.
            StorageMngColumnOrder();
        }

        /// <summary>
        /// Sets the medicine grid's display order and widths. btnFind_Click calls it again after
        /// every search, so any column the user dragged or resized goes back to these values.
        /// </summary>
        private void StorageMngColumnOrder()
        {
            //列顺序
            this.dgvMdc.Columns["Type"].DisplayIndex = 0;
            // DisplayIndex values run from 0 to 21, one for each column with no repeats. An index
            // equal to or above the column count throws, so a new column needs both a column here
            // and a free index.
            this.dgvMdc.Columns["BarCode"].DisplayIndex = 1;
            this.dgvMdc.Columns["Name"].DisplayIndex = 2;
            this.dgvMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvMdc.Columns["Count"].DisplayIndex = 4;
            this.dgvMdc.Columns["InPrice"].DisplayIndex = 5;
            this.dgvMdc.Columns["OutPrice"].DisplayIndex = 6;
            this.dgvMdc.Columns["ProductionFactory"].DisplayIndex = 7;
            this.dgvMdc.Columns["LicenseTitle"].DisplayIndex = 8;
            this.dgvMdc.Columns["Standards"].DisplayIndex = 9;
            this.dgvMdc.Columns["MinStorage"].DisplayIndex = 10;
            this.dgvMdc.Columns["MaxStorage"].DisplayIndex = 11;
            this.dgvMdc.Columns["FractionBase"].DisplayIndex = 12;
            this.dgvMdc.Columns["Discount"].DisplayIndex = 13;
            this.dgvMdc.Columns["IsFraction"].DisplayIndex = 14;
            this.dgvMdc.Columns["IsDiscount"].DisplayIndex = 15;
            this.dgvMdc.Columns["IsUnSell"].DisplayIndex = 16;
            this.dgvMdc.Columns["BatchNumber"].DisplayIndex = 17;
            this.dgvMdc.Columns["ProductionDate"].DisplayIndex = 18;
            this.dgvMdc.Columns["EffectiveDate"].DisplayIndex = 19;
            this.dgvMdc.Columns["SupplyFactory"].DisplayIndex = 20;
            this.dgvMdc.Columns["InStorageDate"].DisplayIndex = 21;

            //列宽
            this.dgvMdc.Columns["Count"].Width = 60;
            // Widths are in pixels. BarCode is the only column without an entry here, so it keeps
            // the grid's default width.
            this.dgvMdc.Columns["InPrice"].Width = 60;
            this.dgvMdc.Columns["OutPrice"].Width = 60;
            this.dgvMdc.Columns["BatchNumber"].Width = 60;
            this.dgvMdc.Columns["ProductionDate"].Width = 70;
            this.dgvMdc.Columns["EffectiveDate"].Width = 70;
            this.dgvMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvMdc.Columns["InStorageDate"].Width = 70;
            this.dgvMdc.Columns["Type"].Width = 70;
            this.dgvMdc.Columns["Name"].Width = 100;
            this.dgvMdc.Columns["Unit"].Width = 40;
            this.dgvMdc.Columns["ProductionFactory"].Width = 100;
            this.dgvMdc.Columns["LicenseTitle"].Width = 60;
            this.dgvMdc.Columns["Standards"].Width = 60;
            this.dgvMdc.Columns["IsFraction"].Width = 40;
            this.dgvMdc.Columns["IsDiscount"].Width = 40;
            this.dgvMdc.Columns["IsUnSell"].Width = 40;
            this.dgvMdc.Columns["FractionBase"].Width = 40;
            this.dgvMdc.Columns["Discount"].Width = 40;
            this.dgvMdc.Columns["MinStorage"].Width = 40;
            this.dgvMdc.Columns["MaxStorage"].Width = 40;
            // A 25-pixel row header leaves more of the 725-pixel grid for data.
            this.dgvMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// Rebuilds the Chinese-medicine grid with 18 columns. Compared with the medicine grid, ID
        /// and ProductionArea take the place of BarCode and ProductionFactory, and the licence,
        /// batch, production and expiry columns are left out.
        /// </summary>
        private void InitChsStorageMng()
        {
            dgvChsMdc.Columns.Clear();
            dgvChsMdc.AutoGenerateColumns = false;
            // Changes the designer's AutoSize header mode to EnableResizing before fixing the
            // header height at 30 pixels, which the user can then drag.
            this.dgvChsMdc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvChsMdc.ColumnHeadersHeight = 30;

            //分类
            DataGridViewTextBoxColumn Type = new DataGridViewTextBoxColumn();
            Type.HeaderText = "分类";
            Type.DataPropertyName = "Type";
            Type.Name = "Type";
            this.dgvChsMdc.Columns.Add(Type);

            //品名
            DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
            Name.HeaderText = "名称";
            Name.DataPropertyName = "Name";
            Name.Name = "Name";
            this.dgvChsMdc.Columns.Add(Name);

            //单位
            DataGridViewTextBoxColumn Unit = new DataGridViewTextBoxColumn();
            Unit.HeaderText = "单位";
            Unit.DataPropertyName = "Unit";
            Unit.Name = "Unit";
            this.dgvChsMdc.Columns.Add(Unit);

            //产地
            DataGridViewTextBoxColumn ProductionArea = new DataGridViewTextBoxColumn();
            ProductionArea.HeaderText = "产地";
            ProductionArea.DataPropertyName = "ProductionArea";
            ProductionArea.Name = "ProductionArea";
            this.dgvChsMdc.Columns.Add(ProductionArea);

            //规格
            DataGridViewTextBoxColumn Standards = new DataGridViewTextBoxColumn();
            Standards.HeaderText = "规格";
            Standards.DataPropertyName = "Standards";
            Standards.Name = "Standards";
            this.dgvChsMdc.Columns.Add(Standards);

            //ID
            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            // This ID column is the field that the ID filter and the scrap filter in
            // GetChsSQLWhere test.
            ID.HeaderText = "ID";
            ID.DataPropertyName = "ID";
            ID.Name = "ID";
            this.dgvChsMdc.Columns.Add(ID);

            //最小库存
            DataGridViewTextBoxColumn MinStorage = new DataGridViewTextBoxColumn();
            MinStorage.HeaderText = "最小库存";
            MinStorage.DataPropertyName = "MinStorage";
            MinStorage.Name = "MinStorage";
            this.dgvChsMdc.Columns.Add(MinStorage);

            //最大库存
            DataGridViewTextBoxColumn MaxStorage = new DataGridViewTextBoxColumn();
            MaxStorage.HeaderText = "最大库存";
            MaxStorage.DataPropertyName = "MaxStorage";
            MaxStorage.Name = "MaxStorage";
            this.dgvChsMdc.Columns.Add(MaxStorage);

            //是否积分
            DataGridViewCheckBoxColumn IsFraction = new DataGridViewCheckBoxColumn();
            IsFraction.HeaderText = "是否积分";
            IsFraction.DataPropertyName = "IsFraction";
            IsFraction.Name = "IsFraction";
            this.dgvChsMdc.Columns.Add(IsFraction);

            //是否打折
            DataGridViewCheckBoxColumn IsDiscount = new DataGridViewCheckBoxColumn();
            IsDiscount.HeaderText = "是否打折";
            IsDiscount.DataPropertyName = "IsDiscount";
            IsDiscount.Name = "IsDiscount";
            this.dgvChsMdc.Columns.Add(IsDiscount);

            //是否停售
            DataGridViewCheckBoxColumn IsUnSell = new DataGridViewCheckBoxColumn();
            IsUnSell.HeaderText = "是否停售";
            IsUnSell.DataPropertyName = "IsUnSell";
            IsUnSell.Name = "IsUnSell";
            this.dgvChsMdc.Columns.Add(IsUnSell);
            //积分基数
            NumEditDataGridViewColumn FractionBase = new NumEditDataGridViewColumn();
            FractionBase.HeaderText = "积分基数";
            FractionBase.DataPropertyName = "FractionBase";
            FractionBase.Name = "FractionBase";
            FractionBase.DecimalLength = 2;
            this.dgvChsMdc.Columns.Add(FractionBase);

            //打折
            NumEditDataGridViewColumn Discount = new NumEditDataGridViewColumn();
            Discount.HeaderText = "打折";
            Discount.DataPropertyName = "Discount";
            Discount.Name = "Discount";
            Discount.DecimalLength = 0;
            this.dgvChsMdc.Columns.Add(Discount);

            //当前库存
            DataGridViewTextBoxColumn Count = new DataGridViewTextBoxColumn();
            Count.HeaderText = "当前库存";
            Count.DataPropertyName = "Count";
            Count.Name = "Count";
            this.dgvChsMdc.Columns.Add(Count);

            //进价
            DataGridViewTextBoxColumn InPrice = new DataGridViewTextBoxColumn();
            // Unlike the medicine grid, both price columns here are plain text columns, so no
            // DecimalLength is set for them.
            InPrice.HeaderText = "进价";
            InPrice.DataPropertyName = "InPrice";
            InPrice.Name = "InPrice";
            this.dgvChsMdc.Columns.Add(InPrice);

            //售价
            DataGridViewTextBoxColumn OutPrice = new DataGridViewTextBoxColumn();
            OutPrice.HeaderText = "售价";
            OutPrice.DataPropertyName = "OutPrice";
            OutPrice.Name = "OutPrice";
            this.dgvChsMdc.Columns.Add(OutPrice);

            //供应厂商
            DataGridViewTextBoxColumn SupplyFactory = new DataGridViewTextBoxColumn();
            SupplyFactory.HeaderText = "供应厂商";
            SupplyFactory.DataPropertyName = "SupplyFactory";
            SupplyFactory.Name = "SupplyFactory";
            this.dgvChsMdc.Columns.Add(SupplyFactory);

            CalendarColumn InStorageDate = new CalendarColumn();
            InStorageDate.HeaderText = "入库时间";
            InStorageDate.DataPropertyName = "InStorageDate";
            InStorageDate.Name = "InStorageDate";
            this.dgvChsMdc.Columns.Add(InStorageDate);

            // As in the medicine grid, layout is applied last, once every named column exists.
            ChsStorageMngColumnOrder();
        }

        /// <summary>
        /// Layout for the Chinese-medicine grid; the search handler calls it again after each
        /// binding.
        /// </summary>
        private void ChsStorageMngColumnOrder()
        {
            //列顺序
            this.dgvChsMdc.Columns["Type"].DisplayIndex = 0;
            // This width does not last, because Type is set again to 70 further down.
            this.dgvChsMdc.Columns["Type"].Width = 100;
            // Indexes run from 0 to 17, one for each of the 18 columns.
            this.dgvChsMdc.Columns["ID"].DisplayIndex = 1;
            this.dgvChsMdc.Columns["Name"].DisplayIndex = 2;
            this.dgvChsMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvChsMdc.Columns["Count"].DisplayIndex = 4;
            this.dgvChsMdc.Columns["InPrice"].DisplayIndex = 5;
            this.dgvChsMdc.Columns["OutPrice"].DisplayIndex = 6;
            this.dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 7;
            this.dgvChsMdc.Columns["Standards"].DisplayIndex = 8;
            this.dgvChsMdc.Columns["MinStorage"].DisplayIndex = 9;
            this.dgvChsMdc.Columns["MaxStorage"].DisplayIndex = 10;
            this.dgvChsMdc.Columns["FractionBase"].DisplayIndex = 11;
            this.dgvChsMdc.Columns["Discount"].DisplayIndex = 12;
            this.dgvChsMdc.Columns["IsFraction"].DisplayIndex = 13;
            this.dgvChsMdc.Columns["IsDiscount"].DisplayIndex = 14;
            this.dgvChsMdc.Columns["IsUnSell"].DisplayIndex = 15;
            this.dgvChsMdc.Columns["SupplyFactory"].DisplayIndex = 16;
            this.dgvChsMdc.Columns["InStorageDate"].DisplayIndex = 17;
            //列宽
            this.dgvChsMdc.Columns["Count"].Width = 60;
            // All 18 columns get an explicit width in this block, so none keeps the default.
            this.dgvChsMdc.Columns["InPrice"].Width = 60;
            this.dgvChsMdc.Columns["OutPrice"].Width = 60;
            this.dgvChsMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvChsMdc.Columns["InStorageDate"].Width = 80;
            this.dgvChsMdc.Columns["Type"].Width = 70;
            this.dgvChsMdc.Columns["Name"].Width = 100;
            this.dgvChsMdc.Columns["Unit"].Width = 40;
            this.dgvChsMdc.Columns["ProductionArea"].Width = 100;
            this.dgvChsMdc.Columns["Standards"].Width = 60;
            this.dgvChsMdc.Columns["IsFraction"].Width = 40;
            this.dgvChsMdc.Columns["IsDiscount"].Width = 40;
            this.dgvChsMdc.Columns["IsUnSell"].Width = 40;
            this.dgvChsMdc.Columns["FractionBase"].Width = 40;
            this.dgvChsMdc.Columns["Discount"].Width = 40;
            this.dgvChsMdc.Columns["MinStorage"].Width = 40;
            this.dgvChsMdc.Columns["MaxStorage"].Width = 40;
            this.dgvChsMdc.Columns["ID"].Width = 60;
            this.dgvChsMdc.RowHeadersWidth = 25;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote, so that a value such as a'b becomes a''b and stays
            // inside the quoted literal it is placed in. A null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取要查询数据的Sql语句
        /// </summary>
        /// <returns>查询数据的Sql语句</returns>
        private string GetSQLWhere()
        {
            // Builds either an empty string or " where " followed by the clauses of the checked
            // filters. Each filter tests whether sqlWhereAdd is still empty, to decide whether its
            // clause needs a leading " and ". Filters whose checkbox is clear add nothing.
            string sql = " where ";
            string code = "";
            string sqlWhereAdd = "";
            if (chkInStorageDate.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    // Only the date parts are compared. When both pickers fall on the same
                    // calendar day, a single equality test is emitted; otherwise the range is
                    // inclusive at both ends.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        // The date is formatted with the current culture's default DateTime text
                        // and wrapped in Cdate for the database to convert.
                        sqlWhereAdd = string.Format("  InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        sqlWhereAdd = string.Format(" InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        sqlWhereAdd += string.Format(" and InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        sqlWhereAdd += string.Format(" and InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
            }

            if (chkProductionFactory.Checked)
            {
                code = "";
                // Tag holds the code of the chosen entry. If Tag is null, code stays empty. If Tag
                // is not a string, the as cast gives null and SqlText turns that into an empty
                // string, so either way the clause becomes ProductionFactoryCode=''.
                if (cboProductionFactory.Tag != null)
                {
                    code = cboProductionFactory.Tag as string;
                }
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" ProductionFactoryCode='{0}'", SqlText(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and ProductionFactoryCode='{0}'", SqlText(code));
                }
            }

            if (chkSupplyFactory.Checked)
            {
                code = "";
                if (cboSupplyFactory.Tag != null)
                {
                    code = cboSupplyFactory.Tag as string;
                }
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" SupplyFactoryCode='{0}'", SqlText(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and SupplyFactoryCode='{0}'", SqlText(code));
                }
            }

            if (chkBarCode.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    // The bar code is the one field in this builder that is qualified with the
                    // table name MdcBatch.
                    sqlWhereAdd = string.Format("  MdcBatch.BarCode='{0}'", SqlText(txtBarCode.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and  MdcBatch.BarCode='{0}'", SqlText(txtBarCode.Text));
                }
            }

            if (chkName.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    // The name must match exactly, because no wildcard is added to the value.
                    sqlWhereAdd = string.Format(" Name='{0}'", SqlText(txtName.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Name='{0}'", SqlText(txtName.Text));
                }
            }

            if (chkBatchNumber.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" BatchNumber='{0}'", SqlText(txtBatchNumber.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and BatchNumber='{0}'", SqlText(txtBatchNumber.Text));
                }
            }

            // chkWork is hidden by the designer, so this clause applies only when that checkbox is
            // shown and checked; the value is the combo box text.
            if (chkWork.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Worker='{0}'", SqlText(txtWork.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Worker='{0}'", SqlText(txtWork.Text));
                }
            }

            // The scrap clause is kept in its own string and appended last. Its leading " and "
            // therefore depends only on whether any earlier clause exists, and the emptiness check
            // below looks at both parts.
            string sqlWhereScrap = "";
            switch (chkScraps.CheckState)
            {
                // Checked adds a like test on the bar code and Unchecked adds the same pattern
                // with not like. Indeterminate, the designer's starting state, adds nothing.
                case CheckState.Checked:
                    if (sqlWhereAdd == "")
                    {
                        sqlWhereScrap += "  MdcBatch.BarCode  like '%*'";
                    }
                    else
                    {
                        sqlWhereScrap += " and  MdcBatch.BarCode  like '%*'";
                    }
                    break;
                case CheckState.Unchecked:
                    if (sqlWhereAdd == "")
                    {
                        sqlWhereScrap += "  MdcBatch.BarCode not like '%*'";
                    }
                    else
                    {
                        sqlWhereScrap += " and  MdcBatch.BarCode not like '%*'";
                    }
                    break;
                case CheckState.Indeterminate:
                    break;
                default:
                    break;
            }

            // When no filter produced a clause, an empty string is returned instead of a bare "
            // where ", so the caller receives no condition at all.
            if (sqlWhereAdd == "" && sqlWhereScrap == "")
            {
                return "";
            }
            // Example: date checked with start and end on different days, bar code a'b, and scraps
            // Indeterminate give " where  InStorageDate >=Cdate('…') and InStorageDate
            // <=Cdate('…') and  MdcBatch.BarCode='a''b'".
            sql = sql + sqlWhereAdd + sqlWhereScrap;
            return sql;
        }

        /// <summary>
        /// Same rules as GetSQLWhere for the Chinese-medicine tab. It tests production area code,
        /// supply code, the table-qualified MdcChsBatch.ID, name and worker, and applies the scrap
        /// pattern to ID. The date filter and its pickers are shared with the other tab because
        /// they sit on the common top panel.
        /// </summary>
        private string GetChsSQLWhere()
        {
            string sql = " where ";
            string code = "";
            string sqlWhereAdd = "";
            if (chkInStorageDate.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        sqlWhereAdd = string.Format(" InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        sqlWhereAdd = string.Format(" InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        sqlWhereAdd += string.Format(" and InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        sqlWhereAdd += string.Format(" and InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
            }

            // As with the factory filters, a null or non-string Tag produces
            // ProductionAreaCode=''.
            if (chkProductionArea.Checked)
            {
                code = "";
                if (cboProductionArea.Tag != null)
                {
                    code = cboProductionArea.Tag as string;
                }
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" ProductionAreaCode='{0}'", SqlText(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and ProductionAreaCode='{0}'", SqlText(code));
                }
            }

            if (chkChsSupplyFactory.Checked)
            {
                code = "";
                if (cboChsSupplyFactory.Tag != null)
                {
                    code = cboChsSupplyFactory.Tag as string;
                }
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" SupplyFactoryCode='{0}'", SqlText(code));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and SupplyFactoryCode='{0}'", SqlText(code));
                }
            }

            if (chkID.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    // ID is compared as quoted text with an exact match.
                    sqlWhereAdd = string.Format("  MdcChsBatch.ID='{0}'", SqlText(txtID.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and  MdcChsBatch.ID='{0}'", SqlText(txtID.Text));
                }
            }

            if (chkChsName.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Name='{0}'", SqlText(txtChsName.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Name='{0}'", SqlText(txtChsName.Text));
                }
            }

            if (chkChsWork.Checked)
            {
                if (sqlWhereAdd == "")
                {
                    sqlWhereAdd = string.Format(" Worker='{0}'", SqlText(txtChsWork.Text));
                }
                else
                {
                    sqlWhereAdd += string.Format(" and Worker='{0}'", SqlText(txtChsWork.Text));
                }
            }

            string sqlWhereChsScrap = "";
            // Assigns the scrap clause rather than appending it; since the string starts empty,
            // the result is the same as in GetSQLWhere.
            switch (chkChsScraps.CheckState)
            {
                case CheckState.Checked:
                    if (sqlWhereAdd == "")
                    {
                        sqlWhereChsScrap = "  MdcChsBatch.ID  like '%*'";
                    }
                    else
                    {
                        sqlWhereChsScrap = " and  MdcChsBatch.ID  like '%*'";
                    }
                    break;
                case CheckState.Unchecked:
                    if (sqlWhereAdd == "")
                    {
                        sqlWhereChsScrap = "  MdcChsBatch.ID not like '%*'";
                    }
                    else
                    {
                        sqlWhereChsScrap = " and  MdcChsBatch.ID not like '%*'";
                    }
                    break;
                case CheckState.Indeterminate:
                    break;
                default:
                    break;
            }

            // An empty string again means no condition, rather than " where " with nothing after
            // it.
            if (sqlWhereAdd == "" && sqlWhereChsScrap == "")
            {
                return "";
            }
            sql = sql + sqlWhereAdd + sqlWhereChsScrap;
            return sql;
        }

        /// <summary>
        /// The designer wires this handler to chkInStorageDate despite its name; it enables or
        /// disables both pickers together.
        /// </summary>
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpStart.Enabled = chkInStorageDate.Checked;
            dtpEnd.Enabled = chkInStorageDate.Checked;
        }

        /// <summary>
        /// Tag and Text are cleared on every toggle, so a re-checked filter starts without a code
        /// and matches an empty code until a new selection sets Tag.
        /// </summary>
        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboProductionFactory.Enabled = chkProductionFactory.Checked;
            cboProductionFactory.Tag = null;
            cboProductionFactory.Text = "";
        }

        /// <summary>
        /// The text is cleared on both check and uncheck, so a re-enabled filter never carries an
        /// old value.
        /// </summary>
        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            txtBarCode.Enabled = chkBarCode.Checked;
            txtBarCode.Text = "";
        }

        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.Enabled = chkSupplyFactory.Checked;
            cboSupplyFactory.Tag = null;
            cboSupplyFactory.Text = "";
        }

        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            txtName.Enabled = chkName.Checked;
            txtName.Text = "";
        }

        /// <summary>
        /// Runs SelectTagCode on every selection change; GetSQLWhere later reads this combo box's
        /// Tag as the code.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// Validates the date range, then queries the active tab and binds the result.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Compares full date-time values. The search is refused when the date filter is
                // checked and start is later than end.
                if (chkInStorageDate.Checked && dtpStart.Value > dtpEnd.Value)
                {
                    error.SetError(dtpStart, "起始日期大于终止日期！");
                    return;
                }
                // Clears the error icon left by an earlier refused search.
                error.SetError(dtpStart, "");

                // The branch is chosen by comparing the page's Name string, so renaming the
                // medicine tab in the designer would send every search to the Chinese-medicine
                // branch.
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    MdcBatchBLL mdcBatch = new MdcBatchBLL();
                    // FindBatch receives the condition text, which may be empty, and its result is
                    // bound directly to the grid.
                    dgvMdc.DataSource = mdcBatch.FindBatch(GetSQLWhere());
                    // Reapplied after binding so the layout matches StorageMngColumnOrder.
                    StorageMngColumnOrder();
                    // The designer disables adding rows, so RowCount is exactly the number of
                    // result rows; export is allowed only when there is at least one.
                    if (dgvMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    // Shows the count of rows found, zero included.
                    lblMessage.Text = string.Format("找到{0}条记录！", dgvMdc.RowCount);
                }
                else
                {
                    MdcChsBatchBLL chsBatch = new MdcChsBatchBLL();
                    // Mirrors the medicine branch, using the Chinese-medicine condition, grid and
                    // layout.
                    dgvChsMdc.DataSource = chsBatch.FindChsBatch(GetChsSQLWhere());
                    ChsStorageMngColumnOrder();
                    if (dgvChsMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    lblMessage.Text = string.Format("找到{0}条记录！", dgvChsMdc.RowCount);
                }
            }
#pragma warning disable CA1031 // 不捕获常规异常类型
            catch (Exception exp)
#pragma warning restore CA1031 // 不捕获常规异常类型
            {
                // Any exception is shown in a message box. If the query itself throws, the grid
                // keeps its previous contents.
                MessageBox.Show(exp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Exports the grid on the active tab. The file name is a prefix followed by yyMMdd, which
        /// is two digits each for year, month and day.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcFind.SelectedTab.Name == "tbpMdc")
                {
                    // ToExcel comes from DataGridExtend; its progress returns through
                    // ExcelCompelete, which Init wires to Completing.
                    this.dgvMdc.ToExcel("当前药品库存" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    dgvChsMdc.ToExcel("当前中药库存" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
#pragma warning disable CA1031 // 不捕获常规异常类型
            catch (Exception exp)
#pragma warning restore CA1031 // 不捕获常规异常类型
            {
                // Export errors are shown the same way as search errors.
                MessageBox.Show(exp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as the medicine combo boxes: GetChsSQLWhere reads Tag after this call.
            cboProductionArea.SelectTagCode();
        }

        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// Same rules as the medicine filter handlers: enable or disable the input and drop any
        /// previous code and text.
        /// </summary>
        private void chkProductionArea_CheckedChanged(object sender, EventArgs e)
        {
            cboProductionArea.Enabled = chkProductionArea.Checked;
            cboProductionArea.Tag = null;
            cboProductionArea.Text = "";
        }

        private void chkChsSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.Enabled = chkChsSupplyFactory.Checked;
            cboChsSupplyFactory.Tag = null;
            cboChsSupplyFactory.Text = "";
        }

        /// <summary>
        /// Clears the ID text on every toggle.
        /// </summary>
        private void chkID_CheckedChanged(object sender, EventArgs e)
        {
            txtID.Enabled = chkID.Checked;
            txtID.Text = "";
        }

        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            txtChsName.Enabled = chkChsName.Checked;
            txtChsName.Text = "";
        }

        private void chkBatchNumber_CheckedChanged(object sender, EventArgs e)
        {
            // Clears the batch number on every toggle; the designer limits it to 16 characters.
            txtBatchNumber.Enabled = chkBatchNumber.Checked;
            txtBatchNumber.Text = "";
        }

        private void chkWork_CheckedChanged(object sender, EventArgs e)
        {
            // The worker controls are hidden, so this handler runs only if they are made visible.
            txtWork.Enabled = chkWork.Checked;
            txtWork.Text = "";
        }

        private void chkChsWork_CheckedChanged(object sender, EventArgs e)
        {
            txtChsWork.Enabled = chkChsWork.Checked;
            txtChsWork.Text = "";
        }

        /// <summary>
        /// btnExcel is shared by both tabs, so on each tab switch its enabled state follows the row
        /// count of the grid on the page now shown. This test compares page objects, while the
        /// search and export handlers compare page Name strings.
        /// </summary>
        private void tbcFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbcFind.SelectedTab == tbpMdc)
            {
                if (dgvMdc.RowCount > 0)
                {
                    btnExcel.Enabled = true;
                }
                else
                {
                    btnExcel.Enabled = false;
                }
            }
            else
            {
                if (dgvChsMdc.RowCount > 0)
                {
                    btnExcel.Enabled = true;
                }
                else
                {
                    btnExcel.Enabled = false;
                }
            }
        }
    }
}
