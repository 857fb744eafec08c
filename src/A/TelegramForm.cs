using System.Windows.Forms;

namespace A{
// The telegram window: the code gives nothing of what it shows, so it is a plain window.
public sealed class TelegramForm : Form
{
    public TelegramForm()
    {
        InitializeComponent();
    }
    private void InitializeComponent()
    {
        SuspendLayout();
        ClientSize = new System.Drawing.Size(400, 300);
        Name = "TelegramForm";
        Text = "telegram";
        ResumeLayout(false);
    }
}
}
