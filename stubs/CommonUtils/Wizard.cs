// Stand-in for the maker's wizard and property-page controls (CommonUtils.Wizard,
// CommonUtils.PropertyPage): pages shown one at a time with Back, Next and Cancel, and a tabbed
// dialog whose OK and Apply validate and then save.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CommonUtils.Wizard
{
    public class PageEventArgs : EventArgs
    {
    }

    public delegate void PageEventHandler(object sender, PageEventArgs e);

    public class WizardPage : Panel
    {
        public bool IsFinishPage { get; set; }

        public event PageEventHandler CloseFromNext;
        public event EventHandler ShowFromNext;

        internal void RaiseCloseFromNext()
        {
            if (CloseFromNext != null)
                CloseFromNext(this, new PageEventArgs());
        }

        internal void RaiseShowFromNext()
        {
            if (ShowFromNext != null)
                ShowFromNext(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A wizard page's title and description.
    /// </summary>
    public class Header : GfiAppFramework.UI.PageHeader
    {
        public Header()
        {
            TitleFont = new Font(Font, FontStyle.Bold);
        }
    }

    /// <summary>
    /// Shows its Pages one at a time above a Back, Next and Cancel bar. Next raises the page's
    /// CloseFromNext, then finishes on the last or IsFinishPage page by setting the form's
    /// DialogResult to OK, else shows the next page and raises its ShowFromNext.
    /// </summary>
    public class Wizard : UserControl
    {
        private readonly List<WizardPage> pages = new List<WizardPage>();
        private readonly Button btnBack = new Button();
        private readonly Button btnCancel = new Button();
        public Button btnNext = new Button();
        private int current;

        public Wizard()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Bottom;
            bar.Height = 44;
            bar.Padding = new Padding(8);
            bar.FlowDirection = FlowDirection.RightToLeft;
            btnBack.Text = "< Back";
            btnCancel.Text = "Cancel";
            foreach (Button button in new Button[] { btnCancel, btnNext, btnBack })
            {
                button.Size = new Size(85, 26);
                bar.Controls.Add(button);
            }
            btnBack.Click += delegate { if (current > 0) ShowPage(current - 1); };
            btnNext.Click += delegate { Next(); };
            btnCancel.Click += delegate { FindForm().DialogResult = DialogResult.Cancel; };
            Controls.Add(bar);
        }

        public List<WizardPage> Pages { get { return pages; } }
        public bool NextEnabled { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
        public bool BackEnabled { get { return btnBack.Enabled; } set { btnBack.Enabled = value; } }
        public bool CancelEnabled { get { return btnCancel.Enabled; } set { btnCancel.Enabled = value; } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is WizardPage)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowPage(0);
        }

        private bool OnLastPage
        {
            get { return current == pages.Count - 1 || pages[current].IsFinishPage; }
        }

        private void ShowPage(int index)
        {
            current = index;
            foreach (WizardPage page in Controls.OfType<WizardPage>())
                page.Visible = index < pages.Count && page == pages[index];
            btnNext.Text = index < pages.Count && OnLastPage ? "Finish" : "Next >";
        }

        private void Next()
        {
            pages[current].RaiseCloseFromNext();
            if (OnLastPage)
            {
                FindForm().DialogResult = DialogResult.OK;
                return;
            }
            ShowPage(current + 1);
            pages[current].RaiseShowFromNext();
        }
    }
}

namespace CommonUtils.PropertyPage
{
    /// <summary>
    /// A tabbed dialog with OK, Cancel and Apply. OK and Apply raise ValidateData, then SaveData;
    /// OK then closes the dialog with DialogResult OK.
    /// </summary>
    public class PropertyPageBase : Form
    {
        public delegate bool ValidateDataDelegate();
        public delegate void SaveDataDelegate(bool isNew, PropertyPageBase sender);

        public event ValidateDataDelegate ValidateData;
        public event SaveDataDelegate SaveData;

        protected TabControl tabProperties = new TabControl();
        protected Button btnOK = new Button();
        protected Button btnApply = new Button();
        protected Button btnCancel = new Button();

        public PropertyPageBase()
        {
            btnOK.Text = "OK";
            btnApply.Text = "Apply";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += delegate
            {
                if (Save())
                    DialogResult = DialogResult.OK;
            };
            btnApply.Click += delegate
            {
                if (Save())
                    btnApply.Enabled = false;
            };
            Controls.AddRange(new Control[] { tabProperties, btnOK, btnCancel, btnApply });
        }

        public bool IsDirty { get; set; }

        private bool Save()
        {
            if (ValidateData != null && !ValidateData())
                return false;
            if (SaveData != null)
                SaveData(false, this);
            IsDirty = false;
            return true;
        }
    }

    public class PropertyPageHeader : Wizard.Header
    {
        public Image Image { get { return ImageMain; } set { ImageMain = value; } }
    }
}
