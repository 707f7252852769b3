/*
 * Draws a group box whose border has a chosen colour, black unless set. It replaces the standard
 * painting, since base.OnPaint is never called.
 */
using System.Drawing;
using System.Windows.Forms;



namespace DBControl
{
    public class myGroupBox : GroupBox
    {
        private Color borderColor;
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public myGroupBox()
            : base()
        {
            borderColor = System.Drawing.Color.Black;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Size tSize = TextRenderer.MeasureText(Text, Font);

            Rectangle borderRect = ClientRectangle;
            // Starts the border at half the caption height so the top line runs through the
            // caption's middle. For a caption 16 pixels high, the border begins 8 pixels down and
            // is 8 pixels shorter.
            borderRect.Y = borderRect.Y + (tSize.Height / 2);
            borderRect.Height = borderRect.Height - (tSize.Height / 2);

            // Draw the border
            ControlPaint.DrawBorder(e.Graphics, borderRect, borderColor, ButtonBorderStyle.Solid);


            Rectangle textRect = ClientRectangle;
            textRect.X = textRect.X + 6;
            textRect.Width = tSize.Width;
            textRect.Height = tSize.Height;
            // Filling the caption area with the background colour hides the border line under the
            // text before the text is drawn.
            using (SolidBrush fundo = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(fundo, textRect);
            using (SolidBrush texto = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, texto, textRect);
        }
    }
}
