/*
 * Typed access to the two bitmaps in the assembly's embedded Resources, the export and find button
 * images. Each is loaded by name through one shared ResourceManager.
 */
using System.Drawing;
using System.Resources;

namespace CalmeVik.GBMMS.Windows.Find.Properties
{
    /// <summary>
    /// 强类型资源类：Resources.resx 中的图片（空白占位图）
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource's full name, or every lookup throws
        /// MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager resourceManager =
            new ResourceManager("CalmeVik.GBMMS.Windows.Find.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// 导出按钮图片
        /// </summary>
        internal static Bitmap excel
        {
            // The cast is applied to whatever GetObject returns; a null result stays null.
            get { return (Bitmap)resourceManager.GetObject("excel"); }
        }

        /// <summary>
        /// 查找按钮图片
        /// </summary>
        internal static Bitmap Find
        {
            get { return (Bitmap)resourceManager.GetObject("Find"); }
        }
    }
}
