/*
 * Width and Height are plain ints with no range check, so zero or negative values pass through
 * unchanged.
 */
namespace sydania.Model
{
    /// <summary>
    /// 缩略图尺寸
    /// </summary>
    public class UploadImage
    {
        private int _Width;
        private int _Height;
        public int Width { get { return _Width; } set { _Width = value; } }
        public int Height { get { return _Height; } set { _Height = value; } }
    }
}
