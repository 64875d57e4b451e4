using System;
using System.Windows.Forms;

namespace babygetname
{
    /// <summary>
    /// Handlers that InitializeComponent wires and that are not written yet: the 取名导向 tab
    /// (recommendation grid, 备选 list) and the register menu item. Empty until they are filled.
    /// </summary>
    public partial class mainform : Form
    {
        private void rb_paixu1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rb_paixu2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rb_paixu3_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btn_babyinfo_init_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void btn_tuijian_Click(object sender, EventArgs e)
        {
        }

        private void lb_waitselect_MouseEnter(object sender, EventArgs e)
        {
        }

        private void 评估详情ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void 语音朗读ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 删除单个ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 清空备选ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void dgv_shownames_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgv_shownames_MouseEnter(object sender, EventArgs e)
        {
        }

        private void dgv_shownames_MouseLeave(object sender, EventArgs e)
        {
        }

        private void 评估详情ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 加入备选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 语言朗读ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void loadbabyinfo_Click(object sender, EventArgs e)
        {
        }

        private void 注册ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
