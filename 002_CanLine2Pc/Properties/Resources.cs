/*
 * Every property read builds a new Bitmap, so each caller gets its own object and no image is
 * cached or shared between callers.
 */
using System.Drawing;

namespace CanLine2Pc.Properties
{
    /// <summary>
    /// デザイナが参照する画像 (元の画像がないため空白の 16x16 を返す)
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Settings_12x_16x1 { get { return new Bitmap(16, 16); } }
        internal static Bitmap OpenFile_16x { get { return new Bitmap(16, 16); } }
        internal static Bitmap ItemUpdatedAssociation_16x { get { return new Bitmap(16, 16); } }
    }
}
