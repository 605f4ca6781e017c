// 替身：第三方换肤库 Skin.SkinFrom 的最小替代，不是原库。
// 只保存设计器设置的 Skin* 属性，并把上、下、左、右、四角的皮肤图片和图标画在窗体的 Padding 区域里；
// 标题栏按钮图片只保存不画，窗体保留普通边框，照常移动和关闭。
using System.Drawing;
using System.Windows.Forms;

namespace Skin.SkinFrom
{
    public class SkinFrom : Form
    {
        public SkinFrom()
        {
            ResizeRedraw = true;
        }

        public Image SkinTopImage { get; set; }
        public Image SkinBottonImage { get; set; }
        public Image SkinLeftImage { get; set; }
        public Image SkinRightImage { get; set; }
        public Image SkinLiftTopImage { get; set; }
        public Image SkinRightTopImage { get; set; }
        public Image SkinLeftBottonImage { get; set; }
        public Image SkinRightBottonImage { get; set; }
        public Rectangle SkinDrawIcon { get; set; }
        public Size SkinCloseButSize { get; set; }
        public int SkinFormTop { get; set; }
        public bool SkinIsFormBorderMove { get; set; }
        public Image SkinSetCloseButDownImage { get; set; }
        public Image SkinSetCloseButFocusImage { get; set; }
        public Image SkinSetCloseButNormalImage { get; set; }
        public Image SkinSetMaxButDownImage { get; set; }
        public Image SkinSetMaxButFocusImage { get; set; }
        public Image SkinSetMaxButNormalImage { get; set; }
        public Image SkinSetMiniButDownImage { get; set; }
        public Image SkinSetMiniButFocusImage { get; set; }
        public Image SkinSetMiniButNormalImage { get; set; }
        public Image SkinSetRestButDownImage { get; set; }
        public Image SkinSetRestButFocusImage { get; set; }
        public Image SkinSetRestButNormalImage { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int w = ClientSize.Width, h = ClientSize.Height;
            Padding p = Padding;
            DrawSkin(g, SkinTopImage, 0, 0, w, p.Top);
            DrawSkin(g, SkinBottonImage, 0, h - p.Bottom, w, p.Bottom);
            DrawSkin(g, SkinLeftImage, 0, p.Top, p.Left, h - p.Top - p.Bottom);
            DrawSkin(g, SkinRightImage, w - p.Right, p.Top, p.Right, h - p.Top - p.Bottom);
            DrawCorner(g, SkinLiftTopImage, false, 0, p.Top);
            DrawCorner(g, SkinRightTopImage, true, 0, p.Top);
            DrawCorner(g, SkinLeftBottonImage, false, h - p.Bottom, p.Bottom);
            DrawCorner(g, SkinRightBottonImage, true, h - p.Bottom, p.Bottom);
            if (Icon != null && !SkinDrawIcon.IsEmpty)
                g.DrawIcon(Icon, SkinDrawIcon);
        }

        private void DrawCorner(Graphics g, Image img, bool right, int y, int height)
        {
            if (img != null)
                DrawSkin(g, img, right ? ClientSize.Width - img.Width : 0, y, img.Width, height);
        }

        private static void DrawSkin(Graphics g, Image img, int x, int y, int width, int height)
        {
            if (img != null && width > 0 && height > 0)
                g.DrawImage(img, x, y, width, height);
        }
    }
}
