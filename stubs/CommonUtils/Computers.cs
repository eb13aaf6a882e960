// Stand-in for the maker's network browser (CommonUtils.Computers). Browsing a Windows network is
// not possible here: the dialog lists the computers of the stored domains instead.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CommonUtils.Computers
{
    /// <summary>
    /// The stored domains and their computers, kept in an XML file:
    /// Domains/Domain name="..."/Computer name="...".
    /// </summary>
    public class Domains
    {
        private static XElement stored = new XElement("Domains");

        public static void LoadFromFile(string path)
        {
            stored = XElement.Load(path);
        }

        public void SaveToFile(string path)
        {
            stored.Save(path);
        }

        internal IEnumerable<XElement> List
        {
            get { return stored.Elements("Domain"); }
        }
    }

    /// <summary>
    /// Lists the computers of the stored domains; OK returns the checked ones.
    /// </summary>
    public class DSelectComputers : Form
    {
        private readonly TreeView tree = new TreeView();
        private readonly List<string> selectedComputers = new List<string>();

        public DSelectComputers()
        {
            Text = "Select computers";
            ClientSize = new Size(340, 360);
            StartPosition = FormStartPosition.CenterParent;
            tree.CheckBoxes = true;
            tree.Bounds = new Rectangle(12, 12, 316, 300);
            foreach (XElement domain in Domains.List)
            {
                TreeNode node = tree.Nodes.Add((string)domain.Attribute("name"));
                foreach (XElement computer in domain.Elements("Computer"))
                    node.Nodes.Add((string)computer.Attribute("name"));
                node.Expand();
            }
            tree.AfterCheck += delegate(object sender, TreeViewEventArgs e)
            {
                if (e.Action != TreeViewAction.Unknown)
                    foreach (TreeNode child in e.Node.Nodes)
                        child.Checked = e.Node.Checked;
            };
            Button ok = new Button();
            ok.Text = "OK";
            ok.Bounds = new Rectangle(172, 324, 75, 25);
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Bounds = new Rectangle(253, 324, 75, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { tree, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += delegate
            {
                selectedComputers.Clear();
                foreach (TreeNode domain in tree.Nodes)
                    selectedComputers.AddRange(domain.Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => n.Text));
            };
        }

        public Domains Domains
        {
            get { return new Domains(); }
        }

        public List<string> SelectedComputers
        {
            get { return selectedComputers; }
        }
    }
}
