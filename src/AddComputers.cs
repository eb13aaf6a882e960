/*
 * Collects computer names and IPv4 addresses in a wizard dialog and saves the new ones into the
 * computers store on a background thread, after license checks. Entries arrive by typing a name,
 * address or same-subnet range, from a text file read on a worker thread, from the domain picker
 * or from the selection dialog; all of them land in computersList, which the virtual list view
 * reads through its query callbacks. In policy mode the wizard has only the policy page, whose
 * Next refills the list from selectedComputers and reuses the computers page's Next logic.
 * ThreadIsWorking ("true" or "false") disables the entry buttons and blocks closing while a worker
 * runs, and the workers report back only through Invoke. Callers set ComputersObj,
 * SelectedComputers and NoPolicySelection before showing the form.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ESECCrmi;
using CommonUtils;
using CommonUtils.Wizard;
using LandetroLogging;
using General;

namespace Computers
{
    public partial class AddComputers : Form
    {
        #region .............................UPDATER METHODS

        #endregion

        #region .............................CLASS VARIABLES

        /// <summary>
        /// File name under the CRMI DataDir where the domain list for the selection dialog is kept;
        /// btnSelect_Click loads it if it exists and writes it back after OK.
        /// </summary>
        private const string domainsXmlFile = "toolcfg_StoredDomains.xml";

        /// <summary>
        /// Set to true when pageComputers_CloseFromNext refuses because of the license, so that
        /// AddComputers_FormClosing blocks the OK close that would otherwise follow.
        /// </summary>
        private bool cancelClose = false;
        /// <summary>
        /// Key is the lowercased name, so duplicates are caught regardless of case, and the value
        /// is the text shown to the user. The key order drives the row order. The import thread
        /// also adds entries, so readers and removers lock the list.
        /// </summary>
        private SortedList<String, String> computersList;
        /// <summary>
        /// Flipped by a column click; when false, rows are read from the end of the key list.
        /// </summary>
        private bool sortedAscending;

        /// <summary>
        /// Policies in the order the store returned them; sortedPoliciesList holds entries keyed by
        /// description whose index field points back into this list, as GetPolicy reads it.
        /// </summary>
        private List<PolicyEntry> policiesList;
        private MySortedList sortedPoliciesList;
        private bool policiesSortedAscending;

        CRMIIni crmiIni;
        PoliciesLogging policiesLogging;
        /// <summary>
        /// Store that receives the new computers; pageComputers_CloseFromNext and SaveComputers
        /// call it without a null check, so ComputersObj must be set first.
        /// </summary>
        ESECCrmi.Computers computers;
        /// <summary>
        /// Reset at the start of each save and set to true once at least one computer is added.
        /// </summary>
        bool computersCrmiChanged = false;
        /// <summary>
        /// Stored on every new computer, with an empty string when null; set by the caller or by
        /// pageProtectionPolicy_CloseFromNext.
        /// </summary>
        string policyGuid = null;
        string groupGuid = null;
        bool noPolicySelection = false;

        /// <summary>
        /// pageComputers_ShowFromNext and pageProtectionPolicy_CloseFromNext copy this into
        /// computersList, so it must be set before either runs. SaveComputers removes from it each
        /// name that already existed in the store.
        /// </summary>
        List<string> selectedComputers = null;

        /// <summary>
        /// Names that SaveComputers added successfully; starts empty from the constructor.
        /// </summary>
        List<String> savedComputers;
        #endregion

        #region .............................FORM PROPERTIES
        /// <summary>
        /// Only Install (0) is used here, cast to int onto each new computer.
        /// </summary>
        enum DeploymentType { Install, Uninstall, Update };
        /// <summary>
        /// Result of GetItemType: a single name or address, or a valid same-subnet address range.
        /// </summary>
        enum ItemType { Computer, IPRange };
        // Logging
        public PoliciesLogging PoliciesLogging
        {
            set
            {
                policiesLogging = value;
            }
            get
            {
                return policiesLogging;
            }
        }

        // Others
        public ESECCrmi.Computers ComputersObj
        {
            set
            {
                this.computers = value;
            }
            get
            {
                return computers;
            }
        }
        public bool ComputersCrmiChanged
        {
            set
            {
                computersCrmiChanged = value;
            }
            get
            {
                return computersCrmiChanged;
            }
        }

        public string PolicyGuid
        {
            set
            {
                policyGuid = value;
            }
            get
            {
                return policyGuid;
            }
        }

        public string GroupGuid
        {
            set
            {
                groupGuid = value;
            }
            get
            {
                // Returns an empty string instead of null, so SaveComputers never stores a null
                // group.
                return groupGuid != null ? groupGuid : "";
            }
        }

        public bool NoPolicySelection
        {
            // Leaves exactly one page in the wizard either way: the computers page when true, or
            // the policy page as the finish page when false. The setter touches wizard1, so it
            // only works after InitializeComponent.
            set
            {
                noPolicySelection = value;
                if (noPolicySelection)
                {
                    wizard1.Pages.Remove(pageProtectionPolicy);
                    if (!wizard1.Pages.Contains(pageComputers))
                        wizard1.Pages.Add(pageComputers);
                }
                else
                {
                    // The policy page becomes the finish page because its Next does the saving
                    // through pageComputers_CloseFromNext.
                    pageProtectionPolicy.IsFinishPage = true;
                    if (!wizard1.Pages.Contains(pageProtectionPolicy))
                        wizard1.Pages.Insert(0, pageProtectionPolicy);
                    if (wizard1.Pages.Contains(pageComputers))
                        wizard1.Pages.Remove(pageComputers);
                }
            }
            get
            {
                return noPolicySelection;
            }
        }

        public List<string> SelectedComputers
        {
            set
            {
                selectedComputers = value;
            }
            get
            {
                return selectedComputers;
            }
        }

        public List<String> SavedComputers
        {
            set
            {
                savedComputers = value;
            }
            get
            {
                return savedComputers;
            }
        }
        #endregion

        #region .............................FORM EVENT HANDLE
        public AddComputers()
        {
            // InitializeComponent must run first, because the NoPolicySelection setter below edits
            // wizard1.Pages.
            InitializeComponent();
            crmiIni = new CRMIIni();
            computersList = new SortedList<String, String>();
            policiesList = new List<PolicyEntry>();
            sortedPoliciesList = new MySortedList();
            sortedAscending = true;
            policiesSortedAscending = true;
            // Defaults to computers-only mode, which removes the policy page that the designer
            // added.
            NoPolicySelection = true;
            savedComputers = new List<String>();
        }

        #endregion

        #region .............................EVENT METHODS

        #region edComputer event methods
        /// <summary>
        /// Also called with null arguments from Load and from the ThreadIsWorking setter to
        /// recompute the Add state. While there is text, Add becomes the accept button so that
        /// Enter adds the entry.
        /// </summary>
        private void edComputer_TextChanged(object sender, EventArgs e)
        {
            btnAdd.Enabled = (edComputer.Text.Length > 0);

            if (btnAdd.Enabled && this.AcceptButton != btnAdd)
            {
                this.AcceptButton = btnAdd;
            }
        }
        #endregion

        #region AddComputers event methods
        private void AddComputers_Load(object sender, EventArgs e)
        {
            // Computers mode sets the initial button state and focus; policy mode fills the policy
            // list and keeps Next disabled until a row is selected.
            if (noPolicySelection)
            {
                edComputer_TextChanged(null, null);
                this.ToggleEnableButtons();
                ActiveControl = edComputer;
            }
            else
            {
                LoadProtectionPolicies();
                vlvPolicies_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Walks the store's policy cursor. recordIndex is the position the entry takes in
        /// policiesList, so the third policy read gets index 2, and that index goes into the sorted
        /// list under its description.
        /// </summary>
        private void LoadProtectionPolicies()
        {
            policiesList.Clear();
            sortedPoliciesList.Clear();
            Policies policies = new Policies();

            bool moreRecords = policies.MoveFirstPolicy();

            while (moreRecords)
            {
                int recordIndex = policiesList.Count;
                PolicyEntry policyEntry = new PolicyEntry();
                policyEntry.Description = policies.GetProperty("policyName");
                policyEntry.PolicyGuid = policies.GetProperty("policyGUID");
                policiesList.Add(policyEntry);
                sortedPoliciesList.Add(policyEntry.Description, recordIndex);

                moreRecords = policies.MoveNextPolicy();
            }
            // The virtual view then asks for this many rows through vlvPolicies_QueryItemText.
            vlvPolicies.VirtualListSize = policiesList.Count;
        }
        #endregion

        #region btnAdd event methods
        /// <summary>
        /// Used by the file import: accepts a single valid address or computer name and rejects
        /// ranges and anything else.
        /// </summary>
        private bool TextValidAsComputerIp(string text)
        {
            if (GetItemType(text) == ItemType.Computer)
            {
                string ipbase = "";
                int lastByte = 0;
                if (IsValidIP(text, out ipbase, out lastByte, true))
                    return true;
                if (IsValidComputer(text))
                    return true;
            }
            return false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (GetItemType(edComputer.Text) == ItemType.Computer)
            {
                string ipbase = "";
                int lastByte = 0;
                if (IsValidIP(edComputer.Text, out ipbase, out lastByte, true))
                {
                    AddComputer(edComputer.Text.Trim());
                    this.ToggleEnableButtons();
                    edComputer.SelectAll();
                    edComputer.Focus();
                }
                else if (IsValidComputer(edComputer.Text))
                {
                    AddComputer(edComputer.Text.Trim());
                    this.ToggleEnableButtons();
                    edComputer.SelectAll();
                    edComputer.Focus();
                }
                else
                    MsgBox.Show(Properties.Resources.AddComputersInvalidIPComputer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (GetItemType(edComputer.Text) == ItemType.IPRange)
            {
                // Validate IP Range
                if (!strIpBase1.Equals(strIpBase2))
                {
                    MsgBox.Show(Properties.Resources.AddComputersInvalidRange, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (lastByte1 > lastByte2)
                {
                    MsgBox.Show(Properties.Resources.AddComputersInvalidRange, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                AddRangeOfIp();
                this.ToggleEnableButtons();
                edComputer.SelectAll();
                edComputer.Focus();
            }
        }

        /// <summary>
        /// Remove needs a selected row and Next needs at least one entry.
        /// </summary>
        private void ToggleEnableButtons()
        {
            btnRemove.Enabled = (lvComputers.SelectedIndices.Count > 0);
            wizard1.NextEnabled = (computersList.Count > 0);
        }

        private void AddComputerFromThread(string computerName)
        {
            // Keys are lowercase so duplicates are caught regardless of case, while the value
            // keeps the casing shown to the user. Unlike AddComputer, this does not touch the list
            // view. OnLoadComputersFinished resizes it on the UI thread. The lock keeps the list
            // whole for the UI thread, which paints and removes rows meanwhile.
            lock (computersList)
            {
                if (computersList.ContainsKey(computerName.ToLower())) return;
                computersList.Add(computerName.ToLower(), computerName);
            }
        }

        /// <summary>
        /// UI-thread add: a name that is already listed is ignored case-insensitively, then the
        /// view is resized and redrawn and the hover selection is set up again after each change.
        /// </summary>
        private void AddComputer(string computerName)
        {
            if (computersList.ContainsKey(computerName.ToLower())) return;
            computersList.Add(computerName.ToLower(), computerName);
            lvComputers.VirtualListSize = computersList.Count;
            lvComputers.Refresh();
            InteropUtils.CreateHoverSelectionForListView(lvComputers);
        }

        private void AddRangeOfIp()
        {
            for (int i = lastByte1; i <= lastByte2; i++)
            {
                if (!computersList.ContainsKey(strIpBase1 + i.ToString()))
                     computersList.Add((strIpBase1 + i.ToString()), (strIpBase1 + i.ToString()));
            }
            lvComputers.VirtualListSize = computersList.Count;
            lvComputers.Refresh();
            InteropUtils.CreateHoverSelectionForListView(lvComputers);
        }

        /// <summary>
        /// Splits at the first hyphen and reports a range only when both halves are valid
        /// addresses, so "web-01" stays a Computer. As a side effect it rewrites the four range
        /// fields.
        /// </summary>
        private ItemType GetItemType(string text)
        {
            if (text.IndexOf("-") >= 0)
            {
                string text1 = text.Substring(0, text.IndexOf("-"));
                string text2 = text.Substring(text.IndexOf("-") + 1);
                // The reset matters because, when the first half fails, short-circuiting skips the
                // second IsValidIP call and strIpBase2/lastByte2 would otherwise keep the previous
                // range.
                strIpBase1 = "";
                lastByte1 = 0;
                strIpBase2 = "";
                lastByte2 = 0;
                if (IsValidIP(text1, out strIpBase1, out lastByte1, false) &&
                    IsValidIP(text2, out strIpBase2, out lastByte2, false))
                    return ItemType.IPRange;
                else
                    return ItemType.Computer;
            }
            else
                return ItemType.Computer;
        }

        /// <summary>
        /// Accepts a trimmed name that does not start with a dot, has at most one dot with text
        /// after it, has no character from the list below (space included) and is not all digits.
        /// Examples: "pc1.corp" passes, while "a.b.c", "pc1.", "12345" and "pc 1" fail.
        /// </summary>
        private bool IsValidComputer(string strComputer)
        {
            strComputer = strComputer.Trim();
            if (strComputer == null || strComputer == "" || strComputer.Trim() == "" || strComputer[0] == '.')
                return false;

            int index = strComputer.IndexOf('.');
            if (index != -1)
            {
                int index2 = strComputer.IndexOf('.', index + 1);
                if (index2 != -1)
                    return false;

                string strDomain = strComputer.Substring(index + 1);
                if (strDomain.Equals(""))
                    return false;
            }

            string invalidChars = "~!@#$^&*()=+[]{}\\|;:'\",<>/? ";
            bool hasInvalidChar = strComputer.LastIndexOfAny(invalidChars.ToCharArray()) != -1;

            if (hasInvalidChar)
                return false;

            if (IsNumber(strComputer))
                return false;

            return true;
        }

        /// <summary>
        /// True only for one or more ASCII digits, so an empty string is false.
        /// </summary>
        private static bool IsNumber(string inputString)
        {
            return Regex.IsMatch(inputString, "^[0-9]+$");
        }

        public static bool IsValidIP(string strIp, out string ipBase, out int lastByte, bool logError)
        {
            strIp = strIp.Trim();
            ipBase = "";
            lastByte = 0;
            if (strIp.Equals("")) return false;
            int i = 0;
            // Octet 1 (must be between 1-254)
            int nexti = strIp.IndexOf(".", i);
            if (nexti == -1) return false;
            string oct1 = strIp.Substring(i, nexti-i);
            if (oct1.Trim() == "" || !IsNumber(oct1))
            {
                return false;
            }
            // Octet 2 (must be between 0-255)
            i = nexti + 1;
            nexti = strIp.IndexOf(".", i);
            if (nexti == -1) return false;
            string oct2 = strIp.Substring(i, nexti - i);
            if (oct2.Trim() == "" || !IsNumber(oct2)) return false;
            // Octet 3 (must be between 0-255)
            i = nexti + 1;
            nexti = strIp.IndexOf(".", i);
            if (nexti == -1) return false;
            string oct3 = strIp.Substring(i, nexti - i);
            if (oct3.Trim() == "" || !IsNumber(oct3)) return false;
            // Octet 4 (must be between 1-254, unique)
            string oct4 = strIp.Substring(nexti + 1);
            if (oct4.Trim() == "" || !IsNumber(oct4)) return false;
            // Limiting each group to three digits caps values at 999, so the Int16 conversions
            // below cannot overflow.
            if (oct1.Length > 3 || oct2.Length > 3 || oct3.Length > 3 || oct4.Length > 3) return false;
            if (Convert.ToInt16(oct1) < 1 || Convert.ToInt16(oct1) > 254) return false;
            if (Convert.ToInt16(oct2) < 0 || Convert.ToInt16(oct2) > 255) return false;
            if (Convert.ToInt16(oct3) < 0 || Convert.ToInt16(oct3) > 255) return false;
            if (Convert.ToInt16(oct4) < 1 || Convert.ToInt16(oct4) > 254) return false;
            ipBase = oct1.Trim() + "." + oct2.Trim() + "." + oct3.Trim() + ".";
            lastByte = Convert.ToInt16(oct4);
            return true;
        }
        #endregion

        #region lvComputers event methods
        /// <summary>
        /// Maps a view row to a display value; in descending order row 0 reads the last key, so
        /// keys [a, b, c] give "c" for row 0. A row past the end returns an empty string, so a
        /// repaint that races a removal shows a blank row.
        /// </summary>
        private string GetSortedComputer(int index)
        {
            lock (computersList)
            {
                if (computersList.Keys.Count <= index)
                    return "";
                if (sortedAscending)
                    return computersList[computersList.Keys[index]];
                else
                    return computersList[computersList.Keys[computersList.Keys.Count - index - 1]];
            }
        }
        /// <summary>
        /// Only the name column has text.
        /// </summary>
        private void lvComputers_QueryItemText(int item, int subItem, out string text)
        {
            text = "";
            if (subItem == 0) // NAME
                text = GetSortedComputer(item);
        }

        /// <summary>
        /// Image 0 for the name column, and no image for the others.
        /// </summary>
        private void lvComputers_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            imageIndex = -1;
            if (subItem == 0)
                imageIndex = 0;
        }

        /// <summary>
        /// Names are collected before any removal because removing keys shifts the row-to-key
        /// mapping that GetSortedComputer uses. The display value is lowercased to find its key.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<string> computersToRemove = new List<string>();
            for (int i = 0; i < lvComputers.SelectedIndices.Count; i++)
                computersToRemove.Add(GetSortedComputer(lvComputers.SelectedIndices[i]));
            lock (computersList)
            {
                for (int i = 0; i < computersToRemove.Count; i++)
                    computersList.Remove(computersToRemove[i].ToLower());
            }
            lvComputers.VirtualListSize = computersList.Count;
            lvComputers.Refresh();
            InteropUtils.CreateHoverSelectionForListView(lvComputers);
            this.ToggleEnableButtons();
        }

        /// <summary>
        /// Only reverses the read direction; the list is not re-sorted. Images 2 and 3 in
        /// globalImages are the up and down arrows.
        /// </summary>
        private void lvComputers_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            sortedAscending = !sortedAscending;
            if (sortedAscending)
                lvComputers.Columns[0].ImageIndex = 2;
            else
                lvComputers.Columns[0].ImageIndex = 3;
            lvComputers.Refresh();

            InteropUtils.CreateHoverSelectionForListView(lvComputers);
        }
        #endregion

        #region wizardPage1 event methods
        /// <summary>
        /// With a limited license, counts the entries not yet in the store and refuses when
        /// existing plus new exceeds the allowance. Example: allowed 10, 8 in use and 3 new gives
        /// 11 &gt; 10, so cancelClose is set and the dialog stays open.
        /// </summary>
        private void pageComputers_CloseFromNext(object sender, PageEventArgs e)
        {
            cancelClose = false;

            // Check the number of suitable licenses.
            LicenseValidator lic = new LicenseValidator(new Licensing().GetLicenseKey());
            if (!lic.IsValid)
            {
                MsgBox.Show(Properties.Resources.InvalidLicenseKey + "\n\n" + Properties.Resources.DenyComputerAdd, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cancelClose = true;
                return;
            }

            if (!lic.IsUnlimited)
            {
                int nEffectiveToAdd=0;
                for (int i=0; i<computersList.Count; i++)
                    if (!computers.ComputerNameExists (computersList.Keys[i]))
                        nEffectiveToAdd++;
                if (computers.GetComputerCountWithAssignedPolicies() + nEffectiveToAdd > lic.ComputersAllowed)
                {
                    MsgBox.Show(string.Format(Properties.Resources.AddComputersLicenseExceeded, lic.ComputersAllowed), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cancelClose = true;
                    return;
                } 
            }

            // A save already running keeps the page from starting a second worker.
            if (ThreadIsWorking == "true") return;

            // These stay disabled until OnSaveComputersFinished runs on the UI thread.
            wizard1.CancelEnabled = false;
            edComputer.Enabled = false;
            Thread threadAddComputers = new Thread(new ThreadStart(SaveComputers));
            threadAddComputers.IsBackground = true;
            ThreadIsWorking = "true";
            threadAddComputers.Start();
        }

        /// <summary>
        /// Runs on the worker thread: it checks the license again, adds each new entry between
        /// Begin and Commit, records the existing ones for the duplicate message and always ends by
        /// invoking OnSaveComputersFinished, except when the license checks return early.
        /// </summary>
        private void SaveComputers()
        {
            // RECHECK THE LICENSE
            LicenseValidator lic = new LicenseValidator(new Licensing().GetLicenseKey());
            if (!lic.IsValid)
            {
                MsgBox.Show(Properties.Resources.InvalidLicenseKey + "\n\n" + Properties.Resources.DenyComputerAdd, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int nMaxComputersAllowed = -1;
            if (lic.IsUnlimited==false)
            {
                if (lic.IsEvaluation && lic.IsExpired)
                {
                    MsgBox.Show(Properties.Resources.EvaluationPeriodExpired + "\n\n" + Properties.Resources.DenyComputerAdd, 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                nMaxComputersAllowed = lic.ComputersAllowed;
            }

            computersCrmiChanged = false;
            controlledComputers = "";
            computers.Begin();
            SaveComputersProgressNotify computersSaving = new SaveComputersProgressNotify(OnSaveComputersProgressNotify);
            bool bSomeNotAdded = false;
            int nInSystem = 0;
            nInSystem = computers.GetComputerCountWithAssignedPolicies();
            int nLastPercentageReported=0;
            for (int i = 0; i < computersList.Count; i++)
            {
				// Integer percentage, reported only when it changes, so the UI is invoked at most
				// 100 times. With 250 entries, i=0..2 give 0 and i=3 first reports 1. Invoke
				// blocks until the title is updated.
				int nPerc = (i * 100) / computersList.Count;
				if (nLastPercentageReported!=nPerc)
				{
					ProgressValue = nPerc.ToString();
					Invoke(computersSaving);
					nLastPercentageReported = nPerc;
				}

                // Skips every entry once existing plus i reaches the allowance; i counts all
                // entries processed, new or not. Example: allowed 10 and 8 in use, so entries from
                // i=2 on are skipped.
                if (lic.IsUnlimited == false && nMaxComputersAllowed > -1 && nMaxComputersAllowed <= nInSystem + i)
                {
                    bSomeNotAdded = true;
                }
                else if (!computers.ComputerNameExists(computersList[computersList.Keys[i]])) 
                {
                    Computer computer = new Computer();
                    computer.ComputerName = computersList[computersList.Keys[i]];
                    computer.PendingDeployment = true;
                    computer.DeploymentType = (int)DeploymentType.Install;
                    computer.PolicyGuid = policyGuid != null ? policyGuid : "";
					computer.ComputerGuid = new Utils().GenerateGUID();
                    computer.GroupGuid = GroupGuid;
                    computer.InheritLogonCredentials = "1";

                    // A negative result means the store refused; the entry is logged and not
                    // counted as saved.
                    if (computers.AddComputer(computer)<0)
                    {
                        LANDETROLog.LogWarning("wizardPage1_CloseFromNext - failed to AddComputer {0}", computersList[computersList.Keys[i]]);
                    }
                    else
                    {
                        SavedComputers.Add(computer.ComputerName);
                        // A log entry is written only when a policy is set.
                        if (computer.PolicyGuid != null && computer.PolicyGuid != "")
                        {
							policiesLogging.PolicyId = computer.PolicyGuid;
							policiesLogging.AddLog(string.Format(Properties.Resources.ActionLogAddComputerPolicy, computer.ComputerName));
                        }

                        computersCrmiChanged = true;
                    }
                }
                else
                {
                    // The duplicate list stops growing after about 230 characters; each name is
                    // followed by ", ".
                    if (controlledComputers.Length < 230)
                        controlledComputers += computersList[computersList.Keys[i]] + ", ";
                    if (selectedComputers!=null)
                    {
                        for (int j=0; j<selectedComputers.Count; j++)
                        {
                            // Compares against the lowercased key, ignoring case, and removes only
                            // the first match.
                            if (string.Compare(selectedComputers[j], computersList.Keys[i], true)==0)
                            {
                                selectedComputers.Remove(selectedComputers[j]);
                                break;
                            }
                        }
                    }
                }
            }
            // Commits even when some adds failed or were skipped.
            computers.Commit();

            if (bSomeNotAdded==true)
            {
			    MsgBox.Show(string.Format(Properties.Resources.AddComputersLicenseExceeded, lic.ComputersAllowed), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            SaveComputersFinished saveComputersFinished = new SaveComputersFinished(OnSaveComputersFinished);
            Invoke(saveComputersFinished);
        }
        string progressValue = "0";
        public string ProgressValue
        {
            get
            {
                string val = null;
                lock (progressValue)
                {
                    val = progressValue;
                }
                return val;
            }
            set
            {
                lock (progressValue)
                {
                    progressValue = value;
                }
            }
        }
        private void OnSaveComputersProgressNotify()
        {
            // Reads the field set by SaveComputers through ProgressValue.
            Text = String.Format(Properties.Resources.AddComputersSaving, progressValue);
        }

        private void OnSaveComputersFinished()
        {
            Text = Properties.Resources.AddComputersWizardTitle;
            wizard1.CancelEnabled = true;
            edComputer.Enabled = true;
            if (!controlledComputers.Equals(""))
            {
                // Drops the trailing ", ", then shortens anything over 200 characters to 196 plus
                // "...".
                controlledComputers = controlledComputers.Substring(0, controlledComputers.Length - 2);
                if (controlledComputers.Length > 200)
                    controlledComputers = controlledComputers.Substring(0, 196) + "...";
                MsgBox.Show(Properties.Resources.AddComputersDuplicate + "\n" + controlledComputers, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Must be cleared before Close, or AddComputers_FormClosing cancels the close.
            // cancelClose is already false here because every refusal path returns before the
            // worker starts.
            ThreadIsWorking = "false";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region btnSelect event methods
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Loads the stored domain list into CommonUtils.Computers.Domains before the dialog
            // opens, so the dialog starts with it.
            if (System.IO.File.Exists(crmiIni.GetProperty("DataDir") + "\\" + domainsXmlFile))
            {
                // Domains and Computers
                CommonUtils.Computers.Domains.LoadFromFile(crmiIni.GetProperty("DataDir") + "\\" + domainsXmlFile);
            }
            CommonUtils.Computers.DSelectComputers dlg = new CommonUtils.Computers.DSelectComputers();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // AddComputer lowercases again, so names differing only in case are still skipped.
                for (int i = 0; i < dlg.SelectedComputers.Count; i++)
                    if (!computersList.ContainsKey(dlg.SelectedComputers[i]))
                        AddComputer(dlg.SelectedComputers[i]);
                dlg.Domains.SaveToFile(crmiIni.GetProperty("DataDir") + "\\" + domainsXmlFile);

                this.ToggleEnableButtons();
            }
        }
        #endregion

        #region ThreadImportComputer event methods
        /// <summary>
        /// Hands the chosen path from the UI thread to the import thread.
        /// </summary>
        private string safeFileName = "";
        private string SafeFileName
        {
            get
            {
                string val = "";
                lock (safeFileName)
                {
                    val = safeFileName;
                }
                return val;
            }
            set
            {
                lock (safeFileName)
                {
                    safeFileName = value;
                }
            }
        }
        /// <summary>
        /// Written by GetItemType and read by btnAdd_Click and AddRangeOfIp; they only hold the
        /// range from the most recent parse.
        /// </summary>
        private string strIpBase1 = "";
        private string strIpBase2 = "";
        private int lastByte1 = 0;
        private int lastByte2 = 0;
        private string controlledComputers = "";
        /// <summary>
        /// "true" while a worker runs; the initial empty string counts as not working.
        /// </summary>
        private string threadIsWorking = "";
        public string ThreadIsWorking
        {
            get
            {
                return threadIsWorking;
            }
            // Touches controls, so it is only set on the UI thread: directly or through the finish
            // callbacks run by Invoke. Clearing it enables Remove unconditionally;
            // OnLoadComputersFinished fixes that with ToggleEnableButtons right after.
            set
            {
                threadIsWorking = value;
                btnAdd.Enabled = (threadIsWorking == "true") ? false : true;
                btnRemove.Enabled = (threadIsWorking == "true") ? false : true;
                btnSelect.Enabled = (threadIsWorking == "true") ? false : true;
                btnFromDomain.Enabled = (threadIsWorking == "true") ? false : true;
                btnImport.Enabled = (threadIsWorking == "true") ? false : true;
                if (threadIsWorking != "true")
                    edComputer_TextChanged(null, null);
                if (threadIsWorking == "true")
                    Cursor = Cursors.WaitCursor;
                else
                    Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Signatures for the callbacks that worker threads pass to Control.Invoke.
        /// </summary>
        public delegate void LoadComputersFinished();
        public delegate void SaveComputersProgressNotify();
        public delegate void SaveComputersFinished();

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = Properties.Resources.TextFileTypeDescription;

            if (openDialog.ShowDialog(this) == DialogResult.OK)
            {
                edComputer.Enabled = false;
                wizard1.CancelEnabled = false;
                SafeFileName = openDialog.FileName;
                // The worker adds entries without resizing the view; the view catches up in
                // OnLoadComputersFinished.
                Thread threadImportComputers = new Thread(new ThreadStart(LoadComputersFromFile));
                threadImportComputers.IsBackground = true;
                ThreadIsWorking = "true";
                threadImportComputers.Start();
            }
        }

        private void OnLoadComputersFinished()
        {
            // Lines read before a failure stay in the list; only the warning is added.
            if (failedToImport)
                MsgBox.Show(Properties.Resources.UnknownFileFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            edComputer.Enabled = true;
            wizard1.CancelEnabled = true;
            // Resizing here picks up every entry the worker added.
            lvComputers.VirtualListSize = computersList.Count;
            lvComputers.Refresh();
            InteropUtils.CreateHoverSelectionForListView(lvComputers);
            ThreadIsWorking = "false";
            ToggleEnableButtons();
        }

        bool failedToImport = false;

        /// <summary>
        /// Runs on the worker thread. Blank lines and lines failing validation are skipped without
        /// notice, and names already listed are ignored case-insensitively. A file that cannot be
        /// read ends the import with the unknown format message.
        /// </summary>
        private void LoadComputersFromFile()
        {
            System.IO.StreamReader file = null;
            failedToImport = false;
            LoadComputersFinished loadComputersFinished = null;
            String line;
            try
            {
                // Read the file line by line.
                file = new System.IO.StreamReader(SafeFileName);
                while ((line = file.ReadLine()) != null)
                {
                    // Validation trims internally, so lines with surrounding spaces are accepted
                    // and stored trimmed.
                    if (line.Trim() != "" && TextValidAsComputerIp(line))
                    {
                        if (!computersList.ContainsKey(line.ToLower()))
                            AddComputerFromThread(line.Trim());
                    }
                }
            }
            catch (Exception)
            {
                failedToImport = true;
            }
            // The reader is closed and the finish callback invoked whether or not reading failed.
            if (file != null)
                file.Close();
            loadComputersFinished = new LoadComputersFinished(OnLoadComputersFinished);
            Invoke(loadComputersFinished);
        }

        #endregion

        private void btnFromDomain_Click(object sender, EventArgs e)
        {
            ObjectPickerUtilities objectPickerUtilities = new ObjectPickerUtilities();
            // Returns null when nothing is picked, which ends the handler.
            ComputerData[] computersAdded = objectPickerUtilities.BrowseForComputers(Handle);

            if (computersAdded == null)
                return;

            for (int i = 0; i < computersAdded.Length; i++)
                if (!computersList.ContainsKey(computersAdded[i].ComputerName.ToLower()))
                    AddComputer(computersAdded[i].ComputerName);

            ToggleEnableButtons();
        }

        private void lvComputers_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && computersList.Count >= 1)
            {
                // Reuses the Remove handler, then clears the selection so no row stays selected
                // after the list shrinks.
                this.btnRemove_Click(null, null);
                this.lvComputers.SelectedIndices.Clear();
            }
        }

        private void edComputer_Enter(object sender, EventArgs e)
        {
            // While the text box has focus, Enter adds the typed entry; edComputer_Leave gives
            // Enter back to Next.
            this.AcceptButton = btnAdd;
        }

        /// <summary>
        /// Maps a view row to a policy through sortedPoliciesList, reading it from the end when
        /// descending. Example: with three sorted entries, row 0 descending reads sorted entry 2
        /// and returns policiesList at that entry's index. Returns null past the end.
        /// </summary>
        private PolicyEntry GetPolicy(int sortedIndex)
        {
            if (policiesList.Count <= sortedIndex)
                return null;

            int row = 0;
            if (policiesSortedAscending)
                row = sortedPoliciesList[sortedIndex].index;
            else
                row = sortedPoliciesList[(sortedPoliciesList.Count - sortedIndex - 1)].index;

            return policiesList[row];
        }

        private void vlvPolicies_QueryItemText(int item, int subItem, out string text)
        {
            text = "";
            PolicyEntry policy = GetPolicy(item);
            if (policy == null)
                return;

            if (subItem == 0)
                text = policy.Description;
        }

        private void vlvPolicies_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            // Every policy row uses image 1.
            imageIndex = 1;
        }

        private void pageProtectionPolicy_CloseFromNext(object sender, PageEventArgs e)
        {
            // Next is enabled only with a selected row, so index 0 exists here.
            PolicyEntry policy = GetPolicy(vlvPolicies.SelectedIndices[0]);
            policyGuid = policy.PolicyGuid;
            policiesLogging.PolicyId = policyGuid;
            // The list is rebuilt from selectedComputers; then the computers page's license check
            // and save run as if its Next was pressed.
            computersList.Clear();
            for (int i = 0; i < selectedComputers.Count; i++)
                AddComputer(selectedComputers[i]);
            pageComputers_CloseFromNext(null, null);
        }

        private void vlvPolicies_SelectedIndexChanged(object sender, EventArgs e)
        {
            wizard1.NextEnabled = vlvPolicies.SelectedIndices.Count > 0;
        }

        private void pageComputers_ShowFromNext(object sender, EventArgs e)
        {
            
            // Each time the page opens from Next, it starts again from the caller's selection.
            computersList.Clear();
            for (int i = 0; i < selectedComputers.Count; i++)
                AddComputer(selectedComputers[i]);
            
            ActiveControl = edComputer;
        }

        private void AddComputers_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a license refusal the OK close that follows is cancelled, so the user can edit
            // the list.
            if (DialogResult == DialogResult.OK && cancelClose)
            {
                e.Cancel = true;
                return;
            }

            // No close is allowed while a worker is running.
            e.Cancel = ThreadIsWorking == "true";

        }

        private void AddComputers_Shown(object sender, EventArgs e)
        {
            // Back stays disabled because the wizard holds only one page.
            wizard1.BackEnabled = false;
            AcceptButton = wizard1.btnNext;
        }

        // delayed selection through key to avoid TextChanged
        private void lvComputers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection becomes empty, the timer rechecks the buttons once after its
            // interval (the WinForms default of 100 ms, since none is set).
            if (lvComputers.SelectedIndices.Count == 0) timerComputers.Enabled = true;
            ToggleEnableButtons();
        }
        private void timerComputers_Tick(object sender, EventArgs e)
        {
            ToggleEnableButtons();
            // Runs once per start: the tick turns the timer off again.
            timerComputers.Enabled = false;
        }

        private void edComputer_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = wizard1.btnNext;
        }
        #endregion

    }
}
