/*
 * A combo box that fills itself from ChsCode as the user types. Each text change reloads the codes
 * of its NodeType and MdcType kind and keeps those whose code or name starts with the text. Up and
 * Down move through the list, and past either end they hand focus to FoucUpContrl or
 * FoucDownContrl. The picking flag stops the control's own list and selection changes from
 * refiltering, and SelectTagCode copies the chosen code into Tag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Ctrl
{
    /// <summary>
    /// 编码选择框：列出 NodeType、MdcType 类的编码，输入的文字筛出编码或名称以它开头的条目，方向键选取，
    /// 越过首尾时转到 FoucUpContrl、FoucDownContrl
    /// </summary>
    public class ComboxChsCode : ComboBox
    {
        private ChsCodeBLL chsCodeBLL = new ChsCodeBLL();
        /// <summary>
        /// Set while the control changes Items or SelectedIndex itself. Those changes can raise
        /// OnTextChanged again, and the flag keeps them from rebuilding the list in mid-change.
        /// </summary>
        private bool picking;

        /// <summary>
        /// 编码类别：SC 生产厂商，GY 供应厂商，CD 产地
        /// </summary>
        public string NodeType { get; set; }

        /// <summary>
        /// 药品类别：X 西药，Z 中药
        /// </summary>
        public char MdcType { get; set; }

        public Control FoucUpContrl { get; set; }

        public Control FoucDownContrl { get; set; }

        public Control FoucLeftContrl { get; set; }

        public Control FoucRightContrl { get; set; }

        public Control FoucEnterContrl { get; set; }

        /// <summary>
        /// 把选中条目的编码放入 Tag，没有选中时为 null
        /// </summary>
        public void SelectTagCode()
        {
            Bind bind = SelectedItem as Bind;
            // With no selection, or an item that is not a Bind, Tag becomes null.
            Tag = bind == null ? null : bind.Code;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (picking)
            {
                return;
            }
            picking = true;
            // The typed text is read before the list is cleared, so the filter uses what the user
            // entered.
            string text = Text;
            Items.Clear();
            // Queries the database on every change. The prefix match ignores case and checks
            // either field: with kind SC, typing SC keeps every SC code, and typing 华东 keeps only
            // names starting with it. Empty text keeps every entry.
            Items.AddRange(chsCodeBLL.GetChsCode(NodeType, MdcType)
                .Where(bind => bind.Code.StartsWith(text, StringComparison.OrdinalIgnoreCase)
                    || bind.Name.StartsWith(text, StringComparison.OrdinalIgnoreCase))
                .ToArray());
            picking = false;
            // After a rebuild no item is selected, so typing clears any earlier pick from Tag.
            SelectTagCode();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Down is +1, Up is -1, and any other key is 0 and goes to the base handling.
            int step = e.KeyCode == Keys.Down ? 1 : e.KeyCode == Keys.Up ? -1 : 0;
            if (step == 0)
            {
                base.OnKeyDown(e);
                return;
            }
            // Marked handled so the base ComboBox does not move the selection a second time.
            e.Handled = true;
            // From no selection (-1), Down lands on index 0, while Up gives -2 and so moves focus
            // up.
            int index = SelectedIndex + step;
            if (index >= 0 && index < Items.Count)
            {
                picking = true;
                // With picking set, the text change from this selection does not refilter the
                // list; Tag is not updated here, only by SelectTagCode.
                SelectedIndex = index;
                picking = false;
            }
            else
            {
                // Past either end the selection stays as it is, and focus moves only if a
                // neighbouring control is set.
                Control next = step < 0 ? FoucUpContrl : FoucDownContrl;
                if (next != null)
                {
                    next.Focus();
                }
            }
        }
    }
}
