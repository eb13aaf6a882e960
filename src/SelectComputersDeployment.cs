/*
 * Dialog that lists computers with a pending deployment in a tree, with one node per policy and
 * its computers beneath. ComputersObj and SelectedPolicy must be set before it loads. An empty
 * SelectedPolicy lists every policy plus a node for computers without one; otherwise only that
 * policy is shown. On closing, the GUIDs of computer nodes whose state image is 2 are gathered
 * into SelectedComputerGuids, and OK with none selected is refused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Computers
{
    public partial class SelectComputersDeployment : Form
    {
        /// <summary>
        /// The values line up with a computer's numeric DeploymentType, and Update + 1 stands for a
        /// scheduled deployment. Adding 4 to the value gives the image index, so 4 to 7 hit the
        /// agentInstall, agentUninstall, agentUpdate and agentScheduled images.
        /// </summary>
        enum DeploymentType
        {
            Install,
            Uninstall,
            Update
        }

        private ESECCrmi.Computers computers = null;
        private List<string> selectedComputerGuids;
        private string selectedPolicy;
        private bool sheduleOperation = false;

        public ESECCrmi.Computers ComputersObj
        {
            get { return computers; }
            set { computers = value; }
        }

        public SelectComputersDeployment()
        {
            InitializeComponent();
            selectedComputerGuids = new List<string>();
            sheduleOperation = false;
        }

        public List<string> SelectedComputerGuids
        {
            get { return selectedComputerGuids; }
            set { selectedComputerGuids = value; }
        }

        public string SelectedPolicy
        {
            get { return selectedPolicy; }
            set { selectedPolicy = value; }
        }

        public bool SheduleOperation
        {
            get { return sheduleOperation; }
            set { sheduleOperation = value; }
        }

        private void SelectComputersDeployment_Load(object sender, EventArgs e)
        {
            LoadAllDeployableComputers();
        }

        private void LoadAllDeployableComputers()
        {
            TreeNode nodePolicy;
            TreeNode nodeComputer;

            int nNotSheduled;
            int nDeploymentType;

            string policyName;
            string policyGuid;

            ESECCrmi.Policies policies = new ESECCrmi.Policies();
            ESECCrmi.Computer computer;

            tvComputers.Nodes.Clear();

            bool noGroup = false;

            policies.Begin();

            if (selectedPolicy == "")
            {
                // With no policies the loop still runs once, for the computers without one.
                bool bResult = true;
                // noGroup switches a pass to the no-policy node, whose GUID "" matches computers
                // with an empty PolicyGuid.
                noGroup = (policies.MoveFirstPolicy() == false);

                while (bResult == true)
                {
                    if (noGroup == true)
                    {
                        policyName = Properties.Resources.NoGroup;
                        policyGuid = "";
                    }
                    else 
                    {
                        policyName = policies.GetProperty("policyName");
                        policyGuid = policies.GetProperty("policyGUID");
                    }
                    nodePolicy = new TreeNode(policyName);

                    nodePolicy.ImageIndex = 0;
                    // Policy nodes start with state image 2, the same index that unscheduled
                    // computers get.
                    nodePolicy.StateImageIndex = 2;
                    nodePolicy.Checked = true;

                    int nCountComputerTotal = 0;
                    nNotSheduled = 0;

                    // Walks the collection until GetComputerAt returns null instead of using a
                    // count.
                    for (int i = 0; (computer = computers.GetComputerAt(i)) != null; i++)
                    {
                        if (String.Compare(computer.PolicyGuid, policyGuid) == 0)
                        {
                            if (computer.PendingDeployment == true)
                            {
                                nodeComputer = nodePolicy.Nodes.Add(computer.ComputerName);
                                nodeComputer.Tag = computer.ComputerGuid;
                                nDeploymentType = computer.DeploymentType;
                                // A scheduled install or update shows the scheduled icon, while a
                                // scheduled uninstall keeps the uninstall icon. For example, type
                                // 2 (update) with ScheduleDeployment 1 becomes 3, so ImageIndex is
                                // 7.
                                if (computer.ScheduleDeployment != 0 && nDeploymentType != (int)DeploymentType.Uninstall)
                                    nDeploymentType = (int)DeploymentType.Update + 1;
                                // Only unscheduled computers start with state image 2 and are
                                // counted; scheduled ones get state image 0.
                                if (computer.ScheduleDeployment == 0)
                                {
                                    nodeComputer.StateImageIndex = 2;
                                    nNotSheduled += 1;
                                }
                                else
                                    nodeComputer.StateImageIndex = 0;
                                nodeComputer.ImageIndex = 4 + nDeploymentType;
                                nodeComputer.SelectedImageIndex = 4 + nDeploymentType;
                                nCountComputerTotal += 1;
                            }
                        }
                    }

                    // Policies without pending computers are left out of the tree, and the
                    // unscheduled count is kept in the policy node's Tag.
                    if (nCountComputerTotal > 0)
                    {
                        nodePolicy.Tag = nNotSheduled;
                        tvComputers.Nodes.Add(nodePolicy);
                        nodePolicy.Expand();
                        tvComputers.UpdateNodeCheckImage(nodePolicy);
                    }

                    bResult = policies.MoveNextPolicy();

                    // After the last policy, one more pass runs for computers without a policy.
                    // For example, with policies P1 and P2 the passes are P1, P2 and then the
                    // no-policy node, and the loop ends when MoveNextPolicy then reports false.
                    if (bResult == false && noGroup == false)
                    {
                        bResult = true;
                        noGroup = true;
                    }
                }
            }
            else
            {
                // Single-policy mode has no no-policy node, and its computers are also marked
                // Checked in addition to their state image.
                policies.MoveToPolicy(selectedPolicy);
                nodePolicy = new TreeNode(policies.GetProperty("policyName"));

                nodePolicy.ImageIndex = 0;
                nodePolicy.Checked = true;

                int nCountComputerTotal = 0;
                nNotSheduled = 0;

                policyGuid = policies.GetProperty("policyGUID");
                for (int i = 0; (computer = computers.GetComputerAt(i)) != null; i++)
                {
                    if (String.Compare(computer.PolicyGuid, policyGuid) == 0)
                    {
                        if (computer.PendingDeployment == true)
                        {
                            nodeComputer = nodePolicy.Nodes.Add(computer.ComputerName);
                            nodeComputer.Checked = true;
                            nodeComputer.Tag = computer.ComputerGuid;
                            nDeploymentType = computer.DeploymentType;
                            if (computer.ScheduleDeployment != 0 && nDeploymentType != (int)DeploymentType.Uninstall)
                                nDeploymentType = (int)DeploymentType.Update + 1;
                            if (computer.ScheduleDeployment == 0)
                            {
                                nodeComputer.StateImageIndex = 2;
                                nNotSheduled += 1;
                            }
                            else
                                nodeComputer.StateImageIndex = 0;
                            nodeComputer.ImageIndex = 4 + nDeploymentType;
                            nodeComputer.SelectedImageIndex = 4 + nDeploymentType;
                            nCountComputerTotal += 1;
                        }
                    }
                }

                if (nCountComputerTotal > 0)
                {
                    nodePolicy.Tag = nNotSheduled;
                    tvComputers.Nodes.Add(nodePolicy);
                    nodePolicy.Expand();
                    tvComputers.UpdateNodeCheckImage(nodePolicy);
                }
            }

            // The policy reads need no changes saved, so the transaction is cancelled.
            policies.Cancel();
        }

        private void SelectComputersDeployment_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The list is rebuilt on every close attempt, so a refused close does not leave
            // duplicates.
            selectedComputerGuids.Clear();

            for (int i = 0; i < tvComputers.Nodes.Count; i++)
            {
                TreeNode nodePolicy = tvComputers.Nodes[i];

                for (int j = 0; j < nodePolicy.Nodes.Count; j++)
                {
                    // Only the second tree level is read, so policy nodes themselves are never
                    // added.
                    if (nodePolicy.Nodes[j].StateImageIndex == 2)
                        selectedComputerGuids.Add((string)(nodePolicy.Nodes[j]).Tag);
                }
            }

            // Cancelling the close keeps the dialog open until at least one computer is selected.
            // Closing through Cancel passes through with an empty list.
            if (selectedComputerGuids.Count == 0 && this.DialogResult == DialogResult.OK)
            {
                CommonUtils.MsgBox.Show(Properties.Resources.SelectComputersDialog, MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }
    }
}
