/*
 * A DataGridView button column whose cells can be painted as a greyed, disabled button; the column
 * installs DataGridViewDisableButtonCell as its template and each cell keeps its own Enabled flag,
 * which only changes how Paint draws it. Nothing in these classes stops a click on a disabled
 * cell.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace RevisaKardex
{
    /// <summary>
    /// A button column whose cells can be disabled (the kardex grid's CORREGIR button).
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }

    /// <summary>
    /// A button cell that, while Enabled is false, is drawn greyed as a disabled button.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Starts true, so a new cell paints as an ordinary button until Enabled is set to false.
        /// </summary>
        private bool enabledValue = true;

        public bool Enabled
        {
            get { return enabledValue; }
            set { enabledValue = value; }
        }

        // Grid rows get their cells as clones of the template, so Enabled must be copied.
        public override object Clone()
        {
            DataGridViewDisableButtonCell celda = (DataGridViewDisableButtonCell)base.Clone();
            celda.Enabled = this.Enabled;
            return celda;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (enabledValue)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // Background and border are drawn only when the grid asks for those parts, as the base
            // cell does.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush fondo = new SolidBrush(cellStyle.BackColor))
                    graphics.FillRectangle(fondo, cellBounds);
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // BorderWidths returns the left, top, right and bottom border sizes as X, Y, Width and
            // Height, and the button is inset 2 pixels inside them. For example, a 100x22 cell
            // with a 1-pixel right and bottom border gives a button at (X+2, Y+2) that is
            // 100-(1+0+4)=95 wide and 22-(1+0+4)=17 high.
            Rectangle boton = cellBounds;
            Rectangle ajuste = this.BorderWidths(advancedBorderStyle);
            boton.X += ajuste.X + 2;
            boton.Y += ajuste.Y + 2;
            boton.Width -= ajuste.Width + ajuste.X + 4;
            boton.Height -= ajuste.Height + ajuste.Y + 4;
            ButtonRenderer.DrawButton(graphics, boton, PushButtonState.Disabled);
            // Only a string value gets a caption, drawn in the system's grey text colour.
            if (formattedValue is string)
                TextRenderer.DrawText(graphics, (string)formattedValue, cellStyle.Font, boton, SystemColors.GrayText);
        }
    }
}
