/*
 * Shapes a control to a bitmap. The control takes the bitmap's size and background image, and its
 * Region is built from the bitmap's pixels that differ from the top-left pixel's color. Forms also
 * lose their border and grow by 15 by 35 pixels, buttons lose their text, and any other control is
 * only resized.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace TALNEVO
{
    public class BitmapRegion
    {
        public BitmapRegion()
        { }

        //要转换Bitmap到成成形的窗体
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            // If either argument is null, the control is left unchanged.
            if ((control == null) || (bitmap == null))
            {
                return;
            }
            control.Width = bitmap.Width;
            control.Height = bitmap.Height;

            //如果是form则设置BackgroundImage
            if (control is Form f)
            {
                // The growth comes after sizing to the bitmap, but the region still covers only
                // the bitmap's pixels.
                f.Width = f.Width + 15;
                f.Height = f.Height+35;
                f.FormBorderStyle = FormBorderStyle.None;
                f.BackgroundImage = bitmap;
                
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);

                f.Region = new System.Drawing.Region(graphicsPath);

            }
            else if (control is Button button)
            {
                button.Text = ""; //不显示内容
                button.Cursor = Cursors.Hand;
                button.BackgroundImage = bitmap;

                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);

                button.Region = new System.Drawing.Region(graphicsPath);
            }
            else if (control is PictureBox pictureBox)
            {
                pictureBox.BackgroundImage = bitmap;

                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);

                pictureBox.Region = new System.Drawing.Region(graphicsPath);
            }
        }

        //GraphicsPath对象用来绘制一系列相关图形
        //CalculateControlGraphicsPath函数通过将位图中所有非空的部分连接成矩形来初始化一个图形路径。用来指空定某个对话框的区域
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            //CalculateControlGraphicsPath函数通过将位图中所有非空的部分连接成矩形来初始化一个图形路径。用来指空定某个对话框的区域
            GraphicsPath graphicsPath = new GraphicsPath();
            // The whole bitmap is keyed off this color by exact Color equality, so a pixel of a
            // near-identical shade counts as visible.
            Color colorTransparent = bitmap.GetPixel(0, 0);
            int runStart = 0;
            for (int positionY = 0; positionY < bitmap.Height; positionY++)
            {
                runStart = 0;
                //Realizes the connection of the rectangles.          
                //图像第一行起始-结束，遇到左上角像素的颜色则表多余的部分
                for (int positionX = 0; positionX < bitmap.Width; positionX++)
                {
                    // Each run of visible pixels in a row becomes one rectangle 1 pixel high. For
                    // a row T X X T X, the runs give (1, y, 2, 1) and (4, y, 1, 1).
                    if (bitmap.GetPixel(positionX, positionY) != colorTransparent)
                    {
                        runStart = positionX;
                        int runEnd = positionX;
                        for (runEnd = runStart; runEnd < bitmap.Width; runEnd++)
                        {
                            if (bitmap.GetPixel(runEnd, positionY) == colorTransparent)
                            {
                                break;
                            }
                        }
                        //生成矩形
                        graphicsPath.AddRectangle(new Rectangle(runStart, positionY,
                         runEnd - runStart, 1));
                        // Jumping to runEnd, which the loop's increment then passes, skips pixels
                        // already covered. runEnd is either a background pixel or the row's end.
                        positionX = runEnd;
                    }
                }
            }
            return graphicsPath;
        }
    }
}
