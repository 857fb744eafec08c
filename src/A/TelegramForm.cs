using System.Windows.Forms;

namespace A{
// The telegram window: the code gives nothing of what it shows, so it is a plain window.
public sealed class F : Form
{
    public F()
    {
        InitializeComponent();
    }
    private void InitializeComponent()
    {
        SuspendLayout();
        ClientSize = new System.Drawing.Size(400, 300);
        Name = "F";
        Text = "telegram";
        ResumeLayout(false);
    }
}
}
