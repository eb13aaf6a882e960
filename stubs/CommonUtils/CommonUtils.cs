// Stand-in for the maker's UI library (CommonUtils): message boxes, the virtual list view, list
// view header images, overlapped panels, GUIDs and the policy log.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CommonUtils
{
    public static class MsgBox
    {
        /// <summary>
        /// A message box captioned with the product's name.
        /// </summary>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, new ESECCrmi.Branding().GetProperty("ProductNameShort"), buttons, icon);
        }
    }

    public delegate void QueryItemTextHandler(int item, int subItem, out string text);
    public delegate void QueryItemImageHandler(int item, int subItem, out int imageIndex);
    public delegate void QueryItemColorHandler(int item, int subItem, out Color textColor, out Color textBackground);

    /// <summary>
    /// A list view in virtual mode whose rows come from the QueryItem events.
    /// </summary>
    public class VirtualListView : ListView
    {
        public event QueryItemTextHandler QueryItemText;
        public event QueryItemImageHandler QueryItemImage;
        public event QueryItemColorHandler QueryItemColor;

        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            ListViewItem item = new ListViewItem();
            for (int column = 0; column < Math.Max(1, Columns.Count); column++)
            {
                string text = "";
                if (QueryItemText != null)
                    QueryItemText(e.ItemIndex, column, out text);
                if (column == 0)
                    item.Text = text;
                else
                    item.SubItems.Add(text);
            }
            int image = -1;
            if (QueryItemImage != null)
                QueryItemImage(e.ItemIndex, 0, out image);
            item.ImageIndex = image;
            if (QueryItemColor != null)
            {
                Color textColor, textBackground;
                QueryItemColor(e.ItemIndex, 0, out textColor, out textBackground);
                item.ForeColor = textColor;
                item.BackColor = textBackground;
            }
            e.Item = item;
            base.OnRetrieveVirtualItem(e);
        }

        /// <summary>
        /// The first selected index after the given one, or -1.
        /// </summary>
        public int GetNextSelectedItem(int after)
        {
            foreach (int index in SelectedIndices.Cast<int>().OrderBy(i => i))
                if (index > after)
                    return index;
            return -1;
        }
    }

    public class ListViewUtils
    {
        public static void SetHeaderImage(ColumnHeader column, int imageIndex)
        {
            column.ImageIndex = imageIndex;
        }

        public static void ClearHeaderImages(ListView listView)
        {
            foreach (ColumnHeader column in listView.Columns)
                column.ImageIndex = -1;
        }
    }

    /// <summary>
    /// Panels on top of each other; PanelIndex shows one of them and hides the others (-1 leaves
    /// them as they are).
    /// </summary>
    public class OverlappedControl : Panel
    {
        private readonly List<Panel> panels = new List<Panel>();
        private int panelIndex = -1;

        public List<Panel> Panels { get { return panels; } }

        public int PanelIndex
        {
            get { return panelIndex; }
            set
            {
                panelIndex = value;
                if (value < 0)
                    return;
                for (int i = 0; i < panels.Count; i++)
                {
                    panels[i].Dock = DockStyle.Fill;
                    panels[i].Visible = i == value;
                }
            }
        }
    }

    public static class InteropUtils
    {
        /// <summary>
        /// Gives the list view the Windows hover selection; nothing to do here.
        /// </summary>
        public static void CreateHoverSelectionForListView(ListView listView)
        {
        }
    }

    public class Utils
    {
        public string GenerateGUID()
        {
            return Guid.NewGuid().ToString("B").ToUpperInvariant();
        }
    }

    /// <summary>
    /// The log of each policy, kept in PolicyLog.xml of the store.
    /// </summary>
    public class PoliciesLogging
    {
        private static readonly object fileLock = new object();

        public string PolicyId { get; set; }

        public void AddLog(string text)
        {
            lock (fileLock)
            {
                XElement log = ESECCrmi.Store.Load("PolicyLog.xml", "PolicyLog");
                log.Add(new XElement("Log", new XAttribute("policy", PolicyId ?? ""),
                    new XAttribute("date", DateTime.Now.ToOADate()), text));
                ESECCrmi.Store.Save("PolicyLog.xml", log);
            }
        }
    }
}
