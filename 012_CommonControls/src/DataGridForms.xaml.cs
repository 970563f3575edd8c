/*
 * A WPF user control that hosts a Windows Forms DataGridView inside the formHost element and adds
 * click tracking, a context menu and colouring while numeric cells are edited. The constructor
 * creates the grid and the menu, runs InitializeComponent, attaches six grid handlers, and only
 * then makes the grid the host's child. Mouse clicks and key releases store the row under the
 * pointer, and right-clicks also store the column, in fields that the public properties expose.
 * When a text cell holding an int or double starts editing, it turns green and its value is saved.
 * While typing, the editor turns green or red depending on whether the text parses as a double,
 * and ending the edit sets the green cell back to white.
 */
using System;
using System.Drawing;

using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Forms.Integration;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// DataGridForms.xaml ïŋ―ĖŧÆĮïŋ―ïŋ―
    /// </summary>
    public partial class DataGridForms : System.Windows.Controls.UserControl
    {
        #region ======1 Fields======
        /// <summary>
        /// Created in the constructor and exposed read-only through InnerDataGrid; the property
        /// always returns this same instance.
        /// </summary>
        private System.Windows.Forms.DataGridView innerDataGridView;
        /// <summary>
        /// Callers fill this through ContextMenuItems. grid_MouseClick opens it only when it holds
        /// exactly one or four items.
        /// </summary>
        private ContextMenuStrip InnerContextMenu;
        /// <summary>
        /// Numeric value of the cell when its edit began, set only in grid_CellBeginEdit.
        /// </summary>
        private double OldCellValue;
        private int m_HitColumnIndex;
        /// <summary>
        /// Updated by grid_KeyUp and grid_MouseClick; a click on a header or on empty space sets it
        /// to -1.
        /// </summary>
        private int m_HitrowIndex;
        private double m_SelectionWidthvalue;
        /// <summary>
        /// Set only by a right-click on a cell; later clicks elsewhere do not clear it.
        /// </summary>
        private string m_hitColumnPropertyName;

        // Protector instance hook: it does nothing.
        partial void InitCommonComponents();
        #endregion

        #region ======2 Öļïŋ―ïŋ―ïŋ―ïŋ―ïŋ―======
        /// <summary>
        /// ïŋ―Úēïŋ―Ížïŋ―ÐĢïŋ―Ęđïŋ―ïŋ―DataGridViewïŋ―ïŋ―Ęĩïŋ―ïŋ―
        /// </summary>
        public System.Windows.Forms.DataGridView InnerDataGrid
        {
            get
            {
                return innerDataGridView;
            }
        }

        public ToolStripItemCollection ContextMenuItems
        {
            get
            {
                return this.InnerContextMenu.Items;
            }
        }

        /// <summary>
        /// ïŋ―ïŋ―Ũžïŋ―ïŋ―ŨĒïŋ―ïŋ―ïŋ―ïŋ―Ōŧïŋ―ïŋ―
        /// </summary>
        public int HitColumnIndex
        {
            get { return m_HitColumnIndex; }
            set { m_HitColumnIndex = value; }
        }

        /// <summary>
        /// ïŋ―ïŋ―Ũžïŋ―ïŋ―ŨĒïŋ―ïŋ―ïŋ―ïŋ―Ōŧïŋ―ïŋ―
        /// </summary>
        public int HitRowIndex
        {

            get { return m_HitrowIndex; }
            // The setter is private, so only the event handlers in this class change the row.
            private set { m_HitrowIndex = value; }
        }

        /// <summary>
        /// ïŋ―ïŋ―Ũžïŋ―ïŋ―ŨĒïŋ―ïŋ―ïŋ―ïŋ―Ōŧïŋ―ïŋ―
        /// </summary>
        public double SectionWidthVaule
        {
            get { return m_SelectionWidthvalue; }
            set { m_SelectionWidthvalue = value; }
        }

        public ContextMenuStrip ContextMenu
        {
            get { return InnerContextMenu; }
        }

        /// <summary>
        /// ïŋ―ïŋ―Ũžïŋ―ïŋ―ŨĒïŋ―ïŋ―ïŋ―ïŋ―Ōŧïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
        /// </summary>
        public string HitColumnPropertyName
        {

            get { return m_hitColumnPropertyName; }
            set { m_hitColumnPropertyName = value; }
        }
        #endregion

        #region ======3 ïŋ―ïŋ―Ęžïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―======
        public DataGridForms()
        {
            // The grid must exist before the handlers below are attached and before it becomes the
            // host's child.
            this.innerDataGridView = new System.Windows.Forms.DataGridView();

            //ïŋ―ïŋ―Ęžïŋ―ïŋ―ïŋ―Ã°ïŋ―ÅĨïŋ―Ōžïŋ―ČĢïŋ―ïŋ―ïŋ―
            this.InnerContextMenu = new ContextMenuStrip();
            //ïŋ―ïŋ―ïŋ―ÝžÄąïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
            InitCommonComponents();

            // Builds the XAML content, including formHost, which the last line of the constructor
            // uses.
            InitializeComponent();

            this.InnerContextMenu.Name = "btnContentMenu";
            this.InnerContextMenu.Size = new System.Drawing.Size(153, 70);

            //ïŋ―ïŋ―ïŋ―Úēïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
            this.innerDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(grid_KeyUp);
            // These handlers together track the clicked row and colour numeric cells green while
            // they are edited.
            this.innerDataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(grid_MouseClick);
            this.innerDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(grid_CellBeginEdit);
            this.innerDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(grid_DataError);
            this.innerDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(grid_CellEndEdit);
            this.innerDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(InnerDataGrid_EditingControlShowing);

            //ïŋ―ïŋ―ïŋ―Úēïŋ―ïŋ―ïŋ―ïŋ―DataGridView
            formHost.Child = innerDataGridView;
        }
        #endregion

        #region ======4 Ë―ïŋ―Úēïŋ―ïŋ―ïŋ―ïŋ―ïŋ―======
        /// <summary>
        /// <see cref="DataGridView.KeyUp"/> ïŋ―Âžïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
        /// </summary>
        protected void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // CurrentRow is null when there is no current cell, for example in an empty grid, and
            // then HitRowIndex keeps its previous value.
            if (innerDataGridView.CurrentRow != null)
            {
                HitRowIndex = innerDataGridView.CurrentRow.Index;
            }
        }

        /// <summary>
        /// <see cref="DataGridView.CellEndEdit"/> ïŋ―Âžïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
        /// </summary>
        protected void grid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {           
            //ïŋ―ïŋ―ïŋ―ÞļÄšïŋ―ïŋ―ïŋ―ÉŦĘąïŋ―Čūïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
            DataGridViewTextBoxCell cell = InnerDataGrid[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            // Only the exact green that grid_CellBeginEdit applies is reset to white, so other
            // back colours on the cell are kept.
            if (cell != null && cell.Style.BackColor == System.Drawing.Color.FromArgb(153, 255, 153))
            {
                cell.Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            }
            // Repaints the grid so the restored colour shows at once.
            InnerDataGrid.Refresh();
        }

        protected void grid_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            // Stops the grid from throwing its own exception when a typed value fails to convert
            // or commit.
            e.ThrowException = false;         
        }

        /// <summary>
        /// <see cref="DataGridView.MouseClick"/> ïŋ―Âžïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
        /// </summary>
        protected void grid_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.DataGridView dgt = sender as System.Windows.Forms.DataGridView;

            //ïŋ―ïŋ―ïŋ― ïŋ―ïŋ―ÓēŨīĖŽïŋ―Ęļïŋ―ïŋ―ïŋ―ïŋ―ïŋ― 
            if (e.Button == System.Windows.Forms.MouseButtons.Right && dgt != null)
            {
                // The row is stored before the bounds check, so a right-click on a header still
                // sets HitRowIndex, for example to -1.
                System.Windows.Forms.DataGridView.HitTestInfo info = dgt.HitTest(e.X, e.Y);
                HitRowIndex = info.RowIndex;
                if (info.RowIndex < 0 || info.ColumnIndex < 0)
                    return;

                if (InnerContextMenu.Items == null)
                    return;

                HitColumnPropertyName = dgt.Columns[info.ColumnIndex].DataPropertyName;
                // Converts the click point, which is relative to the grid, as if it were a point
                // in this control, and uses it as the screen position for the menu.
                var contentmenuPoint = this.PointToScreen(new System.Windows.Point(e.X, e.Y));

                // With four items the first is hidden and the other three are shown. With one item
                // that item is hidden, but the menu still opens. With any other count, for example
                // two, the menu is not shown.
                if (InnerContextMenu.Items.Count == 4)
                {
                    this.InnerContextMenu.Items[0].Visible = false;
                    this.InnerContextMenu.Items[1].Visible = true;
                    this.InnerContextMenu.Items[2].Visible = true;
                    this.InnerContextMenu.Items[3].Visible = true;
                }
                else if (InnerContextMenu.Items.Count == 1)
                {
                    this.InnerContextMenu.Items[0].Visible = false;
                }
                else
                {
                    return;
                }

                // The cast to int drops the fractional part of the screen coordinates.
                this.InnerContextMenu.Show(new System.Drawing.Point((int)contentmenuPoint.X, (int)contentmenuPoint.Y));

                return;
            }

            //ïŋ―ïŋ―ïŋ― ĖŽïŋ―Ęļïŋ―ïŋ―ïŋ―ïŋ―ïŋ― 
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                //ïŋ―ïŋ―ČĄïŋ―Ðžïŋ―ïŋ―ïŋ―ŨĒïŋ―ïŋ―Âžïŋ―
                if (dgt != null)
                {
                    System.Windows.Forms.DataGridView.HitTestInfo info = dgt.HitTest(e.X, e.Y);
                    // A left click stores only the row, so HitColumnPropertyName keeps the value
                    // from the last right-click.
                    HitRowIndex = info.RowIndex;
                }
            }


        }

        /// <summary>
        /// <see cref="DataGridView.CellBeginEdit"/> ïŋ―Âžïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
        /// </summary>
        protected void grid_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            //ïŋ―ïŋ―ïŋ―ÞļÄĩïŋ―Ôšïŋ―ïŋ―ïŋ―Éŧïŋ―ÆĢïŋ―ïŋ―ïŋ―Ę ÎŠĘēÃīïŋ―Þļïŋ―ïŋ―ïŋ―Ôšïŋ―ïŋ―ïŋ―Éŧïŋ―ïŋ―ÞļÄĢïŋ―
            //ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ― ïŋ―ïŋ―ïŋ―Ãĩïŋ―ïŋ―Ęąïŋ―ïŋ―ÞļÄĩïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Úŧáą―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Éŧïŋ―Éŧėĩ―ïŋ―Úĩïŋ―

            DataGridViewTextBoxCell cell = InnerDataGrid[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            // Cells that are not text boxes, such as check box or combo box cells, get no
            // highlight, and OldCellValue is left unchanged.
            if (cell == null)
                return;

            //ïŋ―ïŋ―ïŋ―Ęĩïŋ―ĮĢïŋ―ïŋ―ïŋ―ïŋ―ņ·ģ―ČĻïŋ―ïŋ―ïŋ―ïŋ―ï·§ïŋ―ïŋ―ČĻïŋ―ïŋ―ïŋ―ïŋ―
            if (cell.Value is int || cell.Value is double)
            {
                cell.Style.BackColor = System.Drawing.Color.FromArgb(153, 255, 153);

                if (cell.Value is double)
                {
                    OldCellValue = (double)cell.Value;
                }
                else
                {
                    // An int is turned into a double through its text form; for example 42 becomes
                    // "42" and then 42.0.
                    OldCellValue = double.Parse(cell.Value.ToString());
                }
            }
        }

        /// <summary>
        /// ïŋ―ïŋ―ïŋ―ïŋ―Øąäŋ―ïŋ―Øžïŋ―ïŋ―ïŋ―ïŋ―ïŋ― 
        /// </summary>
        protected void InnerDataGrid_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text box editors get the handlers; other kinds of editing control are ignored.
            System.Windows.Forms.DataGridViewTextBoxEditingControl textEditor = e.Control as System.Windows.Forms.DataGridViewTextBoxEditingControl;

            if (textEditor != null)
            {
                textEditor.TextChanged += new EventHandler(editor_TextChanged);

                //ïŋ―ïŋ―ČĻŨīĖŽïŋ―Âĩïŋ―DataGridViewïŋ―Ð°ïŋ―Enterïŋ―ïŋ―ïŋ―ïŋ―ÎŠïŋ―Öļïŋ―ïŋ―ÐīÎŧØģïŋ―ïŋ―Øąïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
                textEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(editor_KeyDown);
            }
        }

        /// <summary>
        /// ïŋ―ïŋ―ïŋ―ïŋ―Øąäŋ―ïŋ―Øžïŋ―ïŋ―ïŋ―ïŋ― 
        /// </summary>
        protected void editor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //ïŋ―ïŋ―ïŋ―ïŋ― Enter ïŋ―ïŋ―ČĶïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ÐīÎŧØģïŋ―ïŋ―Øąïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                // Leaves Enter unhandled so the grid itself still processes the key.
                e.Handled = false;
            }
        }

        /// <summary>
        /// ïŋ―Øąïŋ―Ôšïŋ―ïŋ―ïŋ―ÉŧĻŧïŋ―ïŋ―ïŋ―ïŋ― 
        /// </summary>
        protected void editor_TextChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DataGridViewTextBoxEditingControl editor = sender as System.Windows.Forms.DataGridViewTextBoxEditingControl;

            //ïŋ―Âžïŋ―Ôšïŋ―ïŋ―ïŋ―Éŧïŋ―
            if (editor != null)
            {
                double value;

                // The text is parsed with the current culture. For example, "abc" or empty text
                // gives false and a red editor.
                if (double.TryParse(editor.Text, out value))
                {
                    // The same green as the one grid_CellBeginEdit puts on the cell.
                    editor.BackColor = System.Drawing.Color.FromArgb(153, 255, 153);
                }
                else
                {
                    // The red tint only flags text that is not a number; if committing it fails,
                    // the error goes to grid_DataError.
                    editor.BackColor = System.Drawing.Color.FromArgb(240, 128, 128);
                }
            }

        }
        #endregion
    }
}
