// Stand-ins for the Syncfusion.Windows.Forms.Tools controls that InterfaceHelper reads
// (Essential Studio for Windows Forms, a paid, licence-keyed suite that is not served here):
// each is the plain Windows Forms control it extends, and GroupView only holds its items.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class GroupView : Control
    {
        public List<GroupViewItem> GroupViewItems { get; } = new List<GroupViewItem>();
    }

    public class GroupViewItem
    {
        public string Text { get; set; }
    }

    public class ToolStripEx : ToolStrip
    {
    }

    public class TabControlAdv : TabControl
    {
    }

    public class TabPageAdv : TabPage
    {
    }

    public class NumericUpDownExt : NumericUpDown
    {
    }

    public class IntegerTextBox : TextBox
    {
    }
}
