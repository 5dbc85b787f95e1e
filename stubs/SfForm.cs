// Stand-in for Syncfusion's SfForm (Essential Studio for Windows Forms, a paid, licence-keyed
// suite that is not served here): a plain Form that keeps the theme and style values it is given
// and draws none of them. A caller who owns the suite references it instead of this project.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Syncfusion.WinForms.Controls
{
    public class SfForm : Form
    {
        public string ThemeName { get; set; }
        public bool CanOverrideStyle { get; set; }
        public SfFormStyle Style { get; } = new SfFormStyle();
    }

    public class SfFormStyle
    {
        public SfFormBorderStyle Border { get; } = new SfFormBorderStyle();
        public SfFormMdiChildStyle MdiChild { get; } = new SfFormMdiChildStyle();
        public SfFormTitleBarStyle TitleBar { get; } = new SfFormTitleBarStyle();
    }

    public class SfFormBorderStyle
    {
        public int Width { get; set; }
    }

    public class SfFormMdiChildStyle
    {
        public HorizontalAlignment IconHorizontalAlignment { get; set; }
        public VerticalAlignment IconVerticalAlignment { get; set; }
    }

    public class SfFormTitleBarStyle
    {
        public HorizontalAlignment TextHorizontalAlignment { get; set; }
        public Color BackColor { get; set; }
        public Color BottomBorderColor { get; set; }
        public Color ForeColor { get; set; }
    }
}
