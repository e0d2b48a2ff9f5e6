/*
 * Builds and runs the search form for stock-in history, for either the medicine tab or the
 * Chinese-medicine tab. Init builds both grids' columns, drops whichever tab pages the
 * configuration and the isMdc flag exclude, and fills the buyer lists and date pickers. Each check
 * box enables its input and resets it. On a search, the matching where-clause builder reads the
 * checked inputs and the shared date range, and the clause is handed to a BLL call whose result is
 * bound to the grid. Export writes the visible grid to Excel and relays the grid's progress
 * through Completed, while the shared export button follows the active tab's row count.
 */
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using System.Data;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Facade;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Windows.Find.Properties;

namespace CalmeVik.GBMMS.Windows.Find
{
    public partial class FindInStorageFrm : Form
    {
        /// <summary>
        /// Signature of the Completed event; the int is the value the grid passes to its
        /// ExcelCompelete event, passed on unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Backing delegate for Completed; it is null until a subscriber is added, which is why
        /// Completing checks it before invoking.
        /// </summary>
        private CompleteHandler completeHandler;
        //完成事件
        public event CompleteHandler Completed
        {
            // Explicit accessors only combine or remove handlers on the private delegate, so
            // subscribers are reached only through Completing.
            add
            {
                completeHandler += value;
            }
            remove
            {
                completeHandler -= value;
            }
        }

        /// <summary>
        /// One instance for the form's lifetime; only SetWork uses it, to read the user list for
        /// the buyer drop-downs.
        /// </summary>
        private UserBLL userBLL = new UserBLL();

        //构造函数
        public FindInStorageFrm(bool isMdc, MdcRoomPermission mdcRoomPermission)
        {
            // InitializeComponent must run before Init, because Init touches the designer-created
            // grids, tabs and combos.
            InitializeComponent();
            Init(isMdc);
            // The "Price" column exists only after Init has built the columns, so these lines must
            // stay after Init. Hiding it depends only on the permission's ViewInPrice flag, on
            // both grids.
            dgvMdc.Columns["Price"].Visible = mdcRoomPermission.ViewInPrice;
            dgvChsMdc.Columns["Price"].Visible = mdcRoomPermission.ViewInPrice;

        }
       /// <summary>
       /// Fills both buyer drop-downs with the "Name" field of every row from GetUserInfo, in table
       /// order. It runs once, from Init.
       /// </summary>
       private void SetWork()
       {
           // Only txtWork's items are cleared before the loop.
           txtWork.Items.Clear();
           DataTable dt= userBLL.GetUserInfo();
           foreach (DataRow dr in dt.Rows)
           {
               txtWork.Items.Add(dr["Name"].ToString());
               txtChsWork.Items.Add(dr["Name"].ToString()); 
           }
       }
        /// <summary>
        /// Runs once from the constructor: columns are built before any tab is removed, so both
        /// grids always get their columns even if their page is later hidden.
        /// </summary>
        private void Init(bool isMdc)
        {
            InitInStorage();
            InitInChsStorage();
            // Pages are removed by configuration first and then by isMdc, so at most one of the
            // two pages remains; for example, isMdc true with Medicine enabled keeps only the
            // medicine page.
            if (!SysDispositionFCD.Medicine)
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            if (!SysDispositionFCD.MedicineChinese)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            // isMdc picks the page that stays, for example false keeps only the Chinese-medicine
            // page.
            if (isMdc)
            {
                tbcFind.TabPages.Remove(tbpChsMdc);
            }
            else
            {
                tbcFind.TabPages.Remove(tbpMdc);
            }
            // Called after the tab pages are settled; it fills the buyer lists on both pages
            // whichever page stays.
            SetWork();
            //初始化combox高度
            cboProductionFactory.Height = 20;
            cboSupplyFactory.Height = 20;
            cboProductionArea.Height = 20;
            cboChsSupplyFactory.Height = 20;
            // Both pickers start on the current moment, so checking the date box without changing
            // them searches a single day (start and end dates are equal).
            dtpStart.Value = DateTime.Now;
            dtpEnd.Value = DateTime.Now;
            // Both grids report export progress to the same Completing method, so Completed
            // subscribers see progress from whichever grid is exporting.
            dgvMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
            dgvChsMdc.ExcelCompelete += new DataGridExtend.ToExcelHandler(Completing);
        }

