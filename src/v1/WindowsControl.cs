/*
 * WinForms window and drawing helpers. WindowsMove moves a window by sending a message to its
 * handle. GroupBoxBorder and PanelBorder are Paint handlers that draw custom black and blue
 * borders. Button_YuanJiao clips a button to a rounded rectangle. The Paint handlers cast sender,
 * so they only work when attached to a GroupBox or a Panel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using braderex.Method;


namespace braderex.v1
{
    public class WindowsControl
    {
        //窗口移动
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        public static void WindowsMove(IntPtr Handle)
        {
            // Mouse capture is released before the message is sent, so no control holds the mouse
            // when the handle receives it.
            ReleaseCapture();
            SendMessage(Handle, 161, 2, 0);
        }
        ///绘制GroupBox边框
        public static void GroupBoxBorder(object sender, PaintEventArgs e)
        {
            GroupBox theBox = (GroupBox)sender;

            e.Graphics.Clear(theBox.BackColor);//控件画布清空，防止groupbox控件的Text重复
            // The title is drawn at x 12, and the top edge runs at half the text height with a
            // break between x 8 and text width + 8 around the title.
            e.Graphics.DrawString(theBox.Text, theBox.Font, Brushes.Black, 12, 1);
            SizeF textSize = e.Graphics.MeasureString(theBox.Text, theBox.Font);//测量gr控件的Text大小

            e.Graphics.DrawLine(Pens.Black, 1, textSize.Height / 2, 8, textSize.Height / 2);//从Text开始处 画水平线12
            e.Graphics.DrawLine(Pens.Black, textSize.Width + 8, textSize.Height / 2, theBox.Width - 2, textSize.Height / 2);//从Text结束处画水平线
            // The left, bottom and right edges are drawn 1 to 2 pixels inside the control so they
            // fall within the painted area.
            e.Graphics.DrawLine(Pens.Black, 1, textSize.Height / 2, 1, theBox.Height - 2);
            e.Graphics.DrawLine(Pens.Black, 1, theBox.Height - 2, theBox.Width - 2, theBox.Height - 2);
            e.Graphics.DrawLine(Pens.Black, theBox.Width - 2, textSize.Height / 2, theBox.Width - 2, theBox.Height - 2);
        }
        //Panel边框
        public static void PanelBorder(object sender, PaintEventArgs e)
        {

            Panel r = (Panel)sender;
            // All four sides use the same 2-pixel solid RGB(40,147,201) line along the client
            // rectangle.
            ControlPaint.DrawBorder(e.Graphics, r.ClientRectangle, Color.FromArgb(40, 147, 201),
                2, ButtonBorderStyle.Solid, //左边
                Color.FromArgb(40, 147, 201), 2, ButtonBorderStyle.Solid,//上边
                Color.FromArgb(40, 147, 201), 2, ButtonBorderStyle.Solid,//右边
                Color.FromArgb(40, 147, 201), 2, ButtonBorderStyle.Solid);//下边
        }

        public void Button_YuanJiao(ref Button b)
        {
            // The region is computed from the current ClientRectangle, so it must be applied again
            // if the button is resized.
            GraphicsPath mPath = new GraphicsPath();
            Rectangle rect = b.ClientRectangle;
            // A corner radius of 10 gives each arc a 20x20 box: on a 100x40 button the right arcs
            // start at x 80 and the bottom arcs at y 20.
            int R = 10;
            int d = R * 2;
            // The arcs go clockwise from the top-left at 180 degrees, and CloseFigure joins them
            // with straight edges.
            mPath.AddArc(rect.X, rect.Y, d, d, 180, 90);
            mPath.AddArc(rect.Width - d, rect.Y, d, d, 270, 90);
            mPath.AddArc(rect.Width - d, rect.Height - d, d, d, 0, 90);
            mPath.AddArc(rect.X, rect.Height - d, d, d, 90, 90);
            mPath.CloseFigure();
            b.Region = new Region(mPath);
        }
    }
}
