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
            if ((control == null) || (bitmap == null))
            {
                return;
            }
            control.Width = bitmap.Width;
            control.Height = bitmap.Height;

            //如果是form则设置BackgroundImage
            if (control is Form)
            {
                (control as Form).Width = (control as Form).Width + 15;
                (control as Form).Height = (control as Form).Height+35;
                (control as Form).FormBorderStyle = FormBorderStyle.None;
                (control as Form).BackgroundImage = bitmap;
                Form f = (control as Form);
                
                // Forms get the outline region after enlarging by 15 by 35 and dropping the
                // border.
                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);

                f.Region = new System.Drawing.Region(graphicsPath);

            }
            else if (control is Button)
            {
                (control as Button).Text = ""; //不显示内容
                (control as Button).Cursor = Cursors.Hand;
                (control as Button).BackgroundImage = bitmap;

                Button f = (control as Button);

                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);

                f.Region = new System.Drawing.Region(graphicsPath);
            }
            else if (control is PictureBox)
            {
                (control as PictureBox).BackgroundImage = bitmap;
                PictureBox f = (control as PictureBox);

                GraphicsPath graphicsPath = CalculateControlGraphicsPath(bitmap);

                f.Region = new System.Drawing.Region(graphicsPath);
            }
        }

        //GraphicsPath对象用来绘制一系列相关图形
        //CalculateControlGraphicsPath函数通过将位图中所有非空的部分连接成矩形来初始化一个图形路径。用来指空定某个对话框的区域
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            //CalculateControlGraphicsPath函数通过将位图中所有非空的部分连接成矩形来初始化一个图形路径。用来指空定某个对话框的区域
            GraphicsPath graphicsPath = new GraphicsPath();
            // The top-left pixel defines the background color; every pixel of that color is cut
            // out of the shape.
            Color colorTransparent = bitmap.GetPixel(0, 0);
            int colorTransparentR = 0;
            for (int positionY = 0; positionY < bitmap.Height; positionY++)
            {
                colorTransparentR = 0;
                //Realizes the connection of the rectangles.          
                //图像第一行起始-结束，遇到左上角像素的颜色则表多余的部分
                for (int positionX = 0; positionX < bitmap.Width; positionX++)
                {
                    // Each row is scanned for runs of non-background pixels, and each run becomes
                    // a 1-pixel-high rectangle.
                    if (bitmap.GetPixel(positionX, positionY) != colorTransparent)
                    {
                        colorTransparentR = positionX;
                        int colorOpaque = positionX;
                        for (colorOpaque = colorTransparentR; colorOpaque < bitmap.Width; colorOpaque++)
                        {
                            if (bitmap.GetPixel(colorOpaque, positionY) == colorTransparent)
                            {
                                break;
                            }
                        }
                        //生成矩形
                        graphicsPath.AddRectangle(new Rectangle(colorTransparentR, positionY,
                         colorOpaque - colorTransparentR, 1));
                        // Resumes after the run; the loop increment also skips the background
                        // pixel that ended it.
                        positionX = colorOpaque;
                    }
                }
            }
            return graphicsPath;
        }
    }
}
