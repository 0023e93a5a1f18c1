/*
 * Places the shared cmb_SpMode drop-down over the selected cell of the splice or heater template
 * grid, and writes the user's choice back into that cell. Both init methods pass their table and
 * the bModeDefine of the Gpm template in column g_CurCol. So g_CurRow and g_CurCol must already
 * name the current cell.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WELSALOR
{
    partial class frmMainWELSALOR
    {
        private void cmb_SpTemp_Init()
        {
            cmb_Temp_Init(SpTemp_Table, Gpm.SpliceTemp[g_CurCol].bModeDefine);
        }

        private void cmb_HtTemp_Init()
        {
            cmb_Temp_Init(HtTemp_Table, Gpm.HeaterTemp[g_CurCol].bModeDefine);
        }

        /// <summary>
        /// Places cmb_SpMode over the current cell of a template grid when it is an on/off or list
        /// row of a defined template, as cmb_HtMode_Init does; any other selected cell hides it.
        /// </summary>
        private void cmb_Temp_Init(tabStruct[] table, byte bModeDefine)
        {
            DataGridViewElementStates gridState;
            int iRow, iColumn;
            gridState = m_pGrid[m_CurGrid].CurrentCell.State;
            iRow = g_CurRow;
            iColumn = g_CurCol;
            // This is an equality test, not a flag test. The combo is placed or hidden only when
            // the cell's state is exactly Selected; otherwise it is left as it was.
            if (gridState == DataGridViewElementStates.Selected)
            {
                if ((table[iRow].type == 9) || (table[iRow].type == 8))
                {
                    if (bModeDefine != 0)
                    {
                        // While the list is open it is not rebuilt, so the open list and the
                        // user's pick are left alone. The return still keeps the combo from being
                        // hidden.
                        if (false == cmb_SpMode.DroppedDown)
                        {
                            cmb_SpMode.Items.Clear();
                            if (table[iRow].type == 9)
                            {
                                cmb_SpMode.Items.AddRange(table[iRow].str);
                            }
                            else
                            {
                                cmb_SpMode.Items.AddRange(str_OnOff);
                            }
                            string str = m_pGrid[m_CurGrid].Rows[iRow].Cells[iColumn].Value.ToString();
                            // IndexOf gives -1 when the cell text is not among the items, which
                            // clears the selection.
                            cmb_SpMode.SelectedIndex = cmb_SpMode.Items.IndexOf(str);
                            Rectangle r = m_pGrid[m_CurGrid].GetCellDisplayRectangle(iColumn, iRow, false);
                            cmb_SpMode.Width = r.Width;
                            cmb_SpMode.Height = r.Height;
                            // The cell rectangle is relative to the grid, so the grid's offset is
                            // added to place the combo in the grid's parent coordinates.
                            cmb_SpMode.Left = r.Left + m_pGrid[m_CurGrid].Left;
                            cmb_SpMode.Top = r.Top + m_pGrid[m_CurGrid].Top;
                            cmb_SpMode.Visible = true;
                            cmb_SpMode.BringToFront();
                        }
                        return;
                    }
                }
                cmb_SpMode.Visible = false;
            }
        }

        /// <summary>
        /// The item chosen in the drop-down becomes the text of the cell it covers.
        /// </summary>
        private void cmb_SpMode_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // SelectionChangeCommitted fires on the user's choice, not on the SelectedIndex set
            // while placing, so placing the combo never writes to the cell.
            m_pGrid[m_CurGrid].Rows[g_CurRow].Cells[g_CurCol].Value = cmb_SpMode.SelectedItem.ToString();
        }
    }
}
