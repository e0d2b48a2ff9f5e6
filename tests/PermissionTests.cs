/*
 * Tests that each of the three search forms shows or hides its price columns by MdcRoomPermission,
 * on both the western and Chinese grids. Each case grants exactly one of the two rights, so a
 * column tied to the wrong flag fails one of them.
 */
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using Xunit;

namespace CalmeVik.GBMMS.Windows.Find.Tests
{
    public class PermissionTests
    {
        public PermissionTests()
        {
            TestHelper.ResetDb();
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void PriceColumnsFollowPermission(bool inPrice, bool outPrice)
        {
            MdcRoomPermission permission = new MdcRoomPermission { ViewInPrice = inPrice, ViewOutPrice = outPrice };
            using (FindInStorageFrm inStorage = new FindInStorageFrm(true, permission))
            using (FindSellFrm sell = new FindSellFrm(true, permission))
            using (FindStorageMange storage = new FindStorageMange(true, permission))
            {
                // Both grids are checked, although each form was opened for the western page.
                foreach (string grid in new[] { "dgvMdc", "dgvChsMdc" })
                {
                    // Stock-in has only the purchase price column, Price; selling has only
                    // OutPrice; current storage has both InPrice and OutPrice.
                    Assert.Equal(inPrice, inStorage.Get<DataGridView>(grid).Columns["Price"].Visible);
                    Assert.Equal(outPrice, sell.Get<DataGridView>(grid).Columns["OutPrice"].Visible);
                    Assert.Equal(inPrice, storage.Get<DataGridView>(grid).Columns["InPrice"].Visible);
                    Assert.Equal(outPrice, storage.Get<DataGridView>(grid).Columns["OutPrice"].Visible);
                }
            }
        }
    }
}
