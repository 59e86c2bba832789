// Stands in for SunnyUI, which no registry here serves: only the members the program calls,
// each control handing its work to the Windows Forms class it extends.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        protected Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public UIEditForm()
        {
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(6) };
            panel.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(panel);
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    public class BaseConfig<TConfig> where TConfig : new()
    {
        public static TConfig Current { get; } = new TConfig();
    }
}
