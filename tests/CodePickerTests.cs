/*
 * Tests the code picker inside the storage form and on its own. Typing filters the list by code or
 * name within its kind, arrow keys move the selection and stop at the ends, and the chosen code
 * reaches Tag and the search. Each test first resets the database through TestHelper.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.Ctrl;
using CalmeVik.GBMMS.Model;
using Xunit;

namespace CalmeVik.GBMMS.Windows.Find.Tests
{
    public class CodePickerTests
    {
        public CodePickerTests()
        {
            TestHelper.ResetDb();
        }

        /// <summary>
        /// OnKeyDown is protected, so it is called through reflection to simulate a key press
        /// without showing a window.
        /// </summary>
        private static void Press(ComboxChsCode combo, Keys key)
        {
            typeof(ComboxChsCode).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(combo, new object[] { new KeyEventArgs(key) });
        }

        private static string[] Names(ComboxChsCode combo)
        {
            return combo.Items.Cast<Bind>().Select(bind => bind.Name).ToArray();
        }

        [Fact]
        public void TypePickAndSearch()
        {
            using (FindStorageMange form = new FindStorageMange(true, TestHelper.AllRights))
            {
                form.Tick("chkProductionFactory");
                // With the factory condition ticked but nothing picked, the search finds no rows.
                Assert.Empty(form.Find("dgvMdc", "BarCode"));
                ComboxChsCode combo = form.Get<ComboxChsCode>("cboProductionFactory");
                combo.Text = "华北";
                // Typing 华北 leaves one entry, and Down from no selection picks it; the box's Tag
                // then holds SC1, and the search returns 6901 and 6901*.
                Press(combo, Keys.Down);
                Assert.Equal("SC1", combo.Tag);
                Assert.Equal(new[] { "6901", "6901*" }, form.Find("dgvMdc", "BarCode"));
            }
        }

        [Fact]
        public void NarrowsByCodeOrNameWithinItsKinds()
        {
            using (ComboxChsCode combo = new ComboxChsCode { DisplayMember = "Name", ValueMember = "Code", NodeType = "SC", MdcType = 'X' })
            {
                // SC is the code prefix of both western production factories, so both names stay
                // in the list.
                combo.Text = "SC";
                Assert.Equal(new[] { "华北制药", "华东制药" }, Names(combo));
                // Three Downs from no selection reach index 0, then 1; the third runs past the
                // end, keeps the last item, and has no focus control to move to.
                Press(combo, Keys.Down);
                Press(combo, Keys.Down);
                Press(combo, Keys.Down);
                Assert.Equal("华东制药", combo.Text);
                // Up goes back to index 0, and SelectTagCode then reads SC1 from it.
                Press(combo, Keys.Up);
                combo.SelectTagCode();
                Assert.Equal("SC1", combo.Tag);
                // Retyping rebuilds the list, so only 华东制药 remains, nothing is selected and Tag is
                // null.
                combo.Text = "华东";
                Assert.Equal(new[] { "华东制药" }, Names(combo));
                Assert.Null(combo.Tag);
                // GY is a supplier prefix, outside kind SC, so nothing matches.
                combo.Text = "GY";
                Assert.Empty(Names(combo));
            }
        }
    }
}
