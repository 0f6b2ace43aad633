/*
 * Draws a compressor or auto-gain transfer graph onto a panel: a 6×6 grid with dB labels, an
 * input/output line whose knee and upper slope come from two track bars, a sine-shaped trace
 * scaled by the first track bar, and a title chosen by a numeric code. Everything is painted into
 * an off-screen BufferedGraphics and then copied to the panel in one Render call. The buffer and
 * the panel Graphics are kept in fields and freed only at the start of the next call, so repeated
 * redraws reuse those fields.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using CSharpWin;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
        private void drawyx_zb(Panel panel1, TrackBarEx tba, TrackBarEx tbratio, int who)
        {
            // Release the buffer and panel Graphics from the previous call before new ones are
            // allocated into the same fields.
            if (bgzb != null) bgzb.Dispose();
            if (gpanel != null) gpanel.Dispose();
            gpanel = panel1.CreateGraphics();
            ctxzb = BufferedGraphicsManager.Current;
            bgzb = ctxzb.Allocate(gbg, new Rectangle(new Point(0, 0), panel1.Size));
            gbgzb = bgzb.Graphics;
            gbgzb.SmoothingMode = SmoothingMode.AntiAlias;
            gbgzb.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            gbgzb.Clear(panel1.BackColor);

            // Margins: 34 px on the left for the dB labels, 5 px at the top, 8 px on the right and
            // 14 px at the bottom.
            int x = 34;
            int y = 5;
            int width = panel1.Width - x - 8;
            int height = panel1.Height - y - 14;

            // Integer division, so the grid spans w6*6 pixels, which may be up to 5 px less than
            // width.
            int w6 = width / 6;
            int h6 = height / 6;

            Pen pen1 = new Pen(Color.FromArgb(80, 85, 80), 1.0f);
            Font font1 = new Font("Verdana", 6f, FontStyle.Regular);
            SolidBrush brush1 = new SolidBrush(Color.FromArgb(135, 133, 133));

            // Seven grid lines each way. The left labels run from 20 down to -100 and the bottom
            // labels from -100 up to 20, in 20 dB steps.
            for (int i = 0; i < 7; i++)
            {
                string leftdb = (20 - i * 20).ToString();
                string db = (-100 + i * 20).ToString();

                // Pad the shorter numbers so their text lines up with the three-character labels.
                if (leftdb == "0") leftdb = "   0";
                if (leftdb == "20") leftdb = " 20";
                if (db == "0") db = " 0";

                gbgzb.DrawString(leftdb + "dB", font1,
                    brush1, 2f, y + h6 * i - 4);

                //좌변
                gbgzb.DrawLine(pen1, new Point(x, y + h6 * i), new PointF(x + w6 * 6, y + h6 * i));

                gbgzb.DrawString(db + "dB", font1,
                    brush1, x + w6 * i - 11, y + 6 * h6 + 3);

                //하변
                gbgzb.DrawLine(pen1, new Point(x + w6 * i, y), new PointF(x + w6 * i, y + h6 * 6));
            }

            int maximum = tba.Maximum;
            int nowpos = tba.Value;
            int potpos = tbratio.Value;


            Point pa = new Point(x, y + h6 * 6);
            // The knee lies on the diagonal at the fraction nowpos/maximum. For example, with
            // w6=50, h6=30, nowpos=60 and maximum=120: X = 34+300*60/120 = 184 and Y = 5+180-90 =
            // 95.
            Point pb = new Point(x + w6 * 6 * nowpos / maximum, y + h6 * 6 - h6 * 6 * nowpos / maximum);

            // Above the knee, the rise to the right edge is divided by the ratio value. With
            // pb.Y=95 and potpos=3, pc.Y = 95-90/3 = 65. A value of 1 continues the diagonal, and
            // potpos must not be zero.
            Point pc = new Point(x + w6 * 6, pb.Y - (pb.Y - y) / potpos);

            pen1.Dispose();
            pen1 = new Pen(linem, 2.0f);

            // A soft knee is drawn only when there is room for 33 px on its right. The lines stop
            // 33 px either side of the knee, with offsets following the slopes height/width and
            // height/(width*potpos), and a Bezier joins them.
            if (pb.X < x + w6 * 6 - 33) //곡선 그리기
            {
                gbgzb.DrawLine(pen1, pa, new Point(pb.X - 33, pb.Y + (33 * height / width)));
                gbgzb.DrawLine(pen1, new Point(pb.X + 33, pb.Y - (33 * height / (width * potpos))), pc);
                gbgzb.DrawBezier(pen1,
                    new Point(pb.X - 33, pb.Y + (33 * height / width)),
                    new Point(pb.X - 10, pb.Y + (10 * height / width)),
                    new Point(pb.X + 10, pb.Y - (10 * height / (width * potpos))),
                    new Point(pb.X + 33, pb.Y - (33 * height / (width * potpos)))
                );
            }
            else        //곧선 그리기
            {
                gbgzb.DrawLine(pen1, pa, pb);
                gbgzb.DrawLine(pen1, pb, pc);
            }

            pen1.Dispose();
            pen1 = new Pen(Color.FromArgb(65, 65, 80), 1.0f);   //아웃라인 경계선
            // Vertical marker from the bottom of the grid up to the knee, with a 10 px circle
            // centred on the knee.
            gbgzb.DrawLine(pen1, new Point(pb.X, y + h6 * 6), pb);

            pen1.Dispose();
            pen1 = new Pen(Color.FromArgb(164, 199, 188), 2.0f);  // 컴프레서 곡선에 점 표시
            gbgzb.DrawArc(pen1, pb.X - 5, pb.Y - 5, 10, 10, 0, 360);

            if (nowpos == 120) potpos = 1;

            //atras 경계선 곡선 그리기
            PointF[] pArray = new PointF[w6 * 6];
            for (int i = 0; i < w6 * 6; i++)
            {
                double d;
                int yy;

                // The sine has a period of 150 px and an amplitude of 2*h6 around the grid's
                // middle row.
                d = (h6 * 2) * Math.Sin((Math.PI / 75) * i) + y + h6 * 3;
                pArray[i].X = i + x;
                pArray[i].Y = (int)(d);

                yy = y + 3 * h6;

                // The distance from the middle row is scaled by nowpos/maximum, so the trace is
                // flat at 0 and has its full amplitude at the maximum.
                if (pArray[i].Y < yy)
                {
                    pArray[i].Y = yy - (yy - pArray[i].Y) * nowpos / maximum;
                }
                else if (pArray[i].Y > yy)
                {
                    pArray[i].Y = yy + (pArray[i].Y - yy) * nowpos / maximum;
                }

            }

            pen1.Dispose();
            pen1 = new Pen(Color.FromArgb(110, 120, 120), 2.0f);
            gbgzb.DrawLines(pen1, pArray);




            int fonth = 14;
            Font titlefont = new Font("Verdana", fonth, FontStyle.Regular);
            SolidBrush titlebrush = new SolidBrush(Color.FromArgb(77, 77, 77));
            int xpostitle = x + 5;
            int ypostitle = y + 1;

            // Values of who outside 1 to 5 draw no title.
            if (who == 1)
            {
                gbgzb.DrawString("MIC AUTO GAIN",
                        titlefont,
                        titlebrush, xpostitle, ypostitle
                      );
            }
            else if (who == 2)
            {
                gbgzb.DrawString("MUSIC COMPRESSOR",
                    titlefont,
                    titlebrush, xpostitle, ypostitle
                  );
            }
            else if (who == 3)
            {
                gbgzb.DrawString("SUR COMPRESSOR",
                        titlefont,
                        titlebrush, xpostitle, ypostitle
                      );
            }
            else if (who == 4)
            {
                gbgzb.DrawString("OUT1 COMPRESSOR ",
                        titlefont,
                        titlebrush, xpostitle, ypostitle
                      );
            }
            else if (who == 5)
            {
                gbgzb.DrawString("OUT2 COMPRESSOR",
                        titlefont,
                        titlebrush, xpostitle, ypostitle
                      );
            }

            // Copy the finished buffer to the panel. Pens, fonts and brushes are disposed here,
            // while the buffer stays alive for the next call to dispose.
            bgzb.Render(gpanel);
            pen1.Dispose();
            font1.Dispose();
            brush1.Dispose();
            titlefont.Dispose();
            titlebrush.Dispose();

        }
    }
}