        /// <summary>
        /// Forwards a grid's export progress value to the Completed subscribers; with no subscriber
        /// it does nothing.
        /// </summary>
        private void Completing(int peresent)
        {
            if (completeHandler != null)
                completeHandler.Invoke(peresent);
        }

        /// <summary>
        /// 初始化入库列头
        /// </summary>
        private void InitInStorage()
        {
            //清除列头
            this.dgvMdc.Columns.Clear();
            //列头不自动产生
            this.dgvMdc.AutoGenerateColumns = false;
            //加入列头
            DataGridViewTextBoxColumn columnType = new DataGridViewTextBoxColumn();
            // Each column's Name is the key that InStorageColumnOrder, the constructor's Price
            // check and the export use; DataPropertyName must match a field in the table
            // FindInStorage returns, since AutoGenerateColumns is off.
            columnType.HeaderText = "分类";
            columnType.DataPropertyName = "Type";
            columnType.Name = "Type";
            columnType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnType);

            DataGridViewTextBoxColumn columnName = new DataGridViewTextBoxColumn();
            columnName.HeaderText = "名称";
            columnName.DataPropertyName = "Name";
            columnName.Name = "Name";
            columnName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnName);

            DataGridViewTextBoxColumn columnUnit = new DataGridViewTextBoxColumn();
            columnUnit.HeaderText = "单位";
            columnUnit.DataPropertyName = "Unit";
            columnUnit.Name = "Unit";
            columnUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnUnit);

            // Count and Price use NumEditDataGridViewColumn so DecimalLength can be set per
            // column: 0 for the count, 2 for the price below.
            NumEditDataGridViewColumn columnNumber = new NumEditDataGridViewColumn();
            columnNumber.HeaderText = "入库数量";
            columnNumber.DataPropertyName = "Count";
            columnNumber.Name = "Count";
            columnNumber.DecimalLength = 0;
            columnNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnNumber);

            NumEditDataGridViewColumn columnPrice = new NumEditDataGridViewColumn();
            columnPrice.HeaderText = "采购单价";
            columnPrice.DataPropertyName = "Price";
            columnPrice.Name = "Price";
            columnPrice.DecimalLength = 2;
            columnPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnPrice);

            DataGridViewTextBoxColumn columnProductionFactory = new DataGridViewTextBoxColumn();
            columnProductionFactory.HeaderText = "生产厂商";
            columnProductionFactory.DataPropertyName = "ProductionFactory";
            columnProductionFactory.Name = "ProductionFactory";
            columnProductionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnProductionFactory);

            DataGridViewTextBoxColumn columnLicenseTitle = new DataGridViewTextBoxColumn();
            columnLicenseTitle.HeaderText = "批准文号";
            columnLicenseTitle.DataPropertyName = "LicenseTitle";
            columnLicenseTitle.Name = "LicenseTitle";
            columnLicenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnLicenseTitle);

            DataGridViewTextBoxColumn columnStandards = new DataGridViewTextBoxColumn();
            columnStandards.HeaderText = "规格";
            columnStandards.DataPropertyName = "Standards";
            columnStandards.Name = "Standards";
            columnStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnStandards);

            DataGridViewTextBoxColumn columnBatchNumber = new DataGridViewTextBoxColumn();
            columnBatchNumber.HeaderText = "产品批号";
            columnBatchNumber.DataPropertyName = "BatchNumber";
            columnBatchNumber.Name = "BatchNumber";
            columnBatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnBatchNumber);

            // Date fields use CalendarColumn; sorting is turned off on every column, as on the
            // others.
            CalendarColumn columnProductionDate = new CalendarColumn();
            columnProductionDate.HeaderText = "生产日期";
            columnProductionDate.DataPropertyName = "ProductionDate";
            columnProductionDate.Name = "ProductionDate";
            columnProductionDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnProductionDate);

            CalendarColumn columnEffectiveDate = new CalendarColumn();
            columnEffectiveDate.HeaderText = "有效日期";
            columnEffectiveDate.DataPropertyName = "EffectiveDate";
            columnEffectiveDate.Name = "EffectiveDate";
            columnEffectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnEffectiveDate);

            DataGridViewTextBoxColumn columnSupplyFactory = new DataGridViewTextBoxColumn();
            columnSupplyFactory.HeaderText = "供应厂商";
            columnSupplyFactory.DataPropertyName = "SupplyFactory";
            columnSupplyFactory.Name = "SupplyFactory";
            columnSupplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnSupplyFactory);

            // This column shows the "InDate" field under the header 计划时间, separate from
            // InStorageDate below.
            CalendarColumn columndInPlanDate = new CalendarColumn();
            columndInPlanDate.HeaderText = "计划时间";
            columndInPlanDate.DataPropertyName = "InDate";
            columndInPlanDate.Name = "InDate";
            columndInPlanDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columndInPlanDate);

            CalendarColumn columnInStorageDate = new CalendarColumn();
            columnInStorageDate.HeaderText = "入库时间";
            columnInStorageDate.DataPropertyName = "InStorageDate";
            columnInStorageDate.Name = "InStorageDate";
            columnInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnInStorageDate);

            DataGridViewTextBoxColumn columnBarCode = new DataGridViewTextBoxColumn();
            columnBarCode.HeaderText = "条形码";
            columnBarCode.DataPropertyName = "BarCode";
            columnBarCode.Name = "BarCode";
            columnBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnBarCode);

            DataGridViewTextBoxColumn columnWorker = new DataGridViewTextBoxColumn();
            columnWorker.HeaderText = "采购人员";
            columnWorker.DataPropertyName = "Worker";
            columnWorker.Name = "Worker";
            columnWorker.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvMdc.Columns.Add(columnWorker);

            // Applies display order and widths once the column set is complete, because the
            // lookups by name need every column to exist.
            InStorageColumnOrder();
        }
        /// <summary>
        /// Re-applied after every search in btnFind_Click, so the order and widths here are the
        /// ones in force after each new bind. Each lookup is by column Name, so renaming a column
        /// in InitInStorage without changing it here throws.
        /// </summary>
        private void InStorageColumnOrder()
        {
            // DisplayIndex values 0 to 14 fix the left-to-right order independently of the order
            // the columns were added in.
            this.dgvMdc.Columns["Type"].DisplayIndex = 0;
            this.dgvMdc.Columns["Name"].DisplayIndex = 1;
            this.dgvMdc.Columns["Unit"].DisplayIndex = 2;
            this.dgvMdc.Columns["Count"].DisplayIndex = 3;
            this.dgvMdc.Columns["Price"].DisplayIndex = 4;
            this.dgvMdc.Columns["ProductionFactory"].DisplayIndex = 5;
            this.dgvMdc.Columns["LicenseTitle"].DisplayIndex = 6;
            this.dgvMdc.Columns["Standards"].DisplayIndex = 7;
            this.dgvMdc.Columns["BatchNumber"].DisplayIndex = 8;
            this.dgvMdc.Columns["ProductionDate"].DisplayIndex = 9;
            this.dgvMdc.Columns["EffectiveDate"].DisplayIndex = 10;
            this.dgvMdc.Columns["SupplyFactory"].DisplayIndex = 11;
            this.dgvMdc.Columns["InDate"].DisplayIndex = 12;
            this.dgvMdc.Columns["BarCode"].DisplayIndex = 13;
            this.dgvMdc.Columns["Worker"].DisplayIndex = 14;
            //字段列宽
            this.dgvMdc.Columns["Type"].Width = 70;
            // Only some columns get an explicit width; the rest keep the grid's default width.
            this.dgvMdc.Columns["Name"].Width = 100;
            this.dgvMdc.Columns["Unit"].Width = 40;
            this.dgvMdc.Columns["Count"].Width = 60;
            this.dgvMdc.Columns["Price"].Width = 60;
            this.dgvMdc.Columns["ProductionFactory"].Width = 100;
            this.dgvMdc.Columns["LicenseTitle"].Width = 60;
            this.dgvMdc.Columns["Standards"].Width = 60;
            this.dgvMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvMdc.Columns["InDate"].Width = 70;
            // Row header width is set here rather than in the designer, so it is also re-applied
            // after each search.
            this.dgvMdc.RowHeadersWidth = 25;//行头宽度
        }
        /// <summary>
        /// 初始化中药入库列头
        /// </summary>
        private void InitInChsStorage()
        {
            //清除列头
            this.dgvChsMdc.Columns.Clear();
            //列头不自动产生
            this.dgvChsMdc.AutoGenerateColumns = false;
            // Same pattern as InitInStorage: fixed columns, no auto-generation, each bound by
            // DataPropertyName to a field returned by FindInChsStorage.
            DataGridViewTextBoxColumn columnType = new DataGridViewTextBoxColumn();
            columnType.HeaderText = "分类";
            columnType.DataPropertyName = "Type";
            columnType.Name = "Type";
            columnType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnType);

            DataGridViewTextBoxColumn columnName = new DataGridViewTextBoxColumn();
            columnName.HeaderText = "名称";
            columnName.DataPropertyName = "Name";
            columnName.Name = "Name";
            columnName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnName);

            DataGridViewTextBoxColumn columnUnit = new DataGridViewTextBoxColumn();
            columnUnit.HeaderText = "单位";
            columnUnit.DataPropertyName = "Unit";
            columnUnit.Name = "Unit";
            columnUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnUnit);

            // Count keeps DecimalLength 0, as in the medicine grid.
            NumEditDataGridViewColumn columnNumber = new NumEditDataGridViewColumn();
            columnNumber.HeaderText = "入库数量";
            columnNumber.DataPropertyName = "Count";
            columnNumber.Name = "Count";
            columnNumber.DecimalLength = 0;
            columnNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnNumber);

            // The Chinese-medicine price uses DecimalLength 4, against 2 in the medicine grid.
            NumEditDataGridViewColumn columnPrice = new NumEditDataGridViewColumn();
            columnPrice.HeaderText = "采购单价";
            columnPrice.DataPropertyName = "Price";
            columnPrice.Name = "Price";
            columnPrice.DecimalLength = 4;
            columnPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnPrice);

            // 产地 takes the place of the medicine grid's manufacturer, licence, batch and date
            // columns; this grid has no BarCode column.
            DataGridViewTextBoxColumn columnProductionArea = new DataGridViewTextBoxColumn();
            columnProductionArea.HeaderText = "产地";
            columnProductionArea.DataPropertyName = "ProductionArea";
            columnProductionArea.Name = "ProductionArea";
            columnProductionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnProductionArea);

            DataGridViewTextBoxColumn columnStandards = new DataGridViewTextBoxColumn();
            columnStandards.HeaderText = "规格";
            columnStandards.DataPropertyName = "Standards";
            columnStandards.Name = "Standards";
            columnStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnStandards);

            DataGridViewTextBoxColumn columnSupplyFactory = new DataGridViewTextBoxColumn();
            columnSupplyFactory.HeaderText = "供应厂商";
            columnSupplyFactory.DataPropertyName = "SupplyFactory";
            columnSupplyFactory.Name = "SupplyFactory";
            columnSupplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnSupplyFactory);

            CalendarColumn columndInPlanDate = new CalendarColumn();
            columndInPlanDate.HeaderText = "计划时间";
            columndInPlanDate.DataPropertyName = "InDate";
            columndInPlanDate.Name = "InDate";
            columndInPlanDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columndInPlanDate);

            CalendarColumn columnInStorageDate = new CalendarColumn();
            columnInStorageDate.HeaderText = "入库时间";
            columnInStorageDate.DataPropertyName = "InStorageDate";
            columnInStorageDate.Name = "InStorageDate";
            columnInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnInStorageDate);

            // The variable name repeats the medicine grid's, but this column holds the "ChsMdcID"
            // field under the header "ID", and it is the field the where clause filters on.
            DataGridViewTextBoxColumn columnBarCode = new DataGridViewTextBoxColumn();
            columnBarCode.HeaderText = "ID";
            columnBarCode.DataPropertyName = "ChsMdcID";
            columnBarCode.Name = "ChsMdcID";
            columnBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnBarCode);

            DataGridViewTextBoxColumn columnWorker = new DataGridViewTextBoxColumn();
            columnWorker.HeaderText = "采购人员";
            columnWorker.DataPropertyName = "Worker";
            columnWorker.Name = "Worker";
            columnWorker.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChsMdc.Columns.Add(columnWorker);

            // Called once the column set is complete, since the name lookups in it need every
            // column to exist.
            InChsStorageColumnOrder();
        }
        /// <summary>
        /// Re-applied after each Chinese-medicine search in btnFind_Click; every lookup is by
        /// column Name, so names must match InitInChsStorage.
        /// </summary>
        private void InChsStorageColumnOrder()
        {
            // Type's width is set to 100 here and then to 70 further down, so 70 is what stays in
            // effect.
            this.dgvChsMdc.Columns["Type"].DisplayIndex = 0;
            this.dgvChsMdc.Columns["Type"].Width = 100;
            this.dgvChsMdc.Columns["Name"].DisplayIndex = 1;
            // Count comes before Unit here, the reverse of the medicine grid's order.
            this.dgvChsMdc.Columns["Count"].DisplayIndex = 2;
            this.dgvChsMdc.Columns["Unit"].DisplayIndex = 3;
            this.dgvChsMdc.Columns["Price"].DisplayIndex = 4;
            this.dgvChsMdc.Columns["ProductionArea"].DisplayIndex = 5;
            this.dgvChsMdc.Columns["Standards"].DisplayIndex = 6;
            this.dgvChsMdc.Columns["SupplyFactory"].DisplayIndex = 7;
            this.dgvChsMdc.Columns["InDate"].DisplayIndex = 8;
            this.dgvChsMdc.Columns["ChsMdcID"].DisplayIndex = 9;
            this.dgvChsMdc.Columns["Worker"].DisplayIndex = 10;
            this.dgvChsMdc.Columns["Type"].Width = 70;
            this.dgvChsMdc.Columns["Name"].Width = 100;
            this.dgvChsMdc.Columns["Unit"].Width = 40;
            this.dgvChsMdc.Columns["Count"].Width = 60;
            this.dgvChsMdc.Columns["Price"].Width = 60;
            this.dgvChsMdc.Columns["ProductionArea"].Width = 100;
            this.dgvChsMdc.Columns["Standards"].Width = 60;
            this.dgvChsMdc.Columns["SupplyFactory"].Width = 100;
            this.dgvChsMdc.Columns["InDate"].Width = 70;
            this.dgvChsMdc.Columns["Worker"].Width = 70;
            this.dgvChsMdc.RowHeadersWidth = 25;//行头宽度
        }
        #region 查找SQL
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string, so a combo Tag that is null or not a string ends up as
            // '' in the clause.
            if (value == null)
                return "";
            // Doubles each single quote so the value stays inside its quoted literal, for example
            // O'Brien becomes O''Brien.
            return value.Replace("'", "''");
        }
        /// <summary>
        /// 生成查找入库SQL
        /// </summary>
        /// <returns></returns>
        private string GetSQLWhere()
        {
            // Builds the medicine where clause: each checked filter adds one equality, joined by "
            // and ", and a fixed BarCode condition is always appended. For example, with only 名称
            // checked and the text X, the result is " where  Name='X' and BarCode not like '%*'".
            string SQLWhere = " where ";
            // Reset to "" before each combo filter so a code from a previous filter is not reused.
            string strCode = "";//编码
            // Holds the conditions collected so far; the check for an empty string decides whether
            // the next condition needs a leading " and ".
            string strSQL = "";

            //入库日期
            if (chkInStorageDate.Checked)
            {
                // The date filter is the first one checked, so strSQL is still empty here.
                if (strSQL == "")
                {
                    // Only the Date parts are compared, so pickers on the same day with different
                    // times give one equality test rather than a range.
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        // The date is put into the text with String.Format's default DateTime
                        // formatting under the current culture, and the database's Cdate converts
                        // that text back into a date.
                        strSQL = String.Format("  InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        // Both ends are inclusive, for example dates a and b give InStorageDate >=
                        // a and InStorageDate <= b.
                        strSQL = String.Format(" InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        strSQL += String.Format(" and InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        strSQL += String.Format(" and InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
            }
            //生产厂商
            if (chkProductionFactory.Checked)
            {
                strCode = "";
                // The code comes from the combo's Tag, not its Text. The check handler sets Tag to
                // null, so a checked filter with no selection searches for
                // ProductionFactoryCode=''.
                if (this.cboProductionFactory.Tag != null)
                {
                    // The as cast yields null for a non-string Tag, which SqlText then turns into
                    // ''.
                    strCode = this.cboProductionFactory.Tag as string;
                }
                if (strSQL == "")
                {
                    // Every text filter is an exact equality, not a LIKE; for example the name box
                    // must match the whole stored Name.
                    strSQL = String.Format(" ProductionFactoryCode='{0}'", SqlText(strCode));
                }
                else
                {
                    strSQL += String.Format(" and ProductionFactoryCode='{0}'", SqlText(strCode));
                }
            }
            //供应厂商
            if (chkSupplyFactory.Checked)
            {
                strCode = "";
                if (this.cboSupplyFactory.Tag != null)
                {
                    strCode = this.cboSupplyFactory.Tag as string;
                }
                if (strSQL == "")
                {
                    strSQL = String.Format(" SupplyFactoryCode='{0}'", SqlText(strCode));
                }
                else
                {
                    strSQL += String.Format(" and SupplyFactoryCode='{0}'", SqlText(strCode));
                }
            }
            //条形码
            if (chkBarCode.Checked)
            {
                // The bar code is compared exactly as typed; txtBarCode's MaxLength of 20 limits
                // what can be entered.
                if (strSQL == "")
                {
                    strSQL = String.Format(" BarCode='{0}'", SqlText(txtBarCode.Text));
                }
                else
                {
                    strSQL += String.Format(" and BarCode='{0}'", SqlText(txtBarCode.Text));
                }
            }
            // 名称
            if (chkName.Checked)
            {
                if (strSQL == "")
                {
                    strSQL = String.Format(" Name='{0}'", SqlText(txtName.Text));
                }
                else
                {
                    strSQL += String.Format(" and Name='{0}'", SqlText(txtName.Text));
                }
            }
            //产品批号
            if (chkBatchNumber.Checked)
            {
                if (strSQL == "")
                {
                    strSQL = String.Format(" BatchNumber='{0}'", SqlText(txtBatchNumber.Text));
                }
                else
                {
                    strSQL += String.Format(" and BatchNumber='{0}'", SqlText(txtBatchNumber.Text));
                }
            }
            //采购人员
            if (chkWork.Checked)
            {
                if (strSQL == "")
                {
                    strSQL = String.Format(" Worker='{0}'", SqlText(txtWork.Text));
                }
                else
                {
                    strSQL += String.Format(" and Worker='{0}'", SqlText(txtWork.Text));
                }
            }
            // With no filter checked the clause still holds the BarCode condition, so the query
            // never runs without a where clause.
            if (strSQL == "")
                return  SQLWhere+" BarCode not like '%*'";
            // The BarCode condition is joined to every result, so it applies on top of whatever
            // the user selected.
            SQLWhere = SQLWhere + strSQL + " and BarCode not like '%*'";
            return SQLWhere;
        }
        /// <summary>
        /// 生成查找中药入库SQL
        /// </summary>
        /// <returns></returns>
        private string GetChsSQLWhere()
        {
            // Builds the Chinese-medicine clause the same way as GetSQLWhere, but from the Chinese
            // page's inputs and with ChsMdcID in the fixed trailing condition. The date filter is
            // shared with the medicine page because both pages use the one date picker pair.
            string SQLWhere = " where ";
            string strCode = "";//编码
            string strSQL = "";

            //入库日期
            if (chkInStorageDate.Checked)
            {
                if (strSQL == "")
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        strSQL = String.Format(" InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        strSQL = String.Format(" InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}')", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
                else
                {
                    if (dtpStart.Value.Date == dtpEnd.Value.Date)
                    {
                        strSQL += String.Format(" and InStorageDate=Cdate('{0}')", dtpStart.Value.Date);
                    }
                    else
                    {
                        strSQL += String.Format(" and InStorageDate >=Cdate('{0}') and InStorageDate <=Cdate('{1}') ", dtpStart.Value.Date, dtpEnd.Value.Date);
                    }
                }
            }
            //产地
            if (chkProductionArea.Checked)
            {
                strCode = "";
                // Tag is reset to null by chkProductionArea_CheckedChanged, so an unpicked area
                // searches for ProductionAreaCode=''.
                if (this.cboProductionArea.Tag != null)
                {
                    strCode = this.cboProductionArea.Tag as string;
                }
                if (strSQL == "")
                {
                    strSQL = String.Format(" ProductionAreaCode='{0}'", SqlText(strCode));
                }
                else
                {
                    strSQL += String.Format(" and ProductionAreaCode='{0}'", SqlText(strCode));
                }
            }
            //供应厂商
            if (chkChsSupplyFactory.Checked)
            {
                strCode = "";
                if (this.cboChsSupplyFactory.Tag != null)
                {
                    strCode = this.cboChsSupplyFactory.Tag as string;
                }
                if (strSQL == "")
                {
                    strSQL = String.Format(" SupplyFactoryCode='{0}'", SqlText(strCode));
                }
                else
                {
                    strSQL += String.Format(" and SupplyFactoryCode='{0}'", SqlText(strCode));
                }
            }
            // ID
            if (chkID.Checked)
            {
                if (strSQL == "")
                {
                    // The ID is compared as a quoted string, so it must match ChsMdcID's stored
                    // text exactly.
                    strSQL = String.Format(" ChsMdcID='{0}'", SqlText(txtID.Text));
                }
                else
                {
                    strSQL += String.Format(" and ChsMdcID='{0}'", SqlText(txtID.Text));
                }
            }
            // 名称
            if (chkChsName.Checked)
            {
                if (strSQL == "")
                {
                    strSQL = String.Format(" Name='{0}'", SqlText(txtChsName.Text));
                }
                else
                {
                    strSQL += String.Format(" and Name='{0}'", SqlText(txtChsName.Text));
                }
            }
            //采购人员
            if (chkChsWork.Checked)
            {
                if (strSQL == "")
                {
                    strSQL = String.Format(" Worker='{0}'", SqlText(txtChsWork.Text));
                }
                else
                {
                    strSQL += String.Format(" and Worker='{0}'", SqlText(txtChsWork.Text));
                }
            }
            // With no filter checked the result is " where  ChsMdcID not like '%*'", so a where
            // clause is always produced.
            if (strSQL == "")
                return  SQLWhere+" ChsMdcID not like '%*'";
            SQLWhere = SQLWhere + strSQL + " and ChsMdcID not like '%*'";
            return SQLWhere;
        }
        #endregion 

        #region 药品查询字段操作

        //日期
        private void chkInPlanDate_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to chkInStorageDate in the designer; the pickers' values are kept when the box
            // is unchecked, unlike the other filters, which clear their inputs.
            dtpStart.Enabled = chkInStorageDate.Checked;
            dtpEnd.Enabled = chkInStorageDate.Checked;
        }
        /// <summary>
        /// Runs on both checking and unchecking: the combo is enabled only while checked, and its
        /// Tag and Text are cleared each time, so turning a filter back on starts with no selected
        /// code.
        /// </summary>
        private void chkProductionFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboProductionFactory.Enabled = chkProductionFactory.Checked;
            // Clearing Tag matters because GetSQLWhere reads the code from Tag and not from the
            // visible text.
            cboProductionFactory.Tag = null;
            cboProductionFactory.Text = "";
        }
        //条形码
        private void chkBarCode_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing on every toggle means a filter that is unchecked and checked again starts
            // empty.
            txtBarCode.Enabled = chkBarCode.Checked;
            txtBarCode.Text = "";
        }
        //供应厂商
        private void chkSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.Enabled = chkSupplyFactory.Checked;
            cboSupplyFactory.Tag = null;
            cboSupplyFactory.Text = "";
        }
        //药品名称
        private void chkName_CheckedChanged(object sender, EventArgs e)
        {
            txtName.Enabled = chkName.Checked;
            txtName.Text = "";
        }
        /// <summary>
        /// Runs whenever the selection changes; SelectTagCode is the combo's own method, called
        /// before GetSQLWhere later reads the code from Tag.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }
        #endregion

        #region 查询，导出

        /// <summary>
        /// Checks the date range, builds the clause for the active tab, binds the BLL result to
        /// that tab's grid, then re-applies column layout, sets the export button and reports the
        /// row count. Any exception, from building the clause to binding the grid, is shown in a
        /// message box and leaves the previous grid contents in place.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                //入库日期
                if (chkInStorageDate.Checked && dtpStart.Value > dtpEnd.Value)
                {
                    // The test compares full DateTime values, time included, while the where
                    // clause uses only the Date parts. The search stops here with the error icon
                    // beside dtpStart.
                    error.SetError(dtpStart, "起始日期大于终止日期！");
                    return;
                }
                // An empty message removes any error icon left by an earlier invalid range.
                error.SetError(dtpStart, "");
                // The active tab is found by the page's Name string, so renaming tbpMdc in the
                // designer sends every search to the Chinese-medicine branch.
                if (tbcFind.SelectedTab.Name == "tbpMdc")//药品
                {
                    InStorageHistoryBLL bll = new InStorageHistoryBLL();
                    // The clause string is built fresh from the current inputs on each click and
                    // passed whole to FindInStorage.
                    dgvMdc.DataSource = bll.FindInStorage(this.GetSQLWhere());
                    // Re-applied after binding so the order and widths from InStorageColumnOrder
                    // hold for the new data.
                    InStorageColumnOrder();
                    // AllowUserToAddRows is off on this grid, so RowCount counts only result rows
                    // and export is enabled only when there is data.
                    if (dgvMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    // The count shown is the grid's row count after binding, for example "找到3条记录！"
                    // for three rows.
                    lblMessage.Text = String.Format("找到{0}条记录！", dgvMdc.RowCount.ToString());
                }
                else//中药
                {

                    // Same steps as the medicine branch, using the Chinese-medicine BLL, clause
                    // builder and grid.
                    InChsStorageHistoryBLL bll = new InChsStorageHistoryBLL();
                    // GetChsSQLWhere reads only the Chinese page's inputs and the shared date
                    // pickers.
                    dgvChsMdc.DataSource = bll.FindInChsStorage(GetChsSQLWhere());
                    InChsStorageColumnOrder();
                    if (dgvChsMdc.RowCount > 0)
                    {
                        btnExcel.Enabled = true;
                    }
                    else
                    {
                        btnExcel.Enabled = false;
                    }
                    lblMessage.Text = String.Format("找到{0}条记录！", dgvChsMdc.RowCount.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception's message is shown with the title 异常 and the method returns
                // normally.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Exports the grid on the active tab; progress reaches Completed subscribers through
            // Completing.
            try
            {
                // Uses the same name test as btnFind_Click, so both handlers agree on which grid
                // belongs to the active tab.
                if (tbcFind.SelectedTab.Name == "tbpMdc")//药品
                {
                    // Only the medicine branch copies the form's cursor onto the grid before
                    // exporting.
                    this.dgvMdc.Cursor = this.Cursor;
                    // The file name is the fixed prefix followed by the current date as two-digit
                    // year, month and day; the form is passed to ToExcel as the second argument.
                    this.dgvMdc.ToExcel("药品入库历史" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else//中药
                {
                    // The Chinese-medicine export uses its own prefix with the same date suffix.
                    dgvChsMdc.ToExcel("中药入库历史" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 中药查询字段操作

        /// <summary>
        /// Same role as the medicine combos' handlers: SelectTagCode runs on each selection change,
        /// and GetChsSQLWhere later reads the code from Tag.
        /// </summary>
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionArea.SelectTagCode();
        }

        private void cboChsSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// Clears Tag and Text on every toggle so a re-checked area filter searches for '' until a
        /// new item is picked.
        /// </summary>
        private void chkProductionArea_CheckedChanged(object sender, EventArgs e)
        {
            cboProductionArea.Enabled = chkProductionArea.Checked;
            cboProductionArea.Tag = null;
            cboProductionArea.Text = "";
        }

        /// <summary>
        /// Same reset as chkSupplyFactory_CheckedChanged but for the Chinese page's supplier combo,
        /// whose Tag GetChsSQLWhere reads.
        /// </summary>
        private void chkChsSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            cboChsSupplyFactory.Enabled = chkChsSupplyFactory.Checked;
            cboChsSupplyFactory.Tag = null;
            cboChsSupplyFactory.Text = "";
        }
        //ID
        private void chkID_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the ID box on every toggle means a re-checked ID filter searches for
            // ChsMdcID='' until text is entered.
            txtID.Enabled = chkID.Checked;
            txtID.Text = "";
        }
        //名称
        private void chkChsName_CheckedChanged(object sender, EventArgs e)
        {
            txtChsName.Enabled = chkChsName.Checked;
            txtChsName.Text = "";
        }

        /// <summary>
        /// Batch number is a medicine-page filter even though it sits in this region; GetSQLWhere
        /// reads its text.
        /// </summary>
        private void chkBatchNumber_CheckedChanged(object sender, EventArgs e)
        {
            txtBatchNumber.Enabled = chkBatchNumber.Checked;   
            txtBatchNumber.Text = "";
        }

        /// <summary>
        /// Clearing Text also drops any buyer chosen from the list, so a re-checked filter searches
        /// for Worker=''.
        /// </summary>
        private void chkWork_CheckedChanged(object sender, EventArgs e)
        {
            txtWork.Enabled = chkWork.Checked;
            txtWork.Text = "";
        }

        /// <summary>
        /// Chinese-page counterpart of chkWork_CheckedChanged, read by GetChsSQLWhere.
        /// </summary>
        private void chkChsWork_CheckedChanged(object sender, EventArgs e)
        {
            txtChsWork.Enabled = chkChsWork.Checked;
            txtChsWork.Text = "";
        }
        #endregion

        //tab切换时判断可用性
        private void tbcFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The export button is shared by both pages, so switching tabs re-derives its state
            // from the newly shown grid's row count. This compares the page object, while
            // btnFind_Click compares the page's Name.
            if (tbcFind.SelectedTab == tbpMdc)//药品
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
            else//中药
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
