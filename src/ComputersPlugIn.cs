/*
 * Runs a page that lists managed computers by group and lets the user deploy, schedule, move,
 * describe and delete them, beside a log of activity messages. Selecting a group in the tree calls
 * LoadComputers, which starts ReloadComputersInThread on a worker. The worker builds private row
 * and sort-key lists from the Computers object that all pages share, and OnReloadComputersFinished
 * then swaps them, on the UI thread, into per-group caches that the virtual list view reads
 * through GetComputerByIndex. Deletion, the deployment banner check and the message load also run
 * on workers and return to the UI thread through Invoke. Flags such as computersThreadIsRunning,
 * computersAreDeleted and pluginIsClosing gate reloads, sorting and callbacks, and requests from
 * other pages arrive through OnRequest, which queues some of them for OnRequestInvoked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using OpCommon;
using CommonUtils;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;

using GfiAppFramework;
using GfiAppFramework.UI;
using System.IO;

using GfiLogging;


namespace Computers
{
    /// <summary>
    /// Computers Monitor
    /// </summary>
    [PageAttribute()]
    public class ComputersPlugIn : GfiAppFramework.UI.PageControl
    {

        /// <summary>
        /// Native QueryServiceConfig from advapi32; DetermineServiceLogonUser calls it with a fixed
        /// 4096-byte buffer and then reads that buffer into QUERY_SERVICE_CONFIG.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool QueryServiceConfig(
            IntPtr hService,
            IntPtr intPtrQueryConfig,
            uint cbBufSize,
            out uint pcbBytesNeeded
        );

        /// <summary>
        /// Null machine and database names open the service control database of the local machine.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr OpenSCManager(
        string lpMachineName,
        string lpDatabaseName,
        uint dwDesiredAccess);

        private const int SC_MANAGER_ALL_ACCESS = 983103;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, uint dwDesiredAccess);

        private const int SERVICE_QUERY_CONFIG = 0x0001;

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CloseServiceHandle(IntPtr hSCObject);

        /// <summary>
        /// Account name the service runs under, filled by DetermineServiceLogonUser in the Load
        /// handler; rows whose computer inherits logon credentials show this value in the login
        /// user column.
        /// </summary>
        private string serviceLogonUser;

        /// <summary>
        /// Managed mirror of the native service configuration record. With sequential layout the
        /// field order must match the native one, because Marshal.PtrToStructure copies the fields
        /// by position and turns each LPWStr pointer into a managed string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class QUERY_SERVICE_CONFIG
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint dwServiceType;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwStartType;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwErrorControl;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpBinaryPathName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLoadOrderGroup;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTagID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpDependencies;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpServiceStartName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpDisplayName;
        }

        #region Computers Task Pad
        private enum ComputersTaskPadActions
        {
            AddComputers = 0,
            DeployAgents = 1,
            LogonCredentials = 2,
            ADDeployment = 3,
        };
        #endregion
        #region Variables

        /// <summary>
        /// Both properties return whatever lists RefreshComputers or OnReloadComputersFinished last
        /// made current for the selected group; the reload worker never uses them and fills
        /// localComputersList and localSortedComputersList instead.
        /// </summary>
        private TSafeList<ComputerRow> CurrentComputersList
        {
            get
            {
                return currentComputersList;
            }
        }

        private TSafeMySortedList CurrentSortedComputersList
        {
            get
            {
                return currentSortedComputersList;
            }
        }

        private bool computersWhereChangedInAbsence = false;
        public bool ComputersWhereChangedInAbsence
        {
            get
            {
                bool answer = false;
                lock (lockFlags)
                {
                    answer = computersWhereChangedInAbsence;
                }
                return answer;
            }
            set
            {
                lock (lockFlags)
                {
                    computersWhereChangedInAbsence = value;
                }
            }
        }

        private bool refreshComputersNeeded = false;
        /// <summary>
        /// Handshake between requesters and the reload worker. ReloadComputers and a
        /// RefreshComputers request set it, and ReloadComputersInThread clears it at the top of
        /// each pass and loops while it is set, so a request that arrives mid-pass causes one more
        /// full pass instead of being dropped. It has its own lock, lockFlags2.
        /// </summary>
        public bool RefreshComputersNeeded
        {
            get
            {
                bool answer = false;
                lock (lockFlags2)
                {
                    answer = refreshComputersNeeded;
                }
                return answer;
            }
            set
            {
                lock (lockFlags2)
                {
                    refreshComputersNeeded = value;
                }
            }
        }
        /// <summary>
        /// Direction in which GetComputerByIndex reads the sorted key list; the key list itself is
        /// always kept in ascending order.
        /// </summary>
        private bool computersSortedAscending = true;
        private Object lockFlags = new Object();
        private Object lockFlags2 = new Object();

        private DateTime lastRefreshTime = DateTime.Now;

        /// <summary>
        /// Captured on the thread that constructs the page. Every worker method sets a clone of it
        /// as its own CurrentUICulture before using resources, so strings built off the UI thread
        /// come out in the UI language.
        /// </summary>
        private System.Globalization.CultureInfo mainCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture; //need to delegate to threads.
        #endregion

        /// <summary>
        /// Builds the controls, overwrites link and panel captions with localized resource strings
        /// and creates the empty per-group caches; computers and groups are not read here but in
        /// OnSelect and the reload worker.
        /// </summary>
        public ComputersPlugIn()
        {
            currentStatus = new DiscoveryStatusHelper();
            DateTime startTime = DateTime.Now;
            InitializeComponent();
            // Index 1 of overlappedControl1.Panels is panelComputers, which holds the computer
            // list; other methods test PanelIndex == 1 to know that the list is the panel on show.
            overlappedControl1.PanelIndex = 1;
            #region Localize tree

            // Navigation taskpad
            this.commonTasksNavigationPanel.Title = Computers.Properties.Resources.CommonTasksName;
            this.actionLinkNewGroup.Text = Computers.Properties.Resources.ActionNewGroup;
            this.actionLinkAddComputer.Text = Computers.Properties.Resources.ActionAddComputers;
            this.actionLinkDeployAll.Text = Computers.Properties.Resources.ActionDeployAllComputers;
            this.actionLinkSettings.Text = Computers.Properties.Resources.ActionsSettings;
            this.actionLinkNewGroup.Text = Computers.Properties.Resources.ActionNewGroup;
            this.actionLinkAddComputer.Text = Computers.Properties.Resources.ActionAddComputers;
            this.actionLinkDeployAll.Text = Computers.Properties.Resources.ActionDeployAllComputers;

            // Actions taskpad
            this.actionsNavigationPanel1.Title = Computers.Properties.Resources.ActionsName + ":";
            this.actionLinkDeploySelected.Text = Computers.Properties.Resources.ActionsDeploySelected;
            this.actionLinkScheduleDeployment.Text = Computers.Properties.Resources.ActionsScheduleDeployment;
           
            this.actionLinkRemoveSelected.Text = Computers.Properties.Resources.ActionsRemoveComputer;
            this.actionLinkAssignPolicy.Text = Computers.Properties.Resources.ActionsAssignPolicy;
            this.actionLinkMoveToGroup.Text = Computers.Properties.Resources.ActionsMoveToGroup;
            this.actionLinkSetDescription.Text = Computers.Properties.Resources.ActionsSetDescription;
            this.actionLinkSettings.Text = Computers.Properties.Resources.ActionsSettings;

            // Help taskpad
            this.helpNavigationPanel.Title = Computers.Properties.Resources.HelpName + ":";
            this.actionLinkHelp.Text = Computers.Properties.Resources.ActionsHelp;

            #endregion

            #region Initialize local variables
            this.policiesLogging = new PoliciesLogging();
            // Maps group GUID to group name; LoadGroups rebuilds it, the reload worker reads group
            // names from it and the rename check searches its values.
            this.groupsList = new Dictionary<string, string>();
            currentGroupGuid = "";

            // Caches keyed by group GUID, with "" for the All computers node. Each GUID has a row
            // list and a sort-key list whose entries hold positions in that row list, and
            // OnReloadComputersFinished replaces the two together.
            computersDictionary = new TSafeDictionary<string, TSafeList<ComputerRow>>();
            computersSortedDictionary = new Dictionary<string, TSafeMySortedList>();

            // Default sort column, so the first reload builds its keys for LastUpdate.
            this.selectedComputersColumn = ComputersColumn.LastUpdate;

            this.groupsInitialized = false;

            computerActivities = new List<ESECCrmi.ComputerActivityEntry>();

            crmiActivities = new ESECCrmi.ComputerActivityHistory();

            moduleStrings = new ESECCrmi.ModuleStrings();

            // Points the string table at this module before FormatComputerMessageString looks up
            // its IDS_ keys.
            moduleStrings.SetModule("AutoProtect");

            computersMenuStrip.Renderer = new GfiAppFramework.UI.ToolStrips.ContextMenuStripRenderer();

            #endregion
            
            LoadHelpTopics();



            GfiLogging.GFILog.LogInfo("contructor total elapsed time {0}",(DateTime.Now-startTime).ToString());
        }
        #region Help stuff

        /// <summary>
        /// GetDirectoryName returns the assembly folder without a trailing separator, and the
        /// HelpFile text is appended as it is, so that text has to supply the separator itself.
        /// </summary>
        private void LoadHelpTopics()
        {
            string path = System.IO.Path.GetDirectoryName(
            System.Reflection.Assembly.GetExecutingAssembly().Location);

            ESECCrmi.HelpTopics helpTopics = new ESECCrmi.HelpTopics();
            helpFile = path + helpTopics.GetText("HelpFile");
            topicIdComputers = helpTopics.GetText("ComputersTopicId");
          }

        /// <summary>
        /// Chooses the help navigator by whether topicId parses as an Int32: "120" opens topic id
        /// 120 through HelpNavigator.TopicId, while a non-numeric value goes to ShowHelp as a
        /// keyword. Convert.ToInt32 throws FormatException or OverflowException for such values,
        /// and the catch turns that into the keyword path; a null topicId converts to 0 and takes
        /// the numeric path.
        /// </summary>
        private void LaunchHelp(string topicId)
        {
            bool numTopicId = true;
            try
            {
                Convert.ToInt32(topicId);
            }
            catch
            {
                numTopicId = false;
            }
            if (numTopicId)
                Help.ShowHelp(this, helpFile, HelpNavigator.TopicId, topicId);
            else
                Help.ShowHelp(this, helpFile, topicId);

        }
        #endregion
        #region Fill CrmiComputers

        /// <summary>
        /// Gives every page the same lock object. The first caller registers a new object under
        /// "CrmiComputersLock" and later callers get that one back, so CrmiComputers uses a single
        /// lock across pages when it creates the shared Computers object.
        /// </summary>
        private void InitializeCrmiLockObject()
        {
            lockCrmiComputers = this.Framework.GetSharedObject("CrmiComputersLock");
            if (lockCrmiComputers == null)
            {
                lockCrmiComputers = new Object();
                this.Framework.SetSharedObject("CrmiComputersLock", lockCrmiComputers);
            }
        }

        /// <summary>
        /// Sets pluginIsClosing, which the reload worker and the delete completion check before
        /// they Invoke into the page or re-enable it.
        /// </summary>
        public override void OnClose()
        {
            pluginIsClosing = true;
            if (overlappedControl1.PanelIndex == 1)
            {
            }
        }

        /// <summary>
        /// Groups load only on the first selection, or after RefreshAll clears groupsInitialized;
        /// later selections only reset the tree title.
        /// </summary>
        public override void OnSelect()
        {
            GfiLogging.GFILog.LogInfo("The plugin was selected");
            DateTime startTime = DateTime.Now;
            if (!groupsInitialized)
            {
                LoadGroups(true);
                //select the first tree node
                if(navPnComputers.Nodes.Count >0 )
                    navPnComputers.SelectedNode = navPnComputers.Nodes[0];
            }
            navPnComputers.Title = Computers.Properties.Resources.ComputerGroupsName + ":";
            GfiLogging.GFILog.LogInfo("Exiting from OnSelect");
        }
        /// <summary>
        /// Reads the groups in store order into groupsList. When refreshTree is true, it also
        /// rebuilds the tree as one All computers root with a child for each group tagged with its
        /// GUID. With refreshTree false the tree is left alone and only the map is refreshed, as
        /// after a rename. Reading stops at the first group with an empty name or GUID, and a GUID
        /// seen twice makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private void LoadGroups(bool refreshTree)
        {
            System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode(Computers.Properties.Resources.AllComputersNodeName);
            // The empty tag means no group filter: ReloadComputersInThread shows every computer
            // when currentGroupGuid is "".
            tn.Tag = "";

            if (refreshTree)
            {
                navPnComputers.Nodes.Clear();
                navPnComputers.Nodes.Add(tn);
            }

            ESECCrmi.ComputerGroups cg = new ESECCrmi.ComputerGroups();
            cg.Begin();
            groupsList.Clear();
            bool moreGroups = cg.MoveFirstGroup();
            while (moreGroups)
            {
                string s = cg.GetProperty("groupName");
                string guid = cg.GetProperty("groupGUID");
                if (guid == "" || s == "")
                    break;
                groupsList.Add(guid, s);

                if (refreshTree)
                {
                    System.Windows.Forms.TreeNode tn2 = new System.Windows.Forms.TreeNode(s);
                    tn2.Tag = guid;
                    tn.Nodes.Add(tn2);
                }

                moreGroups = cg.MoveNextGroup();
            }
            cg.Cancel();
            if (refreshTree)
            {
                tn.ExpandAll();
            }
            groupsInitialized = true;
        }

        private void CurrentPolicyRequiresUpdate(ref bool sheduleAvailable)
        {
            sheduleAvailable = false;
        }


        /// <summary>
        /// A reload still running for the previous group is cancelled and waited for first, because
        /// ReloadComputers refuses to start while a worker is marked running. The node's tag then
        /// picks the group, "" for all computers.
        /// </summary>
        private void navPnComputers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (overlappedControl1.PanelIndex == 1)
            {
                StopComputersWorker();
            }
            // Clears the previous group's total until OnReloadComputersFinished writes the new
            // count.
            this.Framework.SetStatusBar("", -1, false);
            LoadComputers(e.Node.Tag.ToString());
            updateAllNavigationActions(e.Node.ImageIndex);
        }

        private void updateAllNavigationActions(int nodeType)
        {
        }

        /// <summary>
        /// Empties the selection and sets the virtual size to 0 before the reload, so the list view
        /// asks for no rows while the cached lists are swapped. The final call to the selection
        /// handler then sets the row actions for the empty selection.
        /// </summary>
        private void LoadComputers(string groupGuid)
        {
            this.lvComputers.SelectedIndices.Clear();
            lvComputers.VirtualListSize = 0;
            RefreshComputers(groupGuid);
            lvComputers_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Refreshes the computer list
        /// </summary>
        /// <param name="groupGuid">The group whose computers are to be shown</param>
        private void RefreshComputers(string groupGuid)
        {
            // Set before the worker starts, because ReloadComputersInThread filters on it and
            // OnReloadComputersFinished stores its result under it.
            currentGroupGuid = groupGuid;
            // A group seen for the first time gets empty lists registered at once, so the current
            // lists point at real, empty lists during its first reload; a known group keeps its
            // cached lists as current until the reload replaces them.
            if (!computersDictionary.ContainsKey(groupGuid))
            {
                currentComputersList = new TSafeList<ComputerRow>();
                computersDictionary.Add(groupGuid, this.CurrentComputersList);
                currentSortedComputersList = new TSafeMySortedList();
                computersSortedDictionary.Add(groupGuid, this.CurrentSortedComputersList);
                ReloadComputers();
            }
            else
            {
                currentComputersList = computersDictionary[groupGuid];
                currentSortedComputersList = computersSortedDictionary[groupGuid];
                ReloadComputers();
            }
        }

        /// <summary>
        /// Starts at most one reload worker. It returns at once while a delete is in progress or a
        /// worker is already running, which is why RefreshComputersNeeded exists for requests that
        /// arrive meanwhile. Before it starts the worker, it shows the busy text and the wait
        /// cursor and disables adding and the row actions; OnReloadComputersFinished restores all
        /// of them. StopComputersWorker treats the wait cursor as the sign that a reload is
        /// pending.
        /// </summary>
        private void ReloadComputers()
        {
            try
            {
                GFILog.LogInfo(">>");
                if (computersAreDeleted || computersThreadIsRunning)
                {
                    GFILog.LogInfo("Cannot continue with reload: ComputersAreDeleted: {0}, ComputersThreadAlreadyRuns: {1} ", this.computersAreDeleted, this.computersThreadIsRunning);
                    return;
                }

                lblNoComputers.Text = Computers.Properties.Resources.ProtectionPolicyComputersBusy;
                lvComputers.Cursor = Cursors.WaitCursor;
                actionLinkAddComputer.Enabled = false;
                actionsNavigationPanel1.Enabled = false;
                // A cancel left over from an earlier stop would otherwise end the new worker at
                // its first matching row.
                computersCancelThreadUpdate = false;
                ComputersWhereChangedInAbsence = false;
                // Makes the worker's while loop run at least once.
                RefreshComputersNeeded = true;


                // Set before the start, so a reload or stop that comes before the thread runs
                // already sees it running.
                this.computersThreadIsRunning = true;

                // We have a number of Sql operations that may take time
                GFILog.LogInfo( "Starting thread...");
                Thread theThread = new Thread(new ThreadStart(ReloadComputersInThread));
                theThread.IsBackground = true;
                theThread.Start();
                GFILog.LogInfo("<<");
            }
            catch (Exception exc)
            {
                GFILog.LogError("Error: {0}", exc.Message);
            }
            
        }

        /// <summary>
        /// Links to the CrmiComputers shared object from a worker thread
        /// </summary>
        public void LoadCrmiComputersInThread()
        {
            // The value is read only to run the CrmiComputers getter, which links to or creates
            // the shared Computers object on this worker and not on the UI thread.
            GFILog.LogInfo(">>");
            Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)mainCultureInfo.Clone();
            ESECCrmi.Computers sharedComputers = this.CrmiComputers;
            GFILog.LogInfo("<<");
        }

        /// <summary>
        /// Lazily resolves one Computers object shared by all pages. Under syncObject it checks
        /// this page's own reference; only when that is null does it take the shared lock and reuse
        /// the object registered as "CrmiComputers", or create and register one. The shared lock
        /// covers creation across pages, and syncObject covers this page's own threads. The setter
        /// replaces only this page's reference, not the registered object.
        /// </summary>
        public ESECCrmi.Computers CrmiComputers
        {
            get
            {
                ESECCrmi.Computers answer;
                lock (this.syncObject)
                {
                    if (this.computersInThread == null)
                    {
                        // Covers callers that get here before the Load handler has run
                        // InitializeCrmiLockObject.
                        if (lockCrmiComputers == null) InitializeCrmiLockObject();
                        lock (lockCrmiComputers)
                        {
                            computersInThread = this.Framework.GetSharedObject("CrmiComputers") as ESECCrmi.Computers;
                            if (computersInThread == null)
                            {
                                computersInThread = new ESECCrmi.Computers();
                                this.Framework.SetSharedObject("CrmiComputers", computersInThread);
                            }
                        }
                    }
                    answer = computersInThread;
                }
                return answer;
            }
            set
            {
                lock (this.syncObject)
                {
                    this.computersInThread = value;
                }
            }
        }

        /// <summary>
        /// Guards computersInThread only.
        /// </summary>
        private Object syncObject = new object();

        #region Reload Computers

        /// <summary>
        /// Builds the rows for currentGroupGuid into localComputersList and
        /// localSortedComputersList and leaves alone the current lists the UI thread draws from.
        /// Each pass copies every computer out of the shared object, closes the read, then turns
        /// the matching ones into ComputerRow values with status text, state, group, login user and
        /// policy name. When no further pass is requested it sorts the keys, clears
        /// computersThreadIsRunning and has OnReloadComputersFinished publish the result on the UI
        /// thread.
        /// </summary>
        private void ReloadComputersInThread()
        {
            GFILog.LogInfo(">>");
            Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)mainCultureInfo.Clone();

            #region Init Lst

            DateTime startTime = DateTime.Now;

            while(RefreshComputersNeeded)
            {//use local variables only... main thread MAY change CurrentComputersList instance;
                RefreshComputersNeeded = false;

                GFILog.LogInfo("Reading policies ...");
                // The Policies object is created once and then reused by later reloads, the delete
                // worker and the assign-policy dialog; ResetEverything sets it to null so that a
                // new one is made.
                if (this.policies == null)
                    this.policies = new ESECCrmi.Policies();
                policies.Begin();
                GFILog.LogInfo("Policies read.");
                // Fresh lists for each pass; when another pass is requested, the rows of the
                // previous pass are dropped.
                localComputersList = new TSafeList<ComputerRow>();
                localSortedComputersList = new TSafeMySortedList();

                #region Read list
                GFILog.LogInfo("Reading computers...");
                ESECCrmi.Computers computers = this.CrmiComputers;
                computers.Begin();
                GFILog.LogInfo("Computers begin");
                int i = 0;

                List<ESECCrmi.Computer> compRows = new List<ESECCrmi.Computer> { };
                // GetComputerAt is called with rising positions until it returns null, so the
                // store's count is never asked for; an empty store ends the loop at once and the
                // pass builds empty lists.
                ESECCrmi.Computer compRow = computers.GetComputerAt(i);

                while (compRow != null)
                {
                    compRows.Add(compRow);
                    compRow = computers.GetComputerAt(++i);
                }


                // The read is closed before the slower row conversion, which works only on the
                // copied list.
                computers.Cancel();
                GFILog.LogInfo("Computers cancel");

                i = 0;
                for (int j = 0; j < compRows.Count; j++){
                    compRow = compRows[j];
                    // An empty currentGroupGuid means the All computers node, so every row passes;
                    // otherwise GroupGuid must match exactly, as string.Compare compares
                    // case-sensitively.
                    if (currentGroupGuid == "" || string.Compare(compRow.GroupGuid, currentGroupGuid) == 0)
                    {
                        ComputerRow cr = new ComputerRow
                        {
                            ComputerName = compRow.ComputerName,
                            Guid = compRow.ComputerGuid,
                            SheduledFor = ""
                        };
                        // With no pending deployment the row counts as up to date even without a
                        // policy, but its text then reads "no" with the no-policy note, and
                        // QueryItemImage and QueryItemColor also flag the missing policy.
                        if (!compRow.PendingDeployment)
                        {
                            cr.UpToDate = Computers.Properties.Resources.ComputerStatusYes;
                            cr.State = ComputerState.UpToDate;
                            if (compRow.PolicyGuid == "")
                                cr.UpToDate = String.Format("{0} ({1})", Computers.Properties.Resources.ComputerStatusNo, Computers.Properties.Resources.ComputerStatusNoPolicyAssigned);
                        }
                        else
                        {
                            // Pending rows take their state from DeploymentType: 0 gives the
                            // install-pending text and 2 the update-pending text, while 1, which
                            // the delete worker writes, gives the uninstall-pending text and marks
                            // the row Deleted.
                            if (compRow.DeploymentType == 0)
                            {
                                if (compRow.PolicyGuid == "")
                                {
                                    cr.UpToDate = String.Format("{0} ({1})", Computers.Properties.Resources.ComputerStatusNo, Computers.Properties.Resources.ComputerStatusNoPolicyAssigned);
                                }
                                else
                                {
                                    cr.UpToDate = String.Format("{0} ({1})", Computers.Properties.Resources.ComputerStatusNo, Computers.Properties.Resources.ComputerStatusInstalationPending);
                                }
                                cr.State = ComputerState.InstallPending;
                            }
                            else if (compRow.DeploymentType == 2)
                            {
                                cr.UpToDate = String.Format("{0} ({1})", Computers.Properties.Resources.ComputerStatusNo, Computers.Properties.Resources.ComputerStatusUpdatePending);
                                cr.State = ComputerState.UpdatePending;
                            }
                            else if (compRow.DeploymentType == 1)
                            {
                                cr.UpToDate = String.Format("{0} ({1})", Computers.Properties.Resources.ComputerStatusNo, Computers.Properties.Resources.ComputerStatusUninstalationPending);
                                // Type 1 shares the UpdatePending state, which lets
                                // deploySelectedAgentsToolStripMenuItem_Click send such a row even
                                // when it has no policy.
                                cr.State = ComputerState.UpdatePending;
                            }

                            cr.Deleted = compRow.DeploymentType == 1;

                            // A nonzero ScheduleDeployment is an OLE Automation date, counted in
                            // days with the fraction as time of day, so 45000.5 is noon of day
                            // 45000. It overrides the state with Sheduled and fills both the
                            // display text and the DateTime that the sort uses.
                            if (compRow.ScheduleDeployment != 0.0)
                            {
                                cr.State = ComputerState.Sheduled;
                                cr.SheduledFor = DateTime.FromOADate(compRow.ScheduleDeployment).ToString();
                                cr.SheduledForNumeric = DateTime.FromOADate(compRow.ScheduleDeployment);
                            }
                        }

                        // LastDeployment stays a number; QueryItemColor treats 0 or less as never
                        // deployed.
                        cr.LastUpdate = compRow.LastDeployment;
                        // Null alias and login name are set to "" on the copied object, so the
                        // later comparisons with "" never meet null.
                        if (compRow.Alias == null)
                            compRow.Alias = "";
                        cr.Description = compRow.Alias;

                        string gn = "";
                        if (compRow.GroupGuid != null && compRow.GroupGuid != "")
                            groupsList.TryGetValue(compRow.GroupGuid, out gn);
                        cr.Group = gn;

                        if (compRow.LoginUserName == null)
                            compRow.LoginUserName = "";
                        // The string "1" selects the service account found by
                        // DetermineServiceLogonUser in place of the computer's own login name.
                        if (compRow.InheritLogonCredentials == "1")
                            cr.LoginUser = this.serviceLogonUser;
                        else
                            cr.LoginUser = compRow.LoginUserName;

                        string polName = "";
                        if (compRow.PolicyGuid != "")
                        {
                            // PolicyIdExists gets the GUID and its result is kept as the policy
                            // name; a row left with "" is treated as having no policy by
                            // QueryItemImage, QueryItemColor and the deploy actions.
                            polName = policies.PolicyIdExists(compRow.PolicyGuid);
                        }
                        cr.Policy = polName;

                        // The sort entry stores the row's position in localComputersList, so the
                        // index is taken before Add. The key here is always a string, and
                        // OnReloadComputersFinished later rebuilds typed keys.
                        int indexInLocalList = localComputersList.Count;
                        localComputersList.Add(cr);

                        localSortedComputersList.Add(cr.GetColumnOrderCriteria(selectedComputersColumn).ToString(), indexInLocalList);

                        // A cancel from StopComputersWorker is checked after each added row.
                        // computersThreadIsRunning is cleared before the Invoke because the UI
                        // thread may be sleeping in StopComputersWorker's loop; in the other
                        // order, Invoke would wait for a UI thread that is itself waiting for this
                        // flag.
                        if (this.computersCancelThreadUpdate)
                        {
                            this.computersThreadIsRunning = false;
                            if (!pluginIsClosing)
                            {
                                DelegateFromThread d = OnReloadComputersFinished;
                                this.Invoke(d);
                            }
                            policies.Cancel();
                            GFILog.LogInfo("Policies canceled 1");
                            return;
                        }
                   
                    }
                }
                policies.Cancel();
                GFILog.LogInfo("Policies canceled 2");
                #endregion
            }
            #region Sort List
            // Runs once after the last pass and orders the entries ascending by their string keys
            // through SortList.
            localSortedComputersList.Sort(SortList);
            #endregion
            GFILog.LogInfo("elapsed time {0}", (DateTime.Now - startTime).ToString());

            // Cleared before the Invoke so that OnReloadComputersFinished can call
            // ReorderComputersForColumn, which refuses to sort while a worker is marked running.
            computersThreadIsRunning = false;
            
            // A closing page is not invoked into, and the worker's lists are then never published.
            if (!pluginIsClosing)
            {
                DelegateFromThread d = OnReloadComputersFinished;
                this.Invoke(d);
            }
            #endregion
            GFILog.LogInfo("<<");
        }

        public delegate void DelegateFromThread();
        /// <summary>
        /// Runs on the UI thread and publishes the worker's local lists as the cache and the
        /// current lists of currentGroupGuid. It then sets the virtual list size to the row count,
        /// re-enables the actions and rebuilds the sort for the selected column. It ends by showing
        /// the no-computers label for an empty group and starting the banner check.
        /// </summary>
        public void OnReloadComputersFinished()
        {
            GFILog.LogInfo(">>");
            //replace lists with local ones
            if (!computersDictionary.ContainsKey(currentGroupGuid))
            {
                computersDictionary.Add(currentGroupGuid, localComputersList);
                computersSortedDictionary.Add(currentGroupGuid, localSortedComputersList);
            }
            else
            {
                computersDictionary[currentGroupGuid] = localComputersList;
                computersSortedDictionary[currentGroupGuid] = localSortedComputersList;
            }

            currentComputersList = computersDictionary[currentGroupGuid];
            currentSortedComputersList = computersSortedDictionary[currentGroupGuid];

            this.Framework.SetStatusBar(String.Format(Computers.Properties.Resources.TotalComputers, 
                this.currentComputersList.Count), -1, false);
            lvComputers.VirtualListSize = this.currentComputersList.Count;
            lvComputers.Refresh();
            lvComputers.Cursor = Cursors.Default;
            actionLinkAddComputer.Enabled = true;
            actionsNavigationPanel1.Enabled = true;
            lvComputers_SelectedIndexChanged(null, null);

            // The first finished reload also sets the computers field, which the delete worker,
            // the description and move dialogs and the policy requests use.
            if (this.computers == null)
                this.computers = this.CrmiComputers;

            lvComputers.SuspendLayout();
            // The worker's keys are strings, so the new list always has its typed keys rebuilt.
            // That resets the direction to ascending; it is saved and restored, so a reload keeps
            // the user's sort order.
            this.computersListChanged = true;
            bool bSorted = this.computersSortedAscending;
            ReorderComputersForColumn((int)selectedComputersColumn);
            this.computersSortedAscending = bSorted;
            lvComputers.Refresh();
            // Checks the column index before it sets that header's arrow.
            if ( (int)this.selectedComputersColumn >=0 &&
                (int) this.selectedComputersColumn < lvComputers.Columns.Count)
            {
                if (computersSortedAscending)
                    ListViewUtils.SetHeaderImage(lvComputers.Columns[(int)selectedComputersColumn], (int)ComputerImages.ICON_SORT_ASC);
                else
                    ListViewUtils.SetHeaderImage(lvComputers.Columns[(int)selectedComputersColumn], (int)ComputerImages.ICON_SORT_DESC);
            }

            lvComputers.ResumeLayout();

            // The busy text set by ReloadComputers gives way to the empty-list text, which is
            // visible only with zero rows.
            lblNoComputers.Text = Computers.Properties.Resources.ProtectionPolicyNoComputers;
            lblNoComputers.Visible = currentComputersList.Count == 0;
            lastRefreshTime = DateTime.Now;

            #region toastbar
            CheckDeploymentBannerIsRequired();
            #endregion
            GFILog.LogInfo("<<");
        }

        /// <summary>
        /// Orders two sort entries by their keys' CompareTo. All keys in one list must be of one
        /// type, which holds because ReorderComputersForColumn rebuilds every key of a list for one
        /// column at a time.
        /// </summary>
        private int SortList(ObjectWithIndex x, ObjectWithIndex y)
        {
            return x.value.CompareTo(y.value);
        }

        /// <summary>
        /// Maps a list-view row number to a row: in ascending order it reads the sorted entry at
        /// that position, in descending order it reads from the end, and the entry's index then
        /// picks the row in the current list. With 5 rows in descending order, row 0 reads entry 4
        /// and row 4 reads entry 0. A row number at or past the entry count returns null, which the
        /// item callbacks turn into empty cells.
        /// </summary>
        private ComputerRow GetComputerByIndex(int sortedIndex)
        {
            if (CurrentSortedComputersList.Count <= sortedIndex)
                return null;

            int theIndex = 0;
            if (this.computersSortedAscending)
                theIndex = CurrentSortedComputersList[sortedIndex].index;
            else
                theIndex = CurrentSortedComputersList[CurrentSortedComputersList.Count - sortedIndex - 1].index;
            return CurrentComputersList[theIndex];
        }
        #region Misc Computers methods

        /// <summary>
        /// Rebuilt keys use the column's natural type: DateTime for SheduledFor and a double date
        /// for LastUpdate, so both sort by time, while the other columns sort by text. As text,
        /// "10/2" would come before "9/2"; the typed keys avoid that. Sorting is refused during a
        /// delete, because the delete worker maps the captured row numbers through this same sorted
        /// list.
        /// </summary>
        private void ReorderComputersForColumn(int reorderedColumn)
        {
            // When we search a list we cannot sort it
            if (this.computersAreDeleted || this.computersThreadIsRunning)
                return;

            // Clicking the column that is already sorted only reverses the direction, because
            // GetComputerByIndex reads the same sorted list backwards. Any other column, or a
            // changed list, rebuilds the keys and resets to ascending.
            if (this.selectedComputersColumn == (ComputersColumn)reorderedColumn && this.computersListChanged == false)
            {
                computersSortedAscending = !computersSortedAscending;
                if (computersSortedAscending)
                {
                    ListViewUtils.SetHeaderImage(lvComputers.Columns[(int)selectedComputersColumn], (int)ComputerImages.ICON_SORT_ASC);
                }
                else
                {
                    ListViewUtils.SetHeaderImage(lvComputers.Columns[(int)selectedComputersColumn], (int)ComputerImages.ICON_SORT_DESC);
                }
            } 
            else
            {
                // Only the newly sorted column keeps an arrow, set to ascending to match the
                // rebuilt order.
                ListViewUtils.ClearHeaderImages(lvComputers);
                ListViewUtils.SetHeaderImage(lvComputers.Columns[reorderedColumn], (int)ComputerImages.ICON_SORT_ASC);
                // Reorder the indices
                if (reorderedColumn == (int)ComputersColumn.SheduledFor)
                {
                    CurrentSortedComputersList.Clear();
                    for (int i = 0; i < this.CurrentComputersList.Count; i++)
                    {
                        this.CurrentSortedComputersList.Add((DateTime)this.CurrentComputersList[i].GetColumnOrderCriteria((ComputersColumn)reorderedColumn), i);
                    }
                    CurrentSortedComputersList.Sort(SortList);
                }
                else if ( reorderedColumn == (int)ComputersColumn.LastUpdate )
                {
                    CurrentSortedComputersList.Clear();
                    for (int i = 0; i < this.CurrentComputersList.Count; i++)
                    {
                        this.CurrentSortedComputersList.Add((double)this.CurrentComputersList[i].GetColumnOrderCriteria((ComputersColumn)reorderedColumn), i);
                    }
                    CurrentSortedComputersList.Sort(SortList);
                }
                else
                {
                    CurrentSortedComputersList.Clear();
                    for (int i = 0; i < this.CurrentComputersList.Count; i++)
                    {
                        // Other columns sort by the ToString of their criteria, so any numbers in
                        // them compare as text.
                        Object o = this.CurrentComputersList[i].GetColumnOrderCriteria((ComputersColumn)reorderedColumn);
                        this.CurrentSortedComputersList.Add(o.ToString(), i);
                    }
                    CurrentSortedComputersList.Sort(SortList);
                }
                computersListChanged = false;
                computersSortedAscending = true;
                selectedComputersColumn = (ComputersColumn)reorderedColumn;
            }
        }
        /// <summary>
        /// Stops the reload thread main procedure if it runs
        /// It is used before closing our plugin or switching nodes
        /// </summary>
        private void StopComputersWorker()
        {
            // The wait cursor marks a reload whose results are not yet published; without it
            // nothing is cancelled. The loop polls every 25 ms on the UI thread until the worker
            // clears computersThreadIsRunning, at its next row check or at its end, and the UI
            // stays blocked until then.
            if (lvComputers.Cursor == Cursors.WaitCursor)
            {
                computersCancelThreadUpdate = true;
                // Records whether a worker was running, for the log line only.
                bool bHasStopped = this.computersThreadIsRunning;
                while (this.computersThreadIsRunning )
                {
                    System.Threading.Thread.Sleep(25);
                }
                if (bHasStopped)
                    GFILog.LogInfo("computers thread stopped");
            }
        }

        #endregion
        #region Listview eventhandlers
        /// <summary>
        /// Takes the cell text from the row by column. An empty LastUpdate cell shows the unknown
        /// text instead, and a row number past the list gives an empty cell.
        /// </summary>
        private void lvComputers_QueryItemText(int item, int subItem, out string text)
        {
            ComputerRow cr = GetComputerByIndex(item);
            text = "";
            if (cr == null)
                return;
            if ( subItem == (int)ComputersColumn.LastUpdate && cr.GetColumnText((ComputersColumn)subItem) == "")
            {
                text = Computers.Properties.Resources.ComputerLastUpdateUnknown;
                return;
            }
            text = cr.GetColumnText((ComputersColumn)subItem);
        }

        /// <summary>
        /// Only the first column gets an image. The state value doubles as an index into
        /// computersIcon, a missing policy replaces it with the no-policy icon, and a deleted row
        /// replaces both with the up-to-date icon.
        /// </summary>
        private void lvComputers_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            imageIndex = -1;
            ComputerRow cr = GetComputerByIndex(item);
            if (cr == null)
                return;
            if (subItem == 0)
            {
                imageIndex = (int)cr.State;
                if (cr.Policy == "")
                    imageIndex = (int)ComputerImages.ICON_PCEMONITOR_NOPOLICY;
                if (cr.Deleted)
                    imageIndex = (int)ComputerImages.ICON_UPTODATE;
            }
        }
        /// <summary>
        /// Recomputes the row actions from the current selection and is also called directly after
        /// reloads, dialogs and mouse-up. While a delete runs it does nothing, so the actions that
        /// DeleteSelectedComputers disabled stay off. Delete, move and policy items need at least
        /// one selected row; set description needs exactly one.
        /// </summary>
        private void lvComputers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.computersAreDeleted)
            {
                return;
            }

            if (lvComputers.SelectedIndices.Count == 0)
            {
                this.timerComputers.Enabled = true;
            }

            // Remove menu opts
            this.deleteComputersMenuItem.Enabled = lvComputers.SelectedIndices.Count > 0;
            this.deleteComputersMenuItem.Visible = lvComputers.SelectedIndices.Count > 0;

            this.deleteComputersWithoutUninstallMenuItem.Enabled = lvComputers.SelectedIndices.Count > 0;
            this.deleteComputersWithoutUninstallMenuItem.Visible = lvComputers.SelectedIndices.Count > 0;

            this.moveToAnotherPolicyToolStripMenuItem.Enabled = lvComputers.SelectedIndices.Count > 0;
            this.moveToAnotherPolicyToolStripMenuItem.Visible = lvComputers.SelectedIndices.Count > 0;

            this.toolStripSeparator2.Visible = lvComputers.SelectedIndices.Count > 0;

            this.setDescriptionMenuItem.Enabled = lvComputers.SelectedIndices.Count == 1;
            this.setDescriptionMenuItem.Visible = lvComputers.SelectedIndices.Count == 1;

            if (lvComputers.SelectedIndices.Count > 0)
            {
                this.actionLinkRemoveSelected.Enabled = true;
                this.actionLinkDeploySelected.Enabled = true;
                this.actionLinkScheduleDeployment.Enabled = true;
                this.actionLinkAssignPolicy.Enabled = true;
                this.actionLinkMoveToGroup.Enabled = true;
                this.actionLinkSetLogonCredentials.Enabled = true;
                
                this.actionLinkSetDescription.Enabled = lvComputers.SelectedIndices.Count == 1;
                this.toolStripSeparator7.Visible = true;

                // Deploy and schedule are offered when a selected row is not up to date, and
                // remove, assign policy and delete are withheld when a selected row is already
                // marked deleted. For example, one up-to-date row plus one pending install enables
                // deploy, and adding a deleted row to them disables remove.
                bool atLeastOneNoUpToDate = false;
                bool atLeastOneDeleted = false;

                // Starting at -1 and stopping at -1 is the walk over selected row numbers used
                // throughout this page.
                int selectedItemIndex = lvComputers.GetNextSelectedItem(-1);
                while (selectedItemIndex != -1)
                {
                    ComputerRow cr = GetComputerByIndex(selectedItemIndex);

                    if (cr.State != ComputerState.UpToDate)
                    {
                        atLeastOneNoUpToDate = true;
                    }
                    if (cr.Deleted) atLeastOneDeleted = true;
                    if (atLeastOneDeleted && !atLeastOneNoUpToDate)
                        break;

                    selectedItemIndex = lvComputers.GetNextSelectedItem(selectedItemIndex);
                }
                this.deploymentToolStripMenuItem2.Enabled =  atLeastOneNoUpToDate;
                this.actionLinkDeploySelected.Enabled = atLeastOneNoUpToDate;
                this.actionLinkScheduleDeployment.Enabled = atLeastOneNoUpToDate;
                this.actionLinkRemoveSelected.Enabled = !atLeastOneDeleted;
                this.actionLinkAssignPolicy.Enabled = !atLeastOneDeleted;
                this.moveToAnotherPolicyToolStripMenuItem.Enabled = !atLeastOneDeleted;
                this.deleteComputersMenuItem.Enabled = !atLeastOneDeleted;
                this.deploymentToolStripMenuItem2.Visible = true;
                this.moveToAnotherGroupTtoolStripMenuItem.Visible = true;
                this.SetLogonCredentialsToolStripMenuItem.Visible = true;
                this.toolStripSeparator5.Visible = true;
            }
            else
            {
                this.actionLinkRemoveSelected.Enabled = false;
                this.actionLinkDeploySelected.Enabled = false;
                this.actionLinkScheduleDeployment.Enabled = false;
                this.actionLinkAssignPolicy.Enabled = false;
                this.actionLinkMoveToGroup.Enabled = false;
                this.actionLinkSetLogonCredentials.Enabled = false;
                this.actionLinkSetDescription.Enabled = false;
                this.toolStripSeparator7.Visible = false;

                this.deploymentToolStripMenuItem2.Visible = false;
                this.moveToAnotherGroupTtoolStripMenuItem.Visible = false;
                this.SetLogonCredentialsToolStripMenuItem.Visible = false;
                this.toolStripSeparator5.Visible = false;
            }

        }
        #endregion

        #endregion
        #endregion

        #region Computers
        /// <summary>
        /// Creates the shared lock before the relink worker needs it, links to the shared Computers
        /// object in the background, reads the service logon account and starts the background load
        /// of stored activity messages.
        /// </summary>
        private void ComputersPlugIn_Load(object sender, EventArgs e)
        {
            // Make one CrmiComputers shared object per page
            InitializeCrmiLockObject();
            Thread theThread = new Thread(new ThreadStart(LoadCrmiComputersInThread));
            theThread.IsBackground = true;
            theThread.Start();
            serviceLogonUser = DetermineServiceLogonUser();
            lvMessages.DoubleBuffered = true;
            backgroundWorkerComputerMessages.RunWorkerAsync();
        }

        /// <summary>
        /// After the reorder, the repaint makes the virtual list pull its rows again through
        /// GetComputerByIndex.
        /// </summary>
        private void lvComputers_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ReorderComputersForColumn(e.Column);
            lvComputers.Refresh();
        }

        /// <summary>
        /// Red marks a pending install, a pending update or schedule on a computer never deployed
        /// (LastUpdate 0 or less), or a row with no policy. Orange marks a pending update on a
        /// computer that was deployed before. Deleted rows are always grey, whatever else applies.
        /// </summary>
        private void lvComputers_QueryItemColor(int idx, int subItem, out Color textColor, out Color textBackground)
        {
            ComputerRow cr = GetComputerByIndex(idx);

            textColor = SystemColors.WindowText;
            textBackground = SystemColors.Window;

            if (cr == null)
                return;

            if (cr.Deleted == false)
            {
                if (cr.State == ComputerState.InstallPending || 
                    (cr.State == ComputerState.UpdatePending && cr.LastUpdate <= 0.0) ||
                    (cr.State == ComputerState.Sheduled && cr.LastUpdate <= 0.0) || 
                    cr.Policy == "")
                    textColor = System.Drawing.Color.Red;
                else if (cr.State == ComputerState.UpdatePending && cr.LastUpdate > 0.0)
                    textColor = System.Drawing.Color.Orange;
            }

            if (cr.Deleted)
                textColor = SystemColors.ControlDark;

            
        }

        #region Deploy now band
        /// <summary>
        /// Hover highlight for the deploy banner: the panel, label and icon change together so the
        /// band looks like one button, and MouseLeave restores the Info colors.
        /// </summary>
        private void labelBand_MouseEnter(object sender, EventArgs e)
        {
            panelBand.BackColor = SystemColors.Highlight;
            labelBand.ForeColor = SystemColors.ControlLightLight;
            labelBand.BackColor = SystemColors.Highlight;
            pictureBox1.BackColor = SystemColors.Highlight;
        }

        private void labelBand_MouseLeave(object sender, EventArgs e)
        {
            panelBand.BackColor = SystemColors.Info;
            labelBand.ForeColor = SystemColors.ControlText;
            labelBand.BackColor = SystemColors.Info;
            pictureBox1.BackColor = SystemColors.Info;
        }

        /// <summary>
        /// No banner menu while a reload runs; otherwise the deploy-now and schedule menu opens at
        /// the click point inside the label.
        /// </summary>
        private void labelBand_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.computersThreadIsRunning)
                return;
            this.deploymentMenu.Show(this.labelBand, e.X, e.Y);
        }

        /// <summary>
        /// Does nothing until the page has been entered once, which sets pluginFullyInitialized in
        /// ComputersPlugIn_Enter. From then on every call starts its own background check, so
        /// several can run at once and the last to finish decides the banner.
        /// </summary>
        private void CheckDeploymentBannerIsRequired()
        {
            if (pluginFullyInitialized)
            {
                System.Threading.Thread theThread = new Thread(new ThreadStart(CheckDeploymentIsRequiredInThread));
                theThread.IsBackground = true;
                theThread.Start();
            }
        }

        private string showDeploymentBanner = "";
        /// <summary>
        /// Holds "true" or "false" as text; the check worker writes it and
        /// OnCheckDeploymentIsRequiredFinished reads it on the UI thread.
        /// </summary>
        public string ShowDeploymentBanner
        {
            get
            {
                string answer = "";
                lock (this.showDeploymentBanner)
                {
                    answer = showDeploymentBanner;
                }
                return answer;
            }
            set
            {
                lock (this.showDeploymentBanner)
                {
                    showDeploymentBanner = value;
                }
            }
        }

        /// <summary>
        /// Scans the shared computers and stops at the first one that is pending, has no schedule
        /// (ScheduleDeployment 0) and has a policy or is marked for uninstall (type 1); that one
        /// computer is enough to show the banner. A computer told to deploy now carries the current
        /// time as its schedule and so does not count. The answer reaches the UI thread through
        /// ShowDeploymentBanner and an Invoke.
        /// </summary>
        private void CheckDeploymentIsRequiredInThread()
        {
            Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)mainCultureInfo.Clone();

            ESECCrmi.Computers computers = this.CrmiComputers;
            ESECCrmi.Policies pols = new ESECCrmi.Policies();

            bool updateRequired = false;
            int i = 0;
            computers.Begin();
            ESECCrmi.Computer compRow = computers.GetComputerAt(i);
            while (compRow != null)
            {
                if (compRow.PendingDeployment && compRow.ScheduleDeployment == 0.0)
                {
                    if (compRow.PolicyGuid != "" || compRow.DeploymentType == 1)
                    {
                        updateRequired = true;
                        break;
                    }
                }
                compRow = computers.GetComputerAt(++i);
            }
            computers.Cancel();

            ShowDeploymentBanner = "false";
            if (updateRequired)
            {
                ShowDeploymentBanner = "true";
            }
            DelegateFromThread d = OnCheckDeploymentIsRequiredFinished;
            this.Invoke(d);
        }

        public void OnCheckDeploymentIsRequiredFinished()
        {
            ToggleUpdateRequired(ShowDeploymentBanner == "true");
        }

        /// <summary>
        /// showUpdateBar keeps the last answer for PolicyIsUpdateRequired, and the panel's
        /// visibility shows it.
        /// </summary>
        private void ToggleUpdateRequired(bool showUpdate)
        {
            showUpdateBar = showUpdate;
            panelBand.Visible = showUpdate;
        }

        #endregion

        #region Legacy key combinations
        /// <summary>
        /// Ctrl+D runs the deploy-now action while the banner label is visible, and returning true
        /// marks the key as handled; all other keys get the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys deployNowKeys = Keys.D | Keys.Control;
            if (this.labelBand.Visible && keyData == deployNowKeys)
            {
                this.deployAgentsToolStripMenuItem1_Click(null, null);
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region Computers' Menu Options
        /// <summary>
        /// Deploy-now from the banner menu. After the license check the user picks computers, and
        /// each one found gets the current time as an OLE Automation date in ScheduleDeployment,
        /// which is how this page asks for an immediate deployment. It then sends Select to
        /// idMonitorDeployment, tells other pages to refresh, reloads and rechecks the banner. An
        /// Abort result from the dialog shows the no-policy warning instead.
        /// </summary>
        private void deployAgentsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show(Computers.Properties.Resources.DenyComputerDeploy, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            // The selection dialog is created once and reused, so its properties are set again
            // before each showing.
            if (this.computersSelection == null)
                this.computersSelection = new Computers.SelectComputersDeployment();
            this.computersSelection.ComputersObj = this.CrmiComputers;
            this.computersSelection.SheduleOperation= false;
            this.computersSelection.SelectedPolicy = "";

            DialogResult dlgResult = this.computersSelection.ShowDialog();
            if (dlgResult== DialogResult.OK)
            {
                List<string> computerGuids = this.computersSelection.SelectedComputerGuids;
                ESECCrmi.Computers computers = this.CrmiComputers;
                computers.Begin();
                for (int i = 0; i < computerGuids.Count; i++)
                {
                    ESECCrmi.Computer comp = computers.GetComputerByGuid(computerGuids[i]);
                    if ( comp != null)
                        comp.ScheduleDeployment = DateTime.Now.ToOADate();
                    else
                        GFILog.LogWarning("Computer Guid not found in CrmiComputers:{0} ", computerGuids[i]);
                }
                computers.Commit();

                this.computersListChanged = true;
                GFILog.LogInfo("executing: Framework.SendRequest(ID, \"idMonitorDeployment\", \"Select\", true); ");
                this.Framework.SendRequest(this.ID, "idMonitorDeployment", "Select", true);
                GFILog.LogInfo("executing: Framework.BroadcastRequest(ID, \"MonitorComputersRefresh\"); ");
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                CheckDeploymentBannerIsRequired();
            }
            else if (dlgResult == DialogResult.Abort)
            {
                MsgBox.Show(Computers.Properties.Resources.NoPolicyDeploymentWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Schedules from the banner menu: the reused dialog picks computers in schedule mode, then
        /// a second dialog asks for the time. Computers without a policy keep their schedule and
        /// together raise one warning, while the rest get ScheduleData. If the time dialog is
        /// cancelled nothing is written, but the refresh broadcast and the banner check still run.
        /// </summary>
        private void scheduleDeploymentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show(Computers.Properties.Resources.DenyComputerDeploy, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (this.computersSelection == null)
                this.computersSelection = new Computers.SelectComputersDeployment();
            this.computersSelection.ComputersObj = this.CrmiComputers;

            
            this.computersSelection.SheduleOperation = true;
            this.computersSelection.SelectedPolicy = "";
            if (this.computersSelection.ShowDialog(this) == DialogResult.OK)
            {
                List<string> computerGuids = this.computersSelection.SelectedComputerGuids;
                ScheduleDeployment sd = new ScheduleDeployment();
                if (sd.ShowDialog(this) == DialogResult.OK)
                {
                    bool noPolicyAssigned = false;
                    ESECCrmi.Computers computers = this.CrmiComputers;
                    computers.Begin();
                    for (int i = 0; i < computerGuids.Count; i++)
                    {
                        ESECCrmi.Computer comp = computers.GetComputerByGuid(computerGuids[i]);
                        if (comp != null)
                        { 
                            if (comp.PolicyGuid == null || comp.PolicyGuid == "")
                                noPolicyAssigned = true;
                            else
                                comp.ScheduleDeployment = sd.ScheduleData;
                        }
                        else
                            GFILog.LogWarning("Computer Guid not found in CrmiComputers:{0} ", computerGuids[i]);
                    }
                    computers.Commit();
                    this.computersListChanged = true;
                    if (noPolicyAssigned)
                    {
                        MsgBox.Show(Computers.Properties.Resources.NoPolicyDeploymentWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    this.ReloadComputers();
                }
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                
                CheckDeploymentBannerIsRequired();
            }
        }

        private void addNewComputerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            actionLinkAddComputer_LinkClicked(null, null);
        }

        /// <summary>
        /// Adds computers through the AddComputers dialog, which starts with the default policy
        /// from the auto-protect settings and the group of the selected tree node.
        /// </summary>
        private void actionLinkAddComputer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.computers = this.CrmiComputers;

            // Check for license agreement:
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show( Computers.Properties.Resources.InvalidLicenseKey + "\n\n" + 
                    Computers.Properties.Resources.DenyComputerAdd, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With a limited license, adding is refused once the number of computers with a policy
            // reaches the allowed count: with 10 allowed, 10 such computers refuse the dialog and
            // 9 allow it.
            if (
                (licenseValidator.IsUnlimited == false) &&
                (licenseValidator.ComputersAllowed <= this.computers.GetComputerCountWithAssignedPolicies())
               )
            {
                MsgBox.Show(
                    string.Format(Computers.Properties.Resources.AddComputersLicenseExceeded, 
                    licenseValidator.ComputersAllowed), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                return;
            }

            AddComputers addComputers = new AddComputers();
            addComputers.PoliciesLogging = this.policiesLogging;
            addComputers.ComputersObj = this.computers;
            ESECCrmi.Settings.AutoProtectSettings autoProtectSettings = new ESECCrmi.Settings.AutoProtectSettings();
            autoProtectSettings.Begin();
            string defaultPolicyGuid = autoProtectSettings.GetProperty("DefaultPolicy");
            autoProtectSettings.Cancel();
            addComputers.PolicyGuid = defaultPolicyGuid;
            // With All computers selected, the root's tag "" is passed as the group.
            addComputers.GroupGuid = navPnComputers.SelectedNode.Tag.ToString();
            if (addComputers.ShowDialog(this) == DialogResult.OK && addComputers.ComputersCrmiChanged)
            {
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                CheckDeploymentBannerIsRequired();

                // Each saved computer gets its message both in the on-screen list, through
                // AddComputerMessageAndRefresh, and in the stored history, through crmiActivities,
                // whose Begin and Commit wrap all the inserts; the message list is repainted once
                // at the end.
                if (addComputers.SavedComputers.Count > 0)
                {
                    crmiActivities.Begin();
                    // Add in activity list
                    string msg = "";
                    foreach (string computerName in addComputers.SavedComputers)
                    {
                        msg = FormatComputerMessageString(ComputerActivityMessageType.NewComputerAdded, computerName);
                        AddComputerMessageAndRefresh(ComputerActivityMessageType.NewComputerAdded, computerName, false);
                        crmiActivities.InsertEntry(new ESECCrmi.ComputerActivityEntry(msg, DateTime.Now.ToOADate()));
                    }
                    crmiActivities.Commit();

                    // This handler already runs on the UI thread, where Invoke calls the delegate
                    // directly.
                    this.Invoke(new RefreshComputersMessagesDelegate(this.RefreshComputerActivityMessages));
                }
            }
        }


        private void actionLinkDeploySelected_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            deploySelectedAgentsToolStripMenuItem_Click(null, null);
        }
        
        /// <summary>
        /// Collects the GUIDs of selected rows that have a policy, plus rows in the UpdatePending
        /// state without one, which covers rows marked for uninstall; any other row only sets the
        /// flag that makes DeployOnComputers show the no-policy warning.
        /// </summary>
        private void deploySelectedAgentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show(Computers.Properties.Resources.DenyComputerDeploy, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            List<string> selectedGuids = new List<string> { };
            bool foundComputerWithoutPolicy = false;
            
            int selectedItemIndex = lvComputers.GetNextSelectedItem(-1);
            while (selectedItemIndex != -1)
            {
                ComputerRow cr = GetComputerByIndex(selectedItemIndex);
                if (cr.Policy != "")
                {
                    selectedGuids.Add(cr.Guid);
                }
                else if (cr.State == ComputerState.UpdatePending)
                {
                    selectedGuids.Add(cr.Guid);
                }
                else
                {
                    foundComputerWithoutPolicy = true;
                }
                selectedItemIndex = lvComputers.GetNextSelectedItem(selectedItemIndex);
            }
            DeployOnComputers(selectedGuids, false, foundComputerWithoutPolicy);
        }

        /// <summary>
        /// Sets ScheduleDeployment to now for the given computers or, with no GUIDs and deployAll,
        /// for every stored computer that has a policy. A given GUID is deployed only if it has a
        /// policy or is marked for uninstall; any other GUID is logged. The no-policy warning shows
        /// when the caller or the all-computers scan found a computer without a policy. Refresh,
        /// Select on idMonitorDeployment and the banner check follow only when at least one
        /// computer was deployed.
        /// </summary>
        private void DeployOnComputers(List<string> selectedGuids, bool deployAll, bool foundComputerWithoutPolicy)
        {
            ESECCrmi.Computers computers = this.CrmiComputers;
            bool deployed = false;
            computers.Begin();
            if ((selectedGuids == null || selectedGuids.Count < 1))
            {
                if (deployAll)
                {
                    // Reset because deploy-all finds its own policy-less computers while it scans.
                    foundComputerWithoutPolicy = false;
                    int count = computers.GetComputerCount();
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            ESECCrmi.Computer computerRow = computers.GetComputerAt(i);
                            if (computerRow != null && computerRow.PolicyGuid != "" && computerRow.PolicyGuid != null)
                            {
                                computerRow.ScheduleDeployment = DateTime.Now.ToOADate();
                                deployed = true;
                            }
                            else if (computerRow == null)
                            {
                                GFILog.LogWarning("Computer at position {0} not found in CrmiComputers!", i);
                            }
                            if (computerRow != null && (computerRow.PolicyGuid == "" || computerRow.PolicyGuid == null))
                                foundComputerWithoutPolicy = true;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < selectedGuids.Count; i++)
                {
                    ESECCrmi.Computer comp = computers.GetComputerByGuid(selectedGuids[i]);
                    if (comp != null && (comp.PolicyGuid != "" || comp.DeploymentType == 1))
                    {
                        comp.ScheduleDeployment = DateTime.Now.ToOADate();
                        deployed = true;
                    }
                    else
                    {
                        GFILog.LogWarning("Computer Guid not found in CrmiComputers:{0} ", selectedGuids[i]);
                    }
                }
            }
            computers.Commit();

            if (foundComputerWithoutPolicy)
            {
                MsgBox.Show(Computers.Properties.Resources.NoPolicyDeploymentWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (deployed)
            {
                this.computersListChanged = true;
                this.Framework.SendRequest(this.ID, "idMonitorDeployment", "Select", true);
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                CheckDeploymentBannerIsRequired();
            }
        }

        /// <summary>
        /// Schedules the selected rows. Their GUIDs are taken before the time dialog opens; after
        /// OK, each found computer with a policy gets the chosen time and each without one only
        /// raises the warning. The commit, refresh and reload after OK run even if no computer
        /// changed.
        /// </summary>
        private void sheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show(Computers.Properties.Resources.DenyComputerDeploy, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            List<string> selectedGuids = new List<string> { };

            int selectedItemIndex = lvComputers.GetNextSelectedItem(-1);
            while (selectedItemIndex != -1)
            {
                ComputerRow cr = GetComputerByIndex(selectedItemIndex);
                selectedGuids.Add(cr.Guid);
                selectedItemIndex = lvComputers.GetNextSelectedItem(selectedItemIndex);
            }
            ScheduleDeployment sd = new ScheduleDeployment();
            if (sd.ShowDialog(this) == DialogResult.OK)
            {
                ESECCrmi.Computers computers = this.CrmiComputers;
                bool noPolicyAssigned = false;
                computers.Begin();
                for ( int i=0; i < selectedGuids.Count; i++)
                {
                    ESECCrmi.Computer comp = computers.GetComputerByGuid(selectedGuids[i]);
                    if (comp != null)
                    {
                        if (comp.PolicyGuid == null || comp.PolicyGuid == "")
                            noPolicyAssigned = true;
                        else
                            comp.ScheduleDeployment = sd.ScheduleData;
                    }
                    else
                        GFILog.LogWarning("Computer Guid not found in CrmiComputers:{0} ", selectedGuids[i]);
                }
                if (noPolicyAssigned)
                {
                    MsgBox.Show(Computers.Properties.Resources.NoPolicyDeploymentWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                computers.Commit();
                this.computersListChanged = true; 
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                CheckDeploymentBannerIsRequired();
            }
        }

        private void moveToAnotherPolicyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            actionLinkAssignPolicy_LinkClicked(null, null);
        }

        /// <summary>
        /// Gathers the selected rows and works out the policy name they share, which the
        /// MoveToPolicy dialog shows as current: rows on A and A give "A", rows on A and B give "".
        /// The dialog gets the page's computers and policies objects, which an earlier reload set,
        /// and after OK the page broadcasts, rechecks the banner and reloads.
        /// </summary>
        private void actionLinkAssignPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<ComputerRow> movingComputers = new List<ComputerRow>();
            string currentPolicy = "";
            bool differentPoliciesApplyed = false;

            for (int i = 0; i < lvComputers.SelectedIndices.Count; i++)
            {
                ComputerRow cr = GetComputerByIndex(lvComputers.SelectedIndices[i]);
                movingComputers.Add(cr);
                if (!differentPoliciesApplyed)
                {
                    if (currentPolicy != cr.Policy)
                    {
                        if (currentPolicy == "")
                        {
                            currentPolicy = cr.Policy;
                        }
                        else
                        {
                            currentPolicy = "";
                            differentPoliciesApplyed = true;
                        }
                    }
                }
            }

            MoveToPolicy movePol = new MoveToPolicy(PolicyActions.MoveComputersOnly);
            movePol.MovingComputers = movingComputers;
            movePol.ExtComputers = this.computers;
            if ( !differentPoliciesApplyed)
                movePol.CurrentPolicyName = currentPolicy;
            else
                movePol.CurrentPolicyName = "";
            movePol.Policies = this.policies;
            if (movePol.ShowDialog(this) == DialogResult.OK)
            {
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                CheckDeploymentBannerIsRequired();
                this.ReloadComputers();
                lvComputers.Refresh();
            }
            lvComputers_SelectedIndexChanged(null, null);
        }


        private void actionLinkRemoveSelected_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DeleteSelectedComputers();
        }

        public string DeleteCompThreadIsRunning
        {
            get { return deleteCompThreadIsRunning; }
            set { deleteCompThreadIsRunning = value; }
        }
        /// <summary>
        /// Thread method for DeleteSelectedComputers asynchronous calling...
        /// </summary>
        private void DeleteSelectedComputersInThread()
        {
            // Turns the row numbers captured by DeleteSelectedComputers into rows; they still
            // match the user's selection because computersAreDeleted blocks reloads and sorting in
            // the meantime. For each row it writes a policy log entry and then either removes the
            // computer at once or marks it pending uninstall (DeploymentType 1). It uses the
            // computers and policies fields that an earlier reload set.
            Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)mainCultureInfo.Clone();
            //init data
            List<ComputerRow> deletingComputers = new List<ComputerRow> { };
            for (int i = 0; i < deletingIndexes.Count; i++)
            {
                ComputerRow cr = GetComputerByIndex(deletingIndexes[i]);
                if (cr != null)
                    deletingComputers.Add(cr);
            }
            computers.Begin();
            policies.Begin();
            crmiActivities.Begin();
            for (int i = 0; i < deletingComputers.Count; i++)
            {
                ComputerRow cr = deletingComputers[i];

                //log computer removed from policy

                string getPolName = policies.PolicyNameExists(cr.Policy);
                if (getPolName != "")
                {
                    this.policiesLogging.PolicyId = getPolName;
                    this.policiesLogging.AddLog(string.Format(Computers.Properties.Resources.ActionLogRemoveComputerPolicy, cr.ComputerName));
                }
                ESECCrmi.Computer compRow = computers.GetComputerByGuid(cr.Guid);
                // A computer that another page removed meanwhile has nothing left to delete.
                if (compRow == null)
                    continue;
                // Removed at once in without-uninstall mode, or when the computer has no policy
                // and nothing pending; the removal message goes both to the list and to the stored
                // history.
                if (this.deleteWithoutUninstall || (cr.Policy == "" && cr.State == ComputerState.UpToDate))
                {
                        computers.RemoveComputer(cr.Guid);

                        string msg = FormatComputerMessageString(ComputerActivityMessageType.ComputerDeletedWithoutUninstall, cr.ComputerName);
                        AddComputerMessageAndRefresh(ComputerActivityMessageType.ComputerDeletedWithoutUninstall, cr.ComputerName, false);
                        crmiActivities.InsertEntry(new ESECCrmi.ComputerActivityEntry(msg, DateTime.Now.ToOADate()));
                }
                else if (!compRow.PendingDeployment)
                {
                    // A computer with nothing pending is marked for uninstall and stays in the
                    // store; reloads then show it as deleted and grey.
                    compRow.DeploymentType = 1;
                    compRow.PendingDeployment = true;
                }
                else if (compRow.DeploymentType == 0)
                {
                    // A computer still waiting for its first install (type 0) is removed at once;
                    // this message goes only to the on-screen list, not to the stored history.
                    computers.RemoveComputer(cr.Guid);

                    AddComputerMessageAndRefresh(ComputerActivityMessageType.ComputerDeletedWithoutUninstall, cr.ComputerName, false);
                }
                else
                {
                    // Any other pending type, such as a pending update, becomes a pending
                    // uninstall.
                    compRow.DeploymentType = 1;
                    compRow.PendingDeployment = true;
                }
            }
            // The message list is repainted once for all rows; then the policies read is closed
            // and the computer and activity changes are committed.
            this.Invoke(new RefreshComputersMessagesDelegate(this.RefreshComputerActivityMessages));
            policies.Cancel();
            computers.Commit();
            crmiActivities.Commit();
            // The without-uninstall mode applies to this one delete only.
            this.deleteWithoutUninstall = false;

            DelegateFromThread d = onDeleteComputersFinished;
            this.Invoke(d);
        }

        /// <summary>
        /// Runs on the UI thread and clears computersAreDeleted first, because ReloadComputers
        /// refuses to start while it is set; then it marks the list changed and tells other pages
        /// to refresh. The panels and the reload come back only when the page is not closing.
        /// </summary>
        public void onDeleteComputersFinished()
        {
            this.computersAreDeleted = false;
            this.computersListChanged = true;
            this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");

            if (!pluginIsClosing)
            {
                this.navPnComputers.Enabled = true;
                this.actionsNavigationPanel1.Enabled = true;
                this.commonTasksNavigationPanel.Enabled = true;
                this.ReloadComputers();
                // Reflects the list as it was before the new reload; OnReloadComputersFinished
                // sets the label again when that reload ends.
                lblNoComputers.Visible = (CurrentComputersList.Count == 0);
                CheckDeploymentBannerIsRequired();
            }
        }

        /// <summary>
        /// Row numbers captured on the UI thread for the delete worker; each delete clears and
        /// refills the list.
        /// </summary>
        private List<int> deletingIndexes = new List<int> { };
        /// <summary>
        /// Delete the currently selected computers
        /// </summary>
        /// <returns>Returns TRUE if the computers could be deleted, FALSE if the user aborts this operation</returns>
        private bool DeleteSelectedComputers()
        {
            if (this.computersAreDeleted)
                return false;
            if (MsgBox.Show( Computers.Properties.Resources.ComputerDeleteConfirmation ,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                // Declined, so the "without uninstall" mode does not carry over to the next delete.
                this.deleteWithoutUninstall = false;
                return false;
            }

            // Navigation and actions stay disabled, and computersAreDeleted stays set, until
            // onDeleteComputersFinished; the flag also blocks reloads, sorting and selection
            // updates in between.
            lvComputers.Cursor = Cursors.WaitCursor;
            this.navPnComputers.Enabled = false;
            this.actionsNavigationPanel1.Enabled = false;
            this.commonTasksNavigationPanel.Enabled = false;
            this.computersAreDeleted = true;

            int selectedItemIndex = lvComputers.GetNextSelectedItem(-1);
            deletingIndexes.Clear();
            while (selectedItemIndex != -1)
            {
                deletingIndexes.Add(selectedItemIndex);
                selectedItemIndex = lvComputers.GetNextSelectedItem(selectedItemIndex);
            }
            // We have a number of Sql operations that may take time
            Thread theThread = new Thread(new ThreadStart(DeleteSelectedComputersInThread));
            theThread.IsBackground = true;
            theThread.Start();

            return true;
        }
        #endregion
        #region Groups
        private void actionLinkNewGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AddGroup addGroup = new AddGroup();

            if (addGroup.ShowDialog() == DialogResult.OK)
            {
                LoadGroups(true);
            }
        }
        #endregion

        /// <summary>
        /// Deploy-all passes no GUIDs, so DeployOnComputers scans every stored computer whatever
        /// group is selected.
        /// </summary>
        private void actionLinkDeployAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DeployOnComputers(null, true, false);           
        }

        /// <summary>
        /// currentStatus is passed by reference, so the dialog can replace the status object this
        /// page holds.
        /// </summary>
        private void actionLinkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AutoDiscovery autoDiscovery = new AutoDiscovery(
                new ESECCrmi.Settings.AutoProtectSettings(), ref this.currentStatus);
            autoDiscovery.StartPosition = FormStartPosition.CenterParent;
            autoDiscovery.ShowDialog(this);
        }
        #region Variables
        /// <summary>
        /// Latest discovery status; DiscoveryStatusEvent requests update it, and the discovery
        /// dialogs receive it by reference.
        /// </summary>
        private DiscoveryStatusHelper currentStatus;

        private TSafeDictionary<string, TSafeList<ComputerRow>> computersDictionary;
        private Dictionary<string, TSafeMySortedList> computersSortedDictionary;
        private Dictionary<string, string> groupsList;

        
        private TSafeList<ComputerRow> currentComputersList;
        private TSafeMySortedList currentSortedComputersList;
            
        /// <summary>
        /// Set by StopComputersWorker, read by the reload worker after each row and reset by
        /// ReloadComputers.
        /// </summary>
        private bool computersCancelThreadUpdate;
        /// <summary>
        /// True from ReloadComputers until the worker ends or is cancelled; while it is true, new
        /// reloads, sorting, the banner menu, deletes and the refresh requests hold back.
        /// </summary>
        private bool computersThreadIsRunning;
        
        private ComputersColumn selectedComputersColumn;
        
        private bool groupsInitialized;

        ESECCrmi.Policies policies;
        ESECCrmi.Computers computers;
        /// <summary>
        /// Lock object taken from the framework's shared objects; CrmiComputers holds it while it
        /// creates the shared Computers object.
        /// </summary>
        Object lockCrmiComputers;

        ESECCrmi.ModuleStrings moduleStrings;

        private bool pluginFullyInitialized = false;
        private bool pluginIsClosing = false;
        #endregion
        #region fields

        PoliciesLogging policiesLogging;
        private string currentGroupGuid = "";

        List<ESECCrmi.ComputerActivityEntry> computerActivities;

        ESECCrmi.ComputerActivityHistory crmiActivities;

        string helpFile = "";
        string topicIdComputers = "";

        /// <summary>
        /// Makes ReorderComputersForColumn rebuild the keys even for the column already sorted; it
        /// is set after any change to the stored computers.
        /// </summary>
        private bool computersListChanged = false;

        private ESECCrmi.Computers computersInThread = null;
        
        /// <summary>
        /// Lists built by the reload worker and read by OnReloadComputersFinished; they become
        /// current only when that method publishes them.
        /// </summary>
        private TSafeList<ComputerRow> localComputersList;

        private TSafeMySortedList localSortedComputersList;

        private bool showUpdateBar = false;

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        /// <summary>
        /// Created on first use and reused by both the deploy-now and the schedule action.
        /// </summary>
        private SelectComputersDeployment computersSelection = null;

        private bool computersAreDeleted = false;

        private bool deleteWithoutUninstall = false;

        /// <summary>
        /// Created once by AddComputersWithProtectionSelection and reused by later addComputer
        /// requests, so its policies logging and computers object are the ones from the first call.
        /// </summary>
        private AddComputers addComputerWithProtection = null;

        string deleteCompThreadIsRunning = "";

        #endregion

        /// <summary>
        /// Serves the addComputer request: it applies the same license checks as the add link, then
        /// shows the reused dialog with the requested names preselected. It returns true only when
        /// the dialog ends with OK, and with names given it also tells other pages to refresh.
        /// </summary>
        private bool AddComputersWithProtectionSelection(
            List<string> computers
            )
        {
            // Check for license agreement:
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show(Computers.Properties.Resources.InvalidLicenseKey + "\n\n" + Computers.Properties.Resources.DenyComputerAdd, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (this.computers == null)
            {
                this.computers = this.CrmiComputers;
            }
            if (licenseValidator.IsUnlimited == false && licenseValidator.ComputersAllowed <= this.computers.GetComputerCountWithAssignedPolicies())
            {
                MsgBox.Show(string.Format(Computers.Properties.Resources.AddComputersLicenseExceeded,
                    licenseValidator.ComputersAllowed), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (addComputerWithProtection == null)
            {
                this.addComputerWithProtection = new Computers.AddComputers();
                this.addComputerWithProtection.PoliciesLogging = this.policiesLogging;
                this.addComputerWithProtection.ComputersObj = this.computers;
                this.addComputerWithProtection.NoPolicySelection = false;
            }

            this.addComputerWithProtection.SelectedComputers = computers;
            bool result = (this.addComputerWithProtection.ShowDialog() == DialogResult.OK);
            if (result && computers.Count > 0)
            {
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
            }
            return result;
        }
        #endregion
        #region Request List

        /// <summary>
        /// FIFO queue of pending requests, each an array of sender id, method name and copied
        /// arguments; requestLock guards it.
        /// </summary>
        private List<object[]> requestRows = new List<object[]> { };
        private Object requestLock = new Object();

        /// <summary>
        /// Takes the oldest queued request and copies its arguments under the lock, then releases
        /// the lock before acting, so handlers can show dialogs without holding it. An empty queue
        /// returns at once, and exceptions are only logged.
        /// </summary>
        public void OnRequestInvoked()
        {
            try
            {
                string method;
                object[] list;
                object[] requestRow;
                lock (requestLock) 
                {
                    if (requestRows.Count == 0)
                        return;
                    requestRow = requestRows[0];
                    requestRows.RemoveAt(0);
                    string senderId = (string)requestRow[0];
                    method = (string)requestRow[1];
                    object[] listO = (object [])requestRow[2];
                    list = new object[listO.Length];
                    for (int i = 0; i < listO.Length; i++)
                        list[i] = listO[i];
                }

                #region Switch method cases
                // After the user adds the requested computers, each one is looked up by name and
                // scheduled for now, so an add from elsewhere also deploys at once. The banner is
                // shown straight away and checked again after the commit, and Select is sent to
                // idMonitorDeployment.
                if (method == "addComputer")
                {
                    if (this.lockCrmiComputers == null)
                        this.InitializeCrmiLockObject();

                    {
                        bool computersChanged = AddComputersWithProtectionSelection((List<string>)list[0]);
                        List<string> selectedComputers = (List<string>)list[0];
                        if (computersChanged && selectedComputers.Count > 0)
                        {
                            ReloadComputers();
                            ToggleUpdateRequired(true);

                            ESECCrmi.Computers computers = this.CrmiComputers;
                            computers.Begin();
                            for (int i = 0; i < selectedComputers.Count; i++)
                            {
                                ESECCrmi.Computer comp = computers.GetComputerByName(selectedComputers[i]);
                                comp.ScheduleDeployment = DateTime.Now.ToOADate();
                            }
                            computers.Commit();

                            this.computersListChanged = true;
                            this.Framework.SendRequest(this.ID, "idMonitorDeployment", "Select", true);
                            this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                            CheckDeploymentBannerIsRequired();
                        }
                    }
                }
                else if (method == "DeployNow")
                {
                    // DeployNow reuses the banner's deploy-now action, dialog and license check
                    // included.
                    deployAgentsToolStripMenuItem1_Click(null, null);
                    this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                }

                else if (method == "DeployNowComputers")
                {
                    // DeployNowComputers schedules the given GUIDs for now without a dialog or a
                    // license check.
                    List<string> compGuids = (List<string>) list[0];
                    ESECCrmi.Computers computers = this.CrmiComputers;
                    computers.Begin();
                    for (int i = 0; i < compGuids.Count; i++)
                    {
                        ESECCrmi.Computer comp = computers.GetComputerByGuid(compGuids[i]);
                        if (comp != null)
                            comp.ScheduleDeployment = DateTime.Now.ToOADate();
                        else
                            GFILog.LogWarning("Computer Guid not found in CrmiComputers:{0} ", compGuids[i]);
                    }
                    computers.Commit();

                    this.computersListChanged = true;
                    CheckDeploymentBannerIsRequired();
                    this.Framework.SendRequest(this.ID, "idMonitorDeployment", "Select", true);
                    this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                }

                else if (method == "ScheduleDeployForComputers")
                {
                    // Only the time is asked for; every found GUID gets it, without a policy
                    // check.
                    ScheduleDeployment sd = new ScheduleDeployment();
                    if (sd.ShowDialog() == DialogResult.OK)
                    {
                        List<string> compGuids = (List<string>) list[0];
                        ESECCrmi.Computers computers = this.CrmiComputers;
                        computers.Begin();
                        for (int i = 0; i < compGuids.Count; i++)
                        {
                            ESECCrmi.Computer comp = computers.GetComputerByGuid(compGuids[i]);
                            if (comp != null)
                                comp.ScheduleDeployment = sd.ScheduleData;
                            else
                                GFILog.LogWarning("Computer Guid not found in CrmiComputers:{0} ", compGuids[i]);
                        }
                        computers.Commit();
                        this.computersListChanged = true;
                        this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                        CheckDeploymentBannerIsRequired();
                    }
                }
                else if (method == "RefreshComputers")
                {
                    // The flag is set first, so a worker that is already running makes another
                    // pass; only when no worker runs are a new relink and reload started here.
                    this.RefreshComputersNeeded = true;
                    GFILog.LogInfo("Refresh computers was requested");
                    if (!this.computersThreadIsRunning)
                    {
                        GFILog.LogInfo("Refresh computers will be attempted");
                        GFILog.LogInfo("Plugin is visible so reloading/relinking to the CrmiComputers shared object");
                        System.Threading.Thread theThread = new Thread(this.LoadCrmiComputersInThread);
                        theThread.IsBackground = true;
                        theThread.Start();
                        GFILog.LogInfo("ReloadComputers");
                        this.ReloadComputers();
                    }
                    else
                    {
                        GFILog.LogInfo("RefreshComputers is delayed ...");
                    }
                }
                #endregion
                #region RefreshAll
                // RefreshAll stands apart from the chain above: it drops every cache before
                // OnSelect reloads the groups and the tree.
                if (method == "RefreshAll")
                {
                    ResetEverything();
                    OnSelect();
                    CheckDeploymentBannerIsRequired();
                }
                #endregion
                #region debug
                GFILog.LogInfo("Exiting , for method {0}", method);
                #endregion
            }
            catch (Exception exc)
            {
                GFILog.LogError("Error in OnRequestInvoked: {0}", exc.Message);
            }
        }

        /// <summary>
        /// Forgets the groups, the policies object and every cached group list; the current-list
        /// fields still point at the old lists until the next reload publishes new ones.
        /// </summary>
        private void ResetEverything()
        {
            groupsInitialized = false;

            policies = null;
            
            computersDictionary.Clear();
            computersSortedDictionary.Clear();

        }

        #endregion

        /// <summary>
        /// Entry point for requests from other pages and services. Requests that return a value, or
        /// need no queueing, are answered in the switch; a case that breaks, and any method not
        /// listed there, is queued and run through OnRequestInvoked. Only PolicyChanged,
        /// IsUpdateRequired and IsPolicyAssigned return a result; everything else returns null.
        /// </summary>
        public override object OnRequest(string senderId, string method, params Object[] list)
        {
            // Requests also come from the services' threads. The handlers set controls, so a
            // request from another thread is handled on the UI thread.
            if (this.InvokeRequired)
                return this.Invoke(new Func<string, string, Object[], object>(this.OnRequest), senderId, method, list);
            // debug
            GFILog.LogInfo("Request received from {0}, method {1}", senderId, method);
            #region Switch method cases
            switch (method)
            {
                case "PolicyChanged":
                    // The bool tells the caller whether any computer on the policy can be deployed
                    // now.
                    return PolicyChanged((string)list[0]);
                case "IsUpdateRequired":
                    return PolicyIsUpdateRequired();
                case "Deploy":
                    PolicyDeployComputers((bool)list[0]);
                    return null;
                case "IsPolicyAssigned":
                    return IsPolicyAssigned((string)list[0]);
                case "PolicyRenamed":
                    this.RefreshComputers(navPnComputers.SelectedNode.Tag.ToString());
                    return null;
                case "AutoDiscovery":
                    AutoDiscovery autoDiscovery = new AutoDiscovery((ESECCrmi.Settings.AutoProtectSettings)list[0], ref this.currentStatus);
                    autoDiscovery.StartPosition = FormStartPosition.CenterParent;
                    autoDiscovery.WorkInMemory = true;
                    autoDiscovery.ShowDialog(this);
                    return null;

                case "NewComputerFromBeep":
                    ESECCrmi.Computer cmp = (ESECCrmi.Computer)list[0];
                    {
                        AddComputerMessageAndRefresh(ComputerActivityMessageType.NewComputerFoundByBeeping, cmp.ComputerName, true);
                    }
                    return null;
                case "DiscoveryStatusEvent":
                    {
                        OpCommon.DiscoveryEntry de = (OpCommon.DiscoveryEntry)list[0];
                        GFILog.LogInfo("Discovery change notification received, status: " + de.discoveryStatus.ToString());
                        // New-computer and alert events leave the stored discovery status as it
                        // is; only the other states replace it.
                        if (de.discoveryStatus != OpCommon.DiscoveryStatus.NEW_COMPUTER_ADDED &&
                            de.discoveryStatus != OpCommon.DiscoveryStatus.DISCOVERY_ALERT)
                        {
                            currentStatus.status = de.discoveryStatus;
                        }
                        switch (de.discoveryStatus)
                        {
                            case OpCommon.DiscoveryStatus.DISCOVERY_FINISHED:
                                AddComputerMessageAndRefresh(ComputerActivityMessageType.AutoDiscoveryFinished, "", true);
                                break;
                            case OpCommon.DiscoveryStatus.NEW_COMPUTER_ADDED:
                                // The event carries the new computers; each one gets a listed
                                // message, and the list is relinked and reloaded unless a worker
                                // is already running, which then makes another pass anyway.
                                List<ESECCrmi.Computer> computerRows = (List<ESECCrmi.Computer>)de.data;
                                foreach (ESECCrmi.Computer cr in computerRows)
                                {
                                    AddComputerMessageAndRefresh(ComputerActivityMessageType.NewComputerDiscovered, cr.ComputerName, true);
                                }
                                if (!this.computersThreadIsRunning)
                                {
                                    GFILog.LogInfo("Refresh computers will be attempted");
                                    System.Threading.Thread theThread = new Thread(this.LoadCrmiComputersInThread);
                                    theThread.IsBackground = true;
                                    theThread.Start();
                                    this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                                    GFILog.LogInfo("ReloadComputers");
                                    this.ReloadComputers();
                                }
                                else
                                {
                                    GFILog.LogInfo("RefreshComputers is delayed ...");
                                }
                                break;
                            case OpCommon.DiscoveryStatus.DISCOVERY_ALERT:
                                AddComputerMessageAndRefresh(ComputerActivityMessageType.AlertSentFromDiscovery, "", true);
                                break;
                            case OpCommon.DiscoveryStatus.DISCOVERY_ACTIVE:
                                AddComputerMessageAndRefresh(ComputerActivityMessageType.AutoDiscoveryStarted, null, true);
                                break;
                            case OpCommon.DiscoveryStatus.DISCOVERY_STARTED:
                                AddComputerMessageAndRefresh(ComputerActivityMessageType.AutoDiscoveryStarted, null, true);
                                break;
                            case OpCommon.DiscoveryStatus.UNKNOWN:
                                break;
                        }
                    }
                    return null;
                case "DeploymentSuccessEvent":
                    OpCommon.DeploymentResult deploymentResult = (OpCommon.DeploymentResult)list[0];
                    GFILog.LogInfo("Deployment success notification received, type: {0}", deploymentResult.type.ToString());
                    ESECCrmi.Computer comp2 = (ESECCrmi.Computer)deploymentResult.data;
                    switch (deploymentResult.type)
                    {
                        case OpCommon.DeploymentResultType.INSTALLED:
                            {
                                AddComputerMessageAndRefresh(ComputerActivityMessageType.AgentInstalled, comp2.ComputerName, true);
                            }
                            break;
                        case OpCommon.DeploymentResultType.UNINSTALLED:
                            {
                                AddComputerMessageAndRefresh(ComputerActivityMessageType.AgentUninstalled, comp2.ComputerName, true);
                                // After an uninstall, a computer that is gone from the store or
                                // has no policy also gets a deleted message.
                                ESECCrmi.Computers comps = this.CrmiComputers;
                                comps.Begin();
                                ESECCrmi.Computer theComp = comps.GetComputerByGuid(comp2.ComputerGuid);
                                if (theComp == null || theComp.PolicyGuid == null || theComp.PolicyGuid == "")
                                {
                                    AddComputerMessageAndRefresh(ComputerActivityMessageType.ComputerDeleted, comp2.ComputerName, true);
                                }
                                comps.Cancel();
                            }
                            break;

                        case OpCommon.DeploymentResultType.UPDATED:
                            {
                                AddComputerMessageAndRefresh(ComputerActivityMessageType.AgentUpdated, comp2.ComputerName, true);
                            }
                            break;
                    }
                    // This event also reaches the queue below, where OnRequestInvoked matches no
                    // method for it and only logs.
                    break;
            }
            #endregion

            #region Add parameters to local variables

            // The arguments go into a new array, so the queued request does not share the caller's
            // array; a null list becomes an empty one.
            lock (this.requestLock)
            {
                int listSize = 0;
                if (list != null)
                    listSize = list.Length;
                object[] listC = new object[listSize];
                if (list != null)
                {
                    for (int i = 0; i < list.Length; i++)
                        listC[i] = list[i];
                }
                this.requestRows.Add(new object[]{senderId, method, listC});
            }

            #endregion
            // Invoke the request method instead of calling it directly because we want it called in the main thread
            // we do not want two threads to access lists at the same time.
            try
            {
                // Past the InvokeRequired check, Invoke runs OnRequestInvoked on this same thread;
                // if Invoke throws, the direct call still handles the queued request.
                DelegateFromThread theDelegate = new DelegateFromThread(OnRequestInvoked);
                this.Invoke(theDelegate);
            }
            catch (Exception)
            {
                OnRequestInvoked();
            }
            
            GFILog.LogInfo("Request processed from {0} for method {1}", senderId, method);
            return null;
        }

        /// <summary>
        /// Called when a policy is to see if it is assigned to computers
        /// </summary>
        /// <param name="policyGuid">Policy Guid to check</param>
        private Object IsPolicyAssigned(string policyGuid)
        {
            // Returns a boxed bool that is true when GetFirstComputer finds a computer for the
            // policy GUID.
            if (computers == null)
            {
                computers = this.CrmiComputers;
            }
            return (computers.GetFirstComputer(policyGuid) != null);

        }

        /// <summary>
        /// Marks the computers using the changed policy as pending deployment
        /// </summary>
        /// <param name="policyGuid">The guid of the changed policy</param>
        /// <returns>True if a deployment can be scheduled for at least one computer using the policy</returns>
        private bool PolicyChanged(string policyGuid)
        {
            // For every computer on the policy: one deployed before (LastDeployment above 0) and
            // not marked for uninstall becomes a pending update (type 2), and every one becomes
            // pending. The result is true if at least one of them is not an uninstall and has no
            // schedule. Example: a computer deployed before and never scheduled gets type 2, turns
            // pending and makes the result true.
            bool sheduleAvailable = false;
            if (this.computers == null)
            {
                this.computers = this.CrmiComputers;
            }
            
            computers.Begin();
            int i = 0;
            ESECCrmi.Computer compRow = computers.GetComputerAt(i);
            while (compRow != null)
            {
                if (string.Compare(compRow.PolicyGuid, policyGuid) == 0)
                {
                    if (compRow.LastDeployment > 0 && compRow.DeploymentType != 1)
                    {
                        compRow.DeploymentType = 2;
                    }
                    compRow.PendingDeployment = true;
                    if (compRow.DeploymentType != 1 && compRow.PendingDeployment && compRow.ScheduleDeployment == 0)
                    {
                        sheduleAvailable = true;
                    }
                }
                compRow = computers.GetComputerAt(++i);
            }
            // The changes are committed before the refresh broadcast, so other pages reload after
            // the commit.
            computers.Commit();

            this.computersListChanged = true;
            this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");

            CheckDeploymentBannerIsRequired();
            this.ReloadComputers();
            lvComputers.Refresh(); 

            return sheduleAvailable;
        }

        private bool PolicyIsUpdateRequired()
        {
            // The check runs on a worker thread and is joined synchronously. Its completion is
            // delivered by Invoke onto the UI thread, so on the UI thread the check runs here
            // instead: a Join there would wait on work that needs the UI thread.
            if (!this.InvokeRequired)
            {
                CheckDeploymentIsRequiredInThread();
                return showUpdateBar;
            }
            Thread theThread = new Thread(new ThreadStart(this.CheckDeploymentIsRequiredInThread));
            theThread.Start();
            theThread.IsBackground = true;
            theThread.Join();
                    
            return showUpdateBar;
        }

        /// <summary>
        /// true runs the deploy-now action and false the schedule action, each with its own
        /// dialogs.
        /// </summary>
        private void PolicyDeployComputers(bool now)
        {
            if (now)
            {
                deployAgentsToolStripMenuItem1_Click(null, null);
            }
            else
            {
                scheduleDeploymentToolStripMenuItem_Click(null, null);
            }
        }



        /// <summary>
        /// Uses the same shared-name rule as assigning a policy, on group names: two rows in group
        /// G give "G", rows in G and H give "". After OK it broadcasts a refresh and reloads.
        /// </summary>
        private void actionLinkMoveToGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<ComputerRow> movingComputers = new List<ComputerRow>();
            string currentGroup = "";
            bool differentGroupsApplyed = false;

            for (int i = 0; i < lvComputers.SelectedIndices.Count; i++)
            {
                ComputerRow cr = GetComputerByIndex(lvComputers.SelectedIndices[i]);
                movingComputers.Add(cr);
                if (!differentGroupsApplyed)
                {
                    if (currentGroup != cr.Group)
                    {
                        if (currentGroup == "")
                        {
                            currentGroup = cr.Group;
                        }
                        else
                        {
                            currentGroup = "";
                            differentGroupsApplyed = true;
                        }
                    }
                }
            }

            MoveToGroup moveGroup = new MoveToGroup();

            moveGroup.MovingComputers = movingComputers;
            moveGroup.ExtComputers = this.computers;
            if (!differentGroupsApplyed)
                moveGroup.CurrentGroupName = currentGroup;
            else
                moveGroup.CurrentGroupName = "";
            if (moveGroup.ShowDialog(this) == DialogResult.OK)
            {
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                lvComputers.Refresh();
            }
            lvComputers_SelectedIndexChanged(null, null);
        }

        private string beforeEditComputerGroup;

        /// <summary>
        /// The All computers root cannot be renamed. For a group, the old name is saved, because
        /// the rename looks the group up by that name.
        /// </summary>
        private void navPnComputers_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (navPnComputers.SelectedNode.Parent == null)
            {
                e.CancelEdit = true;
            }
            else
            {
                beforeEditComputerGroup = navPnComputers.SelectedNode.Text;
            }
        }
        /// <summary>
        /// A null label means the edit made no change, so it is cancelled. The trimmed label must
        /// differ from the old name, not be used by another group and not be blank; a clash or a
        /// blank cancels and reopens the edit. Labels over 35 characters are cut to 35: the edit is
        /// cancelled so the long text is not applied, and the node gets the cut text directly, so a
        /// 40-character name keeps its first 35 characters.
        /// </summary>
        private void navPnComputers_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                e.CancelEdit = true;
                return ;
            }
            string label = e.Label.Trim();
            
            if (beforeEditComputerGroup == label)
            {
                return ;
            }
            if (groupsList.ContainsValue(label))
            {
                e.CancelEdit = true;

                MsgBox.Show(Computers.Properties.Resources.GroupExists, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                navPnComputers.SelectedNode.BeginEdit();
                return ;
            }
            else if (label.Trim() == "")
            {
                e.CancelEdit = true;
                navPnComputers.SelectedNode.BeginEdit();
                return ;
            }
            else
            {
                string groupGuid = "";
                if (label.Length > 35)
                {
                    label = label.Substring(0, 35);
                    e.CancelEdit = true;
                    e.Node.Text = label;
                }

                ESECCrmi.ComputerGroups cg = new ESECCrmi.ComputerGroups();
                cg.Begin();
                // The group is found by its old name; if none matches, groupGuid stays "" and
                // LoadComputers shows all computers.
                if (cg.MoveToGroup(beforeEditComputerGroup))
                {
                    cg.SetProperty("groupName", label);
                    groupGuid = cg.GetProperty("groupGUID");
                }
                cg.Commit();
                // Only the name map is refreshed, since the tree already shows the new label.
                LoadGroups(false);
                LoadComputers(groupGuid);
            }
        }

        private void scheduleDeploymentForSelectedAgentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sheduleToolStripMenuItem_Click(null, null);
        }

        private void renameGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.navPnComputers.Focus();
            navPnComputers.SelectedNode.BeginEdit();
            
        }

        /// <summary>
        /// A group is deleted only when the list view holds no rows for the selected node, and it
        /// is removed from the store by the node's text.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvComputers.VirtualListSize > 0)
            {
                MsgBox.Show(Computers.Properties.Resources.DeleteNonEmptyGroup, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (MsgBox.Show(Computers.Properties.Resources.DeleteGroupConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ESECCrmi.ComputerGroups cg = new ESECCrmi.ComputerGroups();
                    cg.Begin();
                    cg.RemoveGroup(navPnComputers.SelectedNode.Text);
                    cg.Commit();

                    // After the node is removed, selection moves to the node before it: the
                    // previous group, or "All computers" for the first group.
                    System.Windows.Forms.TreeNode tn = navPnComputers.SelectedNode.PrevVisibleNode;
                    navPnComputers.Nodes.Remove(navPnComputers.SelectedNode);
                    navPnComputers.SelectedNode = tn;
                }
            }
        }

        private void createGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            actionLinkNewGroup_LinkClicked(null, null);
        }

        private void navPnComputers_Resize(object sender, EventArgs e)
        {
            this.navPnComputers.AutoResize(this.GetTreeMinSize(), GetTreeMaxSize());
        }
        /// <summary>
        /// The tree may grow into the height left after the three action panels and a 50-pixel
        /// margin, but no higher than 800. Example: a height of 1200 with panels of 150, 200 and 80
        /// gives min(720, 800) = 720.
        /// </summary>
        private int GetTreeMaxSize()
        {
            return Math.Min(this.navigationControl.Height - this.commonTasksNavigationPanel.Height
                - this.actionsNavigationPanel1.Height - this.helpNavigationPanel.Height - 50, 800);
        }
        private int GetTreeMinSize()
        {
            return 200;
        }

        /// <summary>
        /// Rename and delete are disabled for the root, whose tag is ""; group logon credentials
        /// need at least one listed computer.
        /// </summary>
        private void groupsMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.navPnComputers.SelectedNode.Tag.ToString() == "")
            {
                this.renameGroupToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.renameGroupToolStripMenuItem.Enabled = true;
            }
            this.logonCredentialsToolStripMenuItem.Enabled = lvComputers.VirtualListSize > 0;
            this.deleteToolStripMenuItem.Enabled = this.navPnComputers.SelectedNode.Tag.ToString() != "";
        }

        /// <summary>
        /// Keys are ignored on the root. F2 starts a rename, and Delete deletes the group unless a
        /// label edit is open, so inside the edit box Delete only edits the text.
        /// </summary>
        private void navPnComputers_TreeKeyDown(object sender, KeyEventArgs e)
        {
            if( IsAllComputersGroup())
                return ;

            if (e.KeyCode == Keys.F2)
            {
                navPnComputers.SelectedNode.BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (!navPnComputers.SelectedNode.IsEditing)
                {
                    deleteToolStripMenuItem_Click(null, null);
                }
            }

        }

        private bool IsAllComputersGroup()
        {
            if (navPnComputers.SelectedNode.Parent == null)
            {
                return true;
            }
            return false;
        }

        private void actionLinkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchHelp(topicIdComputers);
        }

        private void navPnComputers_AfterExpand(object sender, TreeViewEventArgs e)
        { 
            navPnComputers.AutoResize(this.GetTreeMinSize(), GetTreeMaxSize());
        }

        private void navPnComputers_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            navPnComputers.AutoResize(this.GetTreeMinSize(), GetTreeMaxSize());
        }
        /// <summary>
        /// Entering the page marks it fully initialized, which allows banner checks from then on,
        /// and re-enables the panels.
        /// </summary>
        private void ComputersPlugIn_Enter(object sender, EventArgs e)
        {
            this.pluginFullyInitialized = true;

            this.commonTasksNavigationPanel.Enabled = true;
            this.actionsNavigationPanel1.Enabled = true;
            navPnComputers.Enabled = true;

            CheckDeploymentBannerIsRequired();
        }

        /// <summary>
        /// The mode flag is set before DeleteSelectedComputers asks for confirmation, and a No
        /// there clears it again; the selection is cleared once a delete starts.
        /// </summary>
        private void deleteComputersWithoutUninstallMenuItem_Click(object sender, EventArgs e)
        {
            if (this.computersAreDeleted || this.computersThreadIsRunning)
                return;
            this.deleteWithoutUninstall = true;
            if (DeleteSelectedComputers())
                this.lvComputers.SelectedIndices.Clear();
        }

        private void deleteComputersMenuItem_Click(object sender, EventArgs e)
        {
            if (this.computersAreDeleted || this.computersThreadIsRunning)
                return;
            if (DeleteSelectedComputers())
                this.lvComputers.SelectedIndices.Clear();
        }

        /// <summary>
        /// Sets credentials for the selected group: the dialog gets the group GUID from the node
        /// tag and a null computer list.
        /// </summary>
        private void logonCredentialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            LogonCredentialsProperty logonCreds = new LogonCredentialsProperty(navPnComputers.SelectedNode.Tag.ToString(), null);
            logonCreds.ExtComputers = this.computers;

            if (((Form) logonCreds).ShowDialog(this) == DialogResult.OK)
            {
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                lvComputers.Refresh();
            }
        }

        private void moveToAnotherGroupTtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            actionLinkMoveToGroup_LinkClicked(null, null);
        }

        /// <summary>
        /// Sets credentials for the selected rows: the dialog gets an empty group GUID and the
        /// rows' GUIDs.
        /// </summary>
        private void SetLogonCredentialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> selectedGuids = new List<string> { };

            int selectedItemIndex = lvComputers.GetNextSelectedItem(-1);
            while (selectedItemIndex != -1)
            {
                ComputerRow cr = GetComputerByIndex(selectedItemIndex);
                selectedGuids.Add(cr.Guid);
                selectedItemIndex = lvComputers.GetNextSelectedItem(selectedItemIndex);
            }        
            
            LogonCredentialsProperty logonCreds = new LogonCredentialsProperty("", selectedGuids);
            logonCreds.ExtComputers = this.computers;

            if (((Form)logonCreds).ShowDialog(this) == DialogResult.OK)
            {
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                lvComputers.Refresh();
            }
        
        }

        /// <summary>
        /// Works on the first selected row; the link and the menu item are enabled only when
        /// exactly one row is selected. The new description is written to the stored computer as
        /// its alias.
        /// </summary>
        private void actionLinkSetDescription_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ComputerRow cr = GetComputerByIndex(lvComputers.SelectedIndices[0]);
            Computers.SetDescription setDescription = new SetDescription(cr.Description);
            if (setDescription.ShowDialog(this) == DialogResult.OK)
            {
                if (cr != null)
                {
                    computers.Begin();
                    ESECCrmi.Computer comp = computers.GetComputerByGuid(cr.Guid);
                    if (comp != null)
                    {
                        comp.Alias = setDescription.GetDescription();
                        computers.UpdateComputer(comp);
                        computers.Commit();
                    }
                    computers.Cancel();
                }
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                lvComputers.Refresh();
            }
        
        }


        private void setDescriptionMenuItem_Click(object sender, EventArgs e)
        {
            this.actionLinkSetDescription_LinkClicked(null, null);
        }

        private void actionLinkScheduleDeployment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            sheduleToolStripMenuItem_Click(null, null);
        }

        private void deploySelectedAgentsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            deploySelectedAgentsToolStripMenuItem_Click(null, null);
        }

        private void lvComputers_MouseUp(object sender, MouseEventArgs e)
        {
            lvComputers_SelectedIndexChanged(null, null);
        }

        private void addComputersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            actionLinkAddComputer_LinkClicked(null, null);
        }

        /// <summary>
        /// The add item is visible only when nothing is selected, and the separator is hidden
        /// whenever the menu opens.
        /// </summary>
        private void computersMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool onlyAddEnabled = lvComputers.SelectedItems.Count == 0;
            this.addNewComputerToolStripMenuItem1.Visible= onlyAddEnabled;
            this.toolStripSeparator2.Visible = false;
        }

        private void actionLinkSetLogonCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetLogonCredentialsToolStripMenuItem_Click(null, null);
        }

        // ActivityMessages
        #region MessageList
        #region Refresh computer activity list

        internal List<ESECCrmi.ComputerActivityEntry> ComputerActivities
        {
            // Replaces the whole message list and repaints it; call it on the UI thread, because
            // RefreshComputerActivityMessages touches the list view directly.
            set
            {
                computerActivities = value;
                RefreshComputerActivityMessages();
            }
        }

        private delegate void RefreshComputersMessagesDelegate();
        /// <summary>
        /// The virtual list reads computerActivities on demand, so only its size and a repaint are
        /// needed.
        /// </summary>
        public void RefreshComputerActivityMessages()
        {
            lvMessages.VirtualListSize = computerActivities.Count;
            lvMessages.Refresh();
        }
        #endregion
        #region Computer messages tab lvenents

        /// <summary>
        /// Column 0 shows the entry's OLE Automation date as local text and column 1 the message;
        /// the lock keeps loaders from inserting while the row is read.
        /// </summary>
        private void lvMessages_QueryItemText(int item, int subItem, out string text)
        {
            text = "";
            lock (computerActivities)
            {
                switch (subItem)
                {
                    case 0:
                        text = (DateTime.FromOADate(computerActivities[item].ActivityDate)).ToString();
                        break;
                    case 1:
                        text = computerActivities[item].ActivityMessage;
                        break;
                    default:
                        break;
                }
            }
        }

        private void lvMessages_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            imageIndex = -1;
        }

        /// <summary>
        /// No menu opens on an empty message list.
        /// </summary>
        private void computersMessagesMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (computerActivities.Count == 0)
                e.Cancel = true;
        }

        /// <summary>
        /// Clears the on-screen list and deletes every stored entry.
        /// </summary>
        private void clearAllMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lock (computerActivities)
            {
                computerActivities.Clear();
            }
            crmiActivities.Begin();
            crmiActivities.DeleteAllEntries();
            crmiActivities.Commit();
            RefreshComputerActivityMessages();
        }

        #endregion
        // ActivityMessages
        private void backgroundWorkerComputerMessages_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)mainCultureInfo.Clone();
                LoadComputerMessages();                
            }
            catch (Exception exc)
            {
                // A failed load is only logged, leaving the message list as far as it got.
                GFILog.LogError(exc.Message);
            }
        }

        /// <summary>
        /// Trims the stored history to its last 3000 entries, so 3200 stored lose 200 first. It
        /// then reads the history from the first entry and inserts each one at the front, which
        /// reverses the read order: a, b, c read become c, b, a on screen.
        /// </summary>
        public void LoadComputerMessages()
        {
            crmiActivities.Begin();
            int activityCount = crmiActivities.ActivityCount();
            if (activityCount > 3000)
            {
                crmiActivities.DeleteFirstNEntries(activityCount - 3000); //we keep just last 3000 entries
            }
            ESECCrmi.ComputerActivityEntry cae = crmiActivities.GetFirstActivity();
            while (cae != null)
            {
                lock (computerActivities)
                {
                    computerActivities.Insert(0, cae);
                }
                cae = crmiActivities.GetNextActivity();
            }
            crmiActivities.Commit();
            this.Invoke(new RefreshComputersMessagesDelegate(this.RefreshComputerActivityMessages)); 
        }
        #endregion

        /// <summary>
        /// Builds a message from a localized format. The three discovery types need no computer
        /// name, and any other type with a null name returns ""; both deleted types use the same
        /// text.
        /// </summary>
        private string FormatComputerMessageString(ComputerActivityMessageType messageType, string computerName)
        {
            string msg = "";
            if ((messageType != ComputerActivityMessageType.AlertSentFromDiscovery &&
                 messageType != ComputerActivityMessageType.AutoDiscoveryFinished &&
                 messageType != ComputerActivityMessageType.AutoDiscoveryStarted)
                 && computerName == null
                 )
            {
                return "";
            }
            switch (messageType)
            {
                case ComputerActivityMessageType.AgentInstalled:
                    msg += String.Format(moduleStrings.GetString("IDS_MessageAgentInstalled"), computerName);
                    break;
                case ComputerActivityMessageType.AgentUpdated:
                    msg += String.Format(moduleStrings.GetString("IDS_MessageAgentUpdated"), computerName);
                    break;
                case ComputerActivityMessageType.AgentUninstalled:
                    msg += String.Format(moduleStrings.GetString("IDS_MessageAgentUninstalled"), computerName);
                    break;
                case ComputerActivityMessageType.AlertSentFromDiscovery:
                    msg += moduleStrings.GetString("IDS_MessageAlertMessageFromDiscovery");
                    break;
                case ComputerActivityMessageType.AutoDiscoveryFinished:
                    msg += moduleStrings.GetString("IDS_MessageDiscoveryFinished");
                    break;
                case ComputerActivityMessageType.AutoDiscoveryStarted:
                    msg += moduleStrings.GetString("IDS_MessageDiscoveryStarted");
                    break;
                case ComputerActivityMessageType.ComputerDeleted:
                    msg += String.Format(Computers.Properties.Resources.MessageComputerDeleted, computerName);
                    break;
                case ComputerActivityMessageType.ComputerDeletedWithoutUninstall:
                    msg += String.Format(Computers.Properties.Resources.MessageComputerDeleted, computerName);
                    break;
                case ComputerActivityMessageType.NewComputerAdded:
                    msg += String.Format(Computers.Properties.Resources.MessageComputerAdded, computerName);
                    break;
                case ComputerActivityMessageType.NewComputerDiscovered:
                    msg += String.Format(moduleStrings.GetString("IDS_MessageNewComputerDiscovered"), computerName);
                    break;
                case ComputerActivityMessageType.NewComputerFoundByBeeping:
                    msg += String.Format(moduleStrings.GetString("IDS_MessageNewComputerFoundByBeeping"), computerName);
                    break;
            }

            return msg;
        }

        private void AddComputerMessageAndRefresh(ComputerActivityMessageType messageType, string computerName, bool refresh)
        {
            ESECCrmi.ComputerActivityEntry cae = new ESECCrmi.ComputerActivityEntry();
            cae.ActivityMessage = FormatComputerMessageString(messageType, computerName);
            
            // Each entry gets the current time and goes to the front of the list, which stays
            // newest first.
            cae.ActivityDate = DateTime.Now.ToOADate();

            // The entry is added to the in-memory list only. Callers that want it kept insert it
            // into crmiActivities themselves. The lock keeps the list whole for the UI thread.
            lock (computerActivities)
            {
                computerActivities.Insert(0, cae);
            }

            if (refresh)
            {
                this.Invoke(new RefreshComputersMessagesDelegate(this.RefreshComputerActivityMessages));
            }
        }

        /// <summary>
        /// Deploys every row the selected group lists, not only the selection: rows with a policy
        /// are sent, and any row without one raises the warning.
        /// </summary>
        private void deployAgentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show(Computers.Properties.Resources.DenyComputerDeploy, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            List<string> selectedGuids = new List<string> { };
            bool foundComputerWithoutPolicy = false;
            
            for (int deployIndex = 0; deployIndex < this.lvComputers.VirtualListSize; deployIndex++)
            {
                ComputerRow cr = GetComputerByIndex(deployIndex);
                if (cr.Policy != "" )
                {
                    selectedGuids.Add(cr.Guid);
                }
                else
                {
                    foundComputerWithoutPolicy = true;
                }
            }

            DeployOnComputers(selectedGuids, false, foundComputerWithoutPolicy);
        }

        /// <summary>
        /// Schedules every row the selected group lists for the chosen time; each found computer
        /// gets it, whatever its policy.
        /// </summary>
        private void scheduleDeploymentForAgentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ESECCrmi.Licensing lic = new ESECCrmi.Licensing();
            General.LicenseValidator licenseValidator = new General.LicenseValidator(lic.GetLicenseKey());
            if (!licenseValidator.IsValid)
            {
                MsgBox.Show(Computers.Properties.Resources.DenyComputerDeploy, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            List<string> selectedGuids = new List<string> { };
            for (int i = 0; i < this.lvComputers.VirtualListSize; i++)
            {
                ComputerRow cr = GetComputerByIndex(i);
                selectedGuids.Add(cr.Guid);
            }

            ScheduleDeployment sd = new ScheduleDeployment();
            if (sd.ShowDialog(this) == DialogResult.OK)
            {
                ESECCrmi.Computers computers = this.CrmiComputers;
                computers.Begin();
                for (int i = 0; i < selectedGuids.Count; i++)
                {
                    ESECCrmi.Computer comp = computers.GetComputerByGuid(selectedGuids[i]);
                    if (comp != null)
                        comp.ScheduleDeployment = sd.ScheduleData;
                    else
                        GFILog.LogWarning("Computer Guid not found in CrmiComputers:{0} ", selectedGuids[i]);
                }
                computers.Commit();
                this.computersListChanged = true;
                this.Framework.BroadcastRequest(this.ID, "MonitorComputersRefresh");
                this.ReloadComputers();
                CheckDeploymentBannerIsRequired();
            }        
        }

        /// <summary>
        /// Reads the account the named local service runs under from the service control manager.
        /// The handles are closed right after the query, and the buffer is freed only after
        /// PtrToStructure has copied its strings, because the native string pointers point into
        /// that buffer. A failed query returns "".
        /// </summary>
        private string DetermineServiceLogonUser()
        {
            string result = "";

            IntPtr sc_handle = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (sc_handle == IntPtr.Zero)
            {
                GFILog.LogError("Error OpenSCManager");
            }
            IntPtr svc_handle = OpenService(sc_handle, "EsecSvc", SERVICE_QUERY_CONFIG);
            if (svc_handle == IntPtr.Zero)
            {
                GFILog.LogError("Error OpenService");
            }
            uint dwBytesNeeded = 0;
            IntPtr buf = Marshal.AllocHGlobal(4096);
            bool res = QueryServiceConfig(svc_handle, buf, 4096, out dwBytesNeeded);
            CloseServiceHandle(svc_handle);
            CloseServiceHandle(sc_handle);
            if (!res)
            {
                Marshal.FreeHGlobal(buf);
                return result;
            }
            QUERY_SERVICE_CONFIG qsc = new QUERY_SERVICE_CONFIG();
            Marshal.PtrToStructure(buf, qsc);
            Marshal.FreeHGlobal(buf);

            string lpServiceStartName = qsc.lpServiceStartName;
            if (!string.IsNullOrEmpty(lpServiceStartName))
            {
                // A name like ".\svc" is a local account; the dot is replaced by the machine name,
                // so on MACHINE1 it becomes "MACHINE1\svc". A bare "." is left as it is.
                if (lpServiceStartName.StartsWith(@".") && lpServiceStartName.Length > 1)
                {
                    // it's an user on the local domain; use its name directly
                    lpServiceStartName = Environment.MachineName + lpServiceStartName.Substring(1);
                }
                result = lpServiceStartName;
            }

            return result;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns the menus, image lists and
        /// timer, together with the page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both list views run in virtual mode, so their rows come from the
        /// QueryItem handlers wired here. overlappedControl1.Panels puts pnComputers at index 0 and
        /// panelComputers at index 1, which is why the constructor sets PanelIndex to 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComputersPlugIn));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblNoComputers = new System.Windows.Forms.Label();
            this.lvComputers = new CommonUtils.VirtualListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.computersMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewComputerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deploymentToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.deploySelectedAgentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.moveToAnotherPolicyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToAnotherGroupTtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetLogonCredentialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDescriptionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteComputersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteComputersWithoutUninstallMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.computersIcon = new System.Windows.Forms.ImageList(this.components);
            this.lvMessages = new CommonUtils.VirtualListView();
            this.columnDateTime = new System.Windows.Forms.ColumnHeader();
            this.columnMessages = new System.Windows.Forms.ColumnHeader();
            this.computersMessagesMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearAllMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalImages = new System.Windows.Forms.ImageList(this.components);
            this.navPnComputers = new GfiAppFramework.UI.TreeNavigationPanel();
            this.groupsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.deploymentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deployAgentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleDeploymentForAgentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addComputersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logonCredentialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.renameGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsNavigationPanel1 = new GfiAppFramework.UI.ActionsNavigationPanel();
            this.actionLinkDeploySelected = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkScheduleDeployment = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkAssignPolicy = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkMoveToGroup = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkSetLogonCredentials = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkSetDescription = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkRemoveSelected = new GfiAppFramework.UI.ActionLinkLabel();
            this.panelBand = new System.Windows.Forms.Panel();
            this.labelBand = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.overlappedControl1 = new CommonUtils.OverlappedControl();
            this.panelComputers = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pageHeader1 = new GfiAppFramework.UI.PageHeader();
            this.pnComputers = new System.Windows.Forms.Panel();
            this.helpNavigationPanel = new GfiAppFramework.UI_Controls.ActionsNavigationPanelEx();
            this.actionLinkHelp = new GfiAppFramework.UI.ActionLinkLabel();
            this.timerComputers = new System.Windows.Forms.Timer(this.components);
            this.deploymentMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deployAgentsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleDeploymentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commonTasksNavigationPanel = new GfiAppFramework.UI.ActionsNavigationPanel();
            this.actionLinkNewGroup = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkAddComputer = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkDeployAll = new GfiAppFramework.UI.ActionLinkLabel();
            this.actionLinkSettings = new GfiAppFramework.UI.ActionLinkLabel();
            this.backgroundWorkerComputerMessages = new System.ComponentModel.BackgroundWorker();
            this.navigationControl.SuspendLayout();
            this.panelPageContent.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.computersMenuStrip.SuspendLayout();
            this.computersMessagesMenuStrip.SuspendLayout();
            this.groupsMenuStrip.SuspendLayout();
            this.panelBand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.overlappedControl1.SuspendLayout();
            this.panelComputers.SuspendLayout();
            this.deploymentMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigationControl
            // 
            this.navigationControl.AccessibleDescription = null;
            this.navigationControl.AccessibleName = null;
            resources.ApplyResources(this.navigationControl, "navigationControl");
            this.navigationControl.BackgroundImage = null;
            this.navigationControl.Controls.Add(this.helpNavigationPanel);
            this.navigationControl.Controls.Add(this.actionsNavigationPanel1);
            this.navigationControl.Controls.Add(this.commonTasksNavigationPanel);
            this.navigationControl.Controls.Add(this.navPnComputers);
            this.navigationControl.Font = null;
            this.navigationControl.Controls.SetChildIndex(this.panelPlaceHolder, 0);
            this.navigationControl.Controls.SetChildIndex(this.navPnComputers, 0);
            this.navigationControl.Controls.SetChildIndex(this.commonTasksNavigationPanel, 0);
            this.navigationControl.Controls.SetChildIndex(this.actionsNavigationPanel1, 0);
            this.navigationControl.Controls.SetChildIndex(this.helpNavigationPanel, 0);
            // 
            // panelPageContent
            // 
            this.panelPageContent.AccessibleDescription = null;
            this.panelPageContent.AccessibleName = null;
            resources.ApplyResources(this.panelPageContent, "panelPageContent");
            this.panelPageContent.BackgroundImage = null;
            this.panelPageContent.Controls.Add(this.overlappedControl1);
            this.panelPageContent.Controls.Add(this.panelBand);
            this.panelPageContent.Font = null;
            // 
            // panelPlaceHolder
            // 
            this.panelPlaceHolder.AccessibleDescription = null;
            this.panelPlaceHolder.AccessibleName = null;
            resources.ApplyResources(this.panelPlaceHolder, "panelPlaceHolder");
            this.panelPlaceHolder.BackgroundImage = null;
            this.panelPlaceHolder.Font = null;
            // 
            // splitter
            // 
            this.splitter.AccessibleDescription = null;
            this.splitter.AccessibleName = null;
            resources.ApplyResources(this.splitter, "splitter");
            this.splitter.BackgroundImage = null;
            this.splitter.Font = null;
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.lblNoComputers);
            this.splitContainer1.Panel1.Controls.Add(this.lvComputers);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.lvMessages);
            this.splitContainer1.Panel2.Font = null;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // lblNoComputers
            // 
            this.lblNoComputers.AccessibleDescription = null;
            this.lblNoComputers.AccessibleName = null;
            resources.ApplyResources(this.lblNoComputers, "lblNoComputers");
            this.lblNoComputers.Name = "lblNoComputers";
            // 
            // lvComputers
            // 
            this.lvComputers.AccessibleDescription = null;
            this.lvComputers.AccessibleName = null;
            resources.ApplyResources(this.lvComputers, "lvComputers");
            this.lvComputers.BackgroundImage = null;
            this.lvComputers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvComputers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader5});
            this.lvComputers.ContextMenuStrip = this.computersMenuStrip;
            this.lvComputers.DoubleBuffered = false;
            this.lvComputers.Font = null;
            this.lvComputers.FullRowSelect = true;
            this.lvComputers.HideSelection = false;
            this.lvComputers.Name = "lvComputers";
            this.lvComputers.SmallImageList = this.computersIcon;
            this.lvComputers.UseCompatibleStateImageBehavior = false;
            this.lvComputers.View = System.Windows.Forms.View.Details;
            this.lvComputers.VirtualMode = true;
            this.lvComputers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvComputers_MouseUp);
            this.lvComputers.QueryItemImage += new CommonUtils.QueryItemImageHandler(this.lvComputers_QueryItemImage);
            this.lvComputers.QueryItemText += new CommonUtils.QueryItemTextHandler(this.lvComputers_QueryItemText);
            this.lvComputers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvComputers_ColumnClick);
            this.lvComputers.SelectedIndexChanged += new System.EventHandler(this.lvComputers_SelectedIndexChanged);
            this.lvComputers.QueryItemColor += new CommonUtils.QueryItemColorHandler(this.lvComputers_QueryItemColor);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // computersMenuStrip
            // 
            this.computersMenuStrip.AccessibleDescription = null;
            this.computersMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.computersMenuStrip, "computersMenuStrip");
            this.computersMenuStrip.BackgroundImage = null;
            this.computersMenuStrip.Font = null;
            this.computersMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewComputerToolStripMenuItem1,
            this.toolStripSeparator2,
            this.deploymentToolStripMenuItem2,
            this.toolStripSeparator7,
            this.moveToAnotherPolicyToolStripMenuItem,
            this.moveToAnotherGroupTtoolStripMenuItem,
            this.SetLogonCredentialsToolStripMenuItem,
            this.setDescriptionMenuItem,
            this.toolStripSeparator5,
            this.deleteComputersMenuItem,
            this.deleteComputersWithoutUninstallMenuItem});
            this.computersMenuStrip.Name = "contextMenuStrip1";
            this.computersMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.computersMenuStrip_Opening);
            // 
            // addNewComputerToolStripMenuItem1
            // 
            this.addNewComputerToolStripMenuItem1.AccessibleDescription = null;
            this.addNewComputerToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.addNewComputerToolStripMenuItem1, "addNewComputerToolStripMenuItem1");
            this.addNewComputerToolStripMenuItem1.BackgroundImage = null;
            this.addNewComputerToolStripMenuItem1.Name = "addNewComputerToolStripMenuItem1";
            this.addNewComputerToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.addNewComputerToolStripMenuItem1.Click += new System.EventHandler(this.addNewComputerToolStripMenuItem1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // deploymentToolStripMenuItem2
            // 
            this.deploymentToolStripMenuItem2.AccessibleDescription = null;
            this.deploymentToolStripMenuItem2.AccessibleName = null;
            resources.ApplyResources(this.deploymentToolStripMenuItem2, "deploymentToolStripMenuItem2");
            this.deploymentToolStripMenuItem2.BackgroundImage = null;
            this.deploymentToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deploySelectedAgentsToolStripMenuItem,
            this.sheduleToolStripMenuItem});
            this.deploymentToolStripMenuItem2.Name = "deploymentToolStripMenuItem2";
            this.deploymentToolStripMenuItem2.ShortcutKeyDisplayString = null;
            // 
            // deploySelectedAgentsToolStripMenuItem
            // 
            this.deploySelectedAgentsToolStripMenuItem.AccessibleDescription = null;
            this.deploySelectedAgentsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deploySelectedAgentsToolStripMenuItem, "deploySelectedAgentsToolStripMenuItem");
            this.deploySelectedAgentsToolStripMenuItem.BackgroundImage = null;
            this.deploySelectedAgentsToolStripMenuItem.Name = "deploySelectedAgentsToolStripMenuItem";
            this.deploySelectedAgentsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deploySelectedAgentsToolStripMenuItem.Click += new System.EventHandler(this.deploySelectedAgentsToolStripMenuItem_Click);
            // 
            // sheduleToolStripMenuItem
            // 
            this.sheduleToolStripMenuItem.AccessibleDescription = null;
            this.sheduleToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.sheduleToolStripMenuItem, "sheduleToolStripMenuItem");
            this.sheduleToolStripMenuItem.BackgroundImage = null;
            this.sheduleToolStripMenuItem.Name = "sheduleToolStripMenuItem";
            this.sheduleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.sheduleToolStripMenuItem.Click += new System.EventHandler(this.sheduleToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.AccessibleDescription = null;
            this.toolStripSeparator7.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // moveToAnotherPolicyToolStripMenuItem
            // 
            this.moveToAnotherPolicyToolStripMenuItem.AccessibleDescription = null;
            this.moveToAnotherPolicyToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.moveToAnotherPolicyToolStripMenuItem, "moveToAnotherPolicyToolStripMenuItem");
            this.moveToAnotherPolicyToolStripMenuItem.BackgroundImage = null;
            this.moveToAnotherPolicyToolStripMenuItem.Name = "moveToAnotherPolicyToolStripMenuItem";
            this.moveToAnotherPolicyToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.moveToAnotherPolicyToolStripMenuItem.Click += new System.EventHandler(this.moveToAnotherPolicyToolStripMenuItem_Click);
            // 
            // moveToAnotherGroupTtoolStripMenuItem
            // 
            this.moveToAnotherGroupTtoolStripMenuItem.AccessibleDescription = null;
            this.moveToAnotherGroupTtoolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.moveToAnotherGroupTtoolStripMenuItem, "moveToAnotherGroupTtoolStripMenuItem");
            this.moveToAnotherGroupTtoolStripMenuItem.BackgroundImage = null;
            this.moveToAnotherGroupTtoolStripMenuItem.Name = "moveToAnotherGroupTtoolStripMenuItem";
            this.moveToAnotherGroupTtoolStripMenuItem.ShortcutKeyDisplayString = null;
            this.moveToAnotherGroupTtoolStripMenuItem.Click += new System.EventHandler(this.moveToAnotherGroupTtoolStripMenuItem_Click);
            // 
            // SetLogonCredentialsToolStripMenuItem
            // 
            this.SetLogonCredentialsToolStripMenuItem.AccessibleDescription = null;
            this.SetLogonCredentialsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.SetLogonCredentialsToolStripMenuItem, "SetLogonCredentialsToolStripMenuItem");
            this.SetLogonCredentialsToolStripMenuItem.BackgroundImage = null;
            this.SetLogonCredentialsToolStripMenuItem.Name = "SetLogonCredentialsToolStripMenuItem";
            this.SetLogonCredentialsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.SetLogonCredentialsToolStripMenuItem.Click += new System.EventHandler(this.SetLogonCredentialsToolStripMenuItem_Click);
            // 
            // setDescriptionMenuItem
            // 
            this.setDescriptionMenuItem.AccessibleDescription = null;
            this.setDescriptionMenuItem.AccessibleName = null;
            resources.ApplyResources(this.setDescriptionMenuItem, "setDescriptionMenuItem");
            this.setDescriptionMenuItem.BackgroundImage = null;
            this.setDescriptionMenuItem.Name = "setDescriptionMenuItem";
            this.setDescriptionMenuItem.ShortcutKeyDisplayString = null;
            this.setDescriptionMenuItem.Click += new System.EventHandler(this.setDescriptionMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AccessibleDescription = null;
            this.toolStripSeparator5.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // deleteComputersMenuItem
            // 
            this.deleteComputersMenuItem.AccessibleDescription = null;
            this.deleteComputersMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteComputersMenuItem, "deleteComputersMenuItem");
            this.deleteComputersMenuItem.BackgroundImage = null;
            this.deleteComputersMenuItem.Name = "deleteComputersMenuItem";
            this.deleteComputersMenuItem.ShortcutKeyDisplayString = null;
            this.deleteComputersMenuItem.Click += new System.EventHandler(this.deleteComputersMenuItem_Click);
            // 
            // deleteComputersWithoutUninstallMenuItem
            // 
            this.deleteComputersWithoutUninstallMenuItem.AccessibleDescription = null;
            this.deleteComputersWithoutUninstallMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteComputersWithoutUninstallMenuItem, "deleteComputersWithoutUninstallMenuItem");
            this.deleteComputersWithoutUninstallMenuItem.BackgroundImage = null;
            this.deleteComputersWithoutUninstallMenuItem.Name = "deleteComputersWithoutUninstallMenuItem";
            this.deleteComputersWithoutUninstallMenuItem.ShortcutKeyDisplayString = null;
            this.deleteComputersWithoutUninstallMenuItem.Click += new System.EventHandler(this.deleteComputersWithoutUninstallMenuItem_Click);
            // 
            // computersIcon
            // 
            this.computersIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("computersIcon.ImageStream")));
            this.computersIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.computersIcon.Images.SetKeyName(0, "");
            this.computersIcon.Images.SetKeyName(1, "");
            this.computersIcon.Images.SetKeyName(2, "");
            this.computersIcon.Images.SetKeyName(3, "");
            this.computersIcon.Images.SetKeyName(4, "");
            this.computersIcon.Images.SetKeyName(5, "");
            this.computersIcon.Images.SetKeyName(6, "");
            this.computersIcon.Images.SetKeyName(7, "netcenter_1_6.ico");
            // 
            // lvMessages
            // 
            this.lvMessages.AccessibleDescription = null;
            this.lvMessages.AccessibleName = null;
            resources.ApplyResources(this.lvMessages, "lvMessages");
            this.lvMessages.BackgroundImage = null;
            this.lvMessages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDateTime,
            this.columnMessages});
            this.lvMessages.ContextMenuStrip = this.computersMessagesMenuStrip;
            this.lvMessages.DoubleBuffered = false;
            this.lvMessages.Font = null;
            this.lvMessages.FullRowSelect = true;
            this.lvMessages.Name = "lvMessages";
            this.lvMessages.SmallImageList = this.globalImages;
            this.lvMessages.UseCompatibleStateImageBehavior = false;
            this.lvMessages.View = System.Windows.Forms.View.Details;
            this.lvMessages.VirtualMode = true;
            this.lvMessages.QueryItemImage += new CommonUtils.QueryItemImageHandler(this.lvMessages_QueryItemImage);
            this.lvMessages.QueryItemText += new CommonUtils.QueryItemTextHandler(this.lvMessages_QueryItemText);
            // 
            // columnDateTime
            // 
            resources.ApplyResources(this.columnDateTime, "columnDateTime");
            // 
            // columnMessages
            // 
            resources.ApplyResources(this.columnMessages, "columnMessages");
            // 
            // computersMessagesMenuStrip
            // 
            this.computersMessagesMenuStrip.AccessibleDescription = null;
            this.computersMessagesMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.computersMessagesMenuStrip, "computersMessagesMenuStrip");
            this.computersMessagesMenuStrip.BackgroundImage = null;
            this.computersMessagesMenuStrip.Font = null;
            this.computersMessagesMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearAllMessagesToolStripMenuItem});
            this.computersMessagesMenuStrip.Name = "computersMessagesMenuStrip";
            this.computersMessagesMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.computersMessagesMenuStrip_Opening);
            // 
            // clearAllMessagesToolStripMenuItem
            // 
            this.clearAllMessagesToolStripMenuItem.AccessibleDescription = null;
            this.clearAllMessagesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.clearAllMessagesToolStripMenuItem, "clearAllMessagesToolStripMenuItem");
            this.clearAllMessagesToolStripMenuItem.BackgroundImage = null;
            this.clearAllMessagesToolStripMenuItem.Name = "clearAllMessagesToolStripMenuItem";
            this.clearAllMessagesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.clearAllMessagesToolStripMenuItem.Click += new System.EventHandler(this.clearAllMessagesToolStripMenuItem_Click);
            // 
            // globalImages
            // 
            this.globalImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("globalImages.ImageStream")));
            this.globalImages.TransparentColor = System.Drawing.Color.Transparent;
            this.globalImages.Images.SetKeyName(0, "netcenter_32.ico");
            this.globalImages.Images.SetKeyName(1, "info.ico");
            // 
            // navPnComputers
            // 
            this.navPnComputers.AccessibleDescription = null;
            this.navPnComputers.AccessibleName = null;
            resources.ApplyResources(this.navPnComputers, "navPnComputers");
            this.navPnComputers.BackColor = System.Drawing.SystemColors.Window;
            this.navPnComputers.BackgroundImage = null;
            this.navPnComputers.Font = null;
            this.navPnComputers.HotTracking = true;
            this.navPnComputers.Images = this.globalImages;
            this.navPnComputers.LabelEdit = true;
            this.navPnComputers.Name = "navPnComputers";
            this.navPnComputers.NodeSorter = null;
            this.navPnComputers.SelectedNode = null;
            this.navPnComputers.ShowLines = true;
            this.navPnComputers.ShowRootLines = false;
            this.navPnComputers.TreeContextMenu = this.groupsMenuStrip;
            this.navPnComputers.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.navPnComputers_AfterCollapse);
            this.navPnComputers.Resize += new System.EventHandler(this.navPnComputers_Resize);
            this.navPnComputers.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.navPnComputers_AfterLabelEdit);
            this.navPnComputers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.navPnComputers_AfterSelect);
            this.navPnComputers.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.navPnComputers_BeforeLabelEdit);
            this.navPnComputers.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.navPnComputers_AfterExpand);
            this.navPnComputers.TreeKeyDown += new System.Windows.Forms.KeyEventHandler(this.navPnComputers_TreeKeyDown);
            // 
            // groupsMenuStrip
            // 
            this.groupsMenuStrip.AccessibleDescription = null;
            this.groupsMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.groupsMenuStrip, "groupsMenuStrip");
            this.groupsMenuStrip.BackgroundImage = null;
            this.groupsMenuStrip.Font = null;
            this.groupsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createGroupToolStripMenuItem,
            this.toolStripSeparator3,
            this.deploymentToolStripMenuItem,
            this.toolStripSeparator1,
            this.addComputersToolStripMenuItem,
            this.logonCredentialsToolStripMenuItem,
            this.toolStripSeparator4,
            this.renameGroupToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.groupsMenuStrip.Name = "groupsMenuStrip";
            this.groupsMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.groupsMenuStrip_Opening);
            // 
            // createGroupToolStripMenuItem
            // 
            this.createGroupToolStripMenuItem.AccessibleDescription = null;
            this.createGroupToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.createGroupToolStripMenuItem, "createGroupToolStripMenuItem");
            this.createGroupToolStripMenuItem.BackgroundImage = null;
            this.createGroupToolStripMenuItem.Name = "createGroupToolStripMenuItem";
            this.createGroupToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.createGroupToolStripMenuItem.Click += new System.EventHandler(this.createGroupToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AccessibleDescription = null;
            this.toolStripSeparator3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // deploymentToolStripMenuItem
            // 
            this.deploymentToolStripMenuItem.AccessibleDescription = null;
            this.deploymentToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deploymentToolStripMenuItem, "deploymentToolStripMenuItem");
            this.deploymentToolStripMenuItem.BackgroundImage = null;
            this.deploymentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deployAgentsToolStripMenuItem,
            this.scheduleDeploymentForAgentsToolStripMenuItem});
            this.deploymentToolStripMenuItem.Name = "deploymentToolStripMenuItem";
            this.deploymentToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // deployAgentsToolStripMenuItem
            // 
            this.deployAgentsToolStripMenuItem.AccessibleDescription = null;
            this.deployAgentsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deployAgentsToolStripMenuItem, "deployAgentsToolStripMenuItem");
            this.deployAgentsToolStripMenuItem.BackgroundImage = null;
            this.deployAgentsToolStripMenuItem.Name = "deployAgentsToolStripMenuItem";
            this.deployAgentsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deployAgentsToolStripMenuItem.Click += new System.EventHandler(this.deployAgentsToolStripMenuItem_Click);
            // 
            // scheduleDeploymentForAgentsToolStripMenuItem
            // 
            this.scheduleDeploymentForAgentsToolStripMenuItem.AccessibleDescription = null;
            this.scheduleDeploymentForAgentsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.scheduleDeploymentForAgentsToolStripMenuItem, "scheduleDeploymentForAgentsToolStripMenuItem");
            this.scheduleDeploymentForAgentsToolStripMenuItem.BackgroundImage = null;
            this.scheduleDeploymentForAgentsToolStripMenuItem.Name = "scheduleDeploymentForAgentsToolStripMenuItem";
            this.scheduleDeploymentForAgentsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.scheduleDeploymentForAgentsToolStripMenuItem.Click += new System.EventHandler(this.scheduleDeploymentForAgentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // addComputersToolStripMenuItem
            // 
            this.addComputersToolStripMenuItem.AccessibleDescription = null;
            this.addComputersToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.addComputersToolStripMenuItem, "addComputersToolStripMenuItem");
            this.addComputersToolStripMenuItem.BackgroundImage = null;
            this.addComputersToolStripMenuItem.Name = "addComputersToolStripMenuItem";
            this.addComputersToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.addComputersToolStripMenuItem.Click += new System.EventHandler(this.addComputersToolStripMenuItem_Click);
            // 
            // logonCredentialsToolStripMenuItem
            // 
            this.logonCredentialsToolStripMenuItem.AccessibleDescription = null;
            this.logonCredentialsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.logonCredentialsToolStripMenuItem, "logonCredentialsToolStripMenuItem");
            this.logonCredentialsToolStripMenuItem.BackgroundImage = null;
            this.logonCredentialsToolStripMenuItem.Name = "logonCredentialsToolStripMenuItem";
            this.logonCredentialsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.logonCredentialsToolStripMenuItem.Click += new System.EventHandler(this.logonCredentialsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AccessibleDescription = null;
            this.toolStripSeparator4.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // renameGroupToolStripMenuItem
            // 
            this.renameGroupToolStripMenuItem.AccessibleDescription = null;
            this.renameGroupToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.renameGroupToolStripMenuItem, "renameGroupToolStripMenuItem");
            this.renameGroupToolStripMenuItem.BackgroundImage = null;
            this.renameGroupToolStripMenuItem.Name = "renameGroupToolStripMenuItem";
            this.renameGroupToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.renameGroupToolStripMenuItem.Click += new System.EventHandler(this.renameGroupToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.AccessibleDescription = null;
            this.deleteToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.BackgroundImage = null;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // actionsNavigationPanel1
            // 
            this.actionsNavigationPanel1.AccessibleDescription = null;
            this.actionsNavigationPanel1.AccessibleName = null;
            this.actionsNavigationPanel1.ActionsList.Add(this.actionLinkDeploySelected);
            this.actionsNavigationPanel1.ActionsList.Add(this.actionLinkScheduleDeployment);
            this.actionsNavigationPanel1.ActionsList.Add(this.actionLinkAssignPolicy);
            this.actionsNavigationPanel1.ActionsList.Add(this.actionLinkMoveToGroup);
            this.actionsNavigationPanel1.ActionsList.Add(this.actionLinkSetLogonCredentials);
            this.actionsNavigationPanel1.ActionsList.Add(this.actionLinkSetDescription);
            this.actionsNavigationPanel1.ActionsList.Add(this.actionLinkRemoveSelected);
            resources.ApplyResources(this.actionsNavigationPanel1, "actionsNavigationPanel1");
            this.actionsNavigationPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.actionsNavigationPanel1.BackgroundImage = null;
            this.actionsNavigationPanel1.Font = null;
            this.actionsNavigationPanel1.Name = "actionsNavigationPanel1";
            // 
            // actionLinkDeploySelected
            // 
            this.actionLinkDeploySelected.AccessibleDescription = null;
            this.actionLinkDeploySelected.AccessibleName = null;
            resources.ApplyResources(this.actionLinkDeploySelected, "actionLinkDeploySelected");
            this.actionLinkDeploySelected.Font = null;
            this.actionLinkDeploySelected.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkDeploySelected.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkDeploySelected.Name = "actionLinkDeploySelected";
            this.actionLinkDeploySelected.StartsGroup = false;
            this.actionLinkDeploySelected.TabStop = true;
            this.actionLinkDeploySelected.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkDeploySelected.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkDeploySelected_LinkClicked);
            // 
            // actionLinkScheduleDeployment
            // 
            this.actionLinkScheduleDeployment.AccessibleDescription = null;
            this.actionLinkScheduleDeployment.AccessibleName = null;
            resources.ApplyResources(this.actionLinkScheduleDeployment, "actionLinkScheduleDeployment");
            this.actionLinkScheduleDeployment.Font = null;
            this.actionLinkScheduleDeployment.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkScheduleDeployment.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkScheduleDeployment.Name = "actionLinkScheduleDeployment";
            this.actionLinkScheduleDeployment.StartsGroup = false;
            this.actionLinkScheduleDeployment.TabStop = true;
            this.actionLinkScheduleDeployment.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkScheduleDeployment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkScheduleDeployment_LinkClicked);
            // 
            // actionLinkAssignPolicy
            // 
            this.actionLinkAssignPolicy.AccessibleDescription = null;
            this.actionLinkAssignPolicy.AccessibleName = null;
            resources.ApplyResources(this.actionLinkAssignPolicy, "actionLinkAssignPolicy");
            this.actionLinkAssignPolicy.Font = null;
            this.actionLinkAssignPolicy.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkAssignPolicy.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkAssignPolicy.Name = "actionLinkAssignPolicy";
            this.actionLinkAssignPolicy.StartsGroup = true;
            this.actionLinkAssignPolicy.TabStop = true;
            this.actionLinkAssignPolicy.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkAssignPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkAssignPolicy_LinkClicked);
            // 
            // actionLinkMoveToGroup
            // 
            this.actionLinkMoveToGroup.AccessibleDescription = null;
            this.actionLinkMoveToGroup.AccessibleName = null;
            resources.ApplyResources(this.actionLinkMoveToGroup, "actionLinkMoveToGroup");
            this.actionLinkMoveToGroup.Font = null;
            this.actionLinkMoveToGroup.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkMoveToGroup.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkMoveToGroup.Name = "actionLinkMoveToGroup";
            this.actionLinkMoveToGroup.StartsGroup = false;
            this.actionLinkMoveToGroup.TabStop = true;
            this.actionLinkMoveToGroup.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkMoveToGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkMoveToGroup_LinkClicked);
            // 
            // actionLinkSetLogonCredentials
            // 
            this.actionLinkSetLogonCredentials.AccessibleDescription = null;
            this.actionLinkSetLogonCredentials.AccessibleName = null;
            resources.ApplyResources(this.actionLinkSetLogonCredentials, "actionLinkSetLogonCredentials");
            this.actionLinkSetLogonCredentials.Font = null;
            this.actionLinkSetLogonCredentials.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkSetLogonCredentials.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkSetLogonCredentials.Name = "actionLinkSetLogonCredentials";
            this.actionLinkSetLogonCredentials.StartsGroup = false;
            this.actionLinkSetLogonCredentials.TabStop = true;
            this.actionLinkSetLogonCredentials.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkSetLogonCredentials.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkSetLogonCredentials_LinkClicked);
            // 
            // actionLinkSetDescription
            // 
            this.actionLinkSetDescription.AccessibleDescription = null;
            this.actionLinkSetDescription.AccessibleName = null;
            resources.ApplyResources(this.actionLinkSetDescription, "actionLinkSetDescription");
            this.actionLinkSetDescription.Font = null;
            this.actionLinkSetDescription.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkSetDescription.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkSetDescription.Name = "actionLinkSetDescription";
            this.actionLinkSetDescription.StartsGroup = false;
            this.actionLinkSetDescription.TabStop = true;
            this.actionLinkSetDescription.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkSetDescription.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkSetDescription_LinkClicked);
            // 
            // actionLinkRemoveSelected
            // 
            this.actionLinkRemoveSelected.AccessibleDescription = null;
            this.actionLinkRemoveSelected.AccessibleName = null;
            resources.ApplyResources(this.actionLinkRemoveSelected, "actionLinkRemoveSelected");
            this.actionLinkRemoveSelected.Font = null;
            this.actionLinkRemoveSelected.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkRemoveSelected.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkRemoveSelected.Name = "actionLinkRemoveSelected";
            this.actionLinkRemoveSelected.StartsGroup = true;
            this.actionLinkRemoveSelected.TabStop = true;
            this.actionLinkRemoveSelected.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkRemoveSelected.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkRemoveSelected_LinkClicked);
            // 
            // panelBand
            // 
            this.panelBand.AccessibleDescription = null;
            this.panelBand.AccessibleName = null;
            resources.ApplyResources(this.panelBand, "panelBand");
            this.panelBand.BackgroundImage = null;
            this.panelBand.Controls.Add(this.labelBand);
            this.panelBand.Controls.Add(this.pictureBox1);
            this.panelBand.Font = null;
            this.panelBand.Name = "panelBand";
            // 
            // labelBand
            // 
            this.labelBand.AccessibleDescription = null;
            this.labelBand.AccessibleName = null;
            resources.ApplyResources(this.labelBand, "labelBand");
            this.labelBand.BackColor = System.Drawing.SystemColors.Info;
            this.labelBand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelBand.Font = null;
            this.labelBand.Name = "labelBand";
            this.labelBand.MouseLeave += new System.EventHandler(this.labelBand_MouseLeave);
            this.labelBand.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelBand_MouseUp);
            this.labelBand.MouseEnter += new System.EventHandler(this.labelBand_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = Computers.Properties.Resources.comres_2865;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // overlappedControl1
            // 
            this.overlappedControl1.AccessibleDescription = null;
            this.overlappedControl1.AccessibleName = null;
            resources.ApplyResources(this.overlappedControl1, "overlappedControl1");
            this.overlappedControl1.BackgroundImage = null;
            this.overlappedControl1.Controls.Add(this.panelComputers);
            this.overlappedControl1.Font = null;
            this.overlappedControl1.Name = "overlappedControl1";
            this.overlappedControl1.PanelIndex = -1;
            this.overlappedControl1.Panels.AddRange(new System.Windows.Forms.Panel[] {
            this.pnComputers,
            this.panelComputers});
            // 
            // panelComputers
            // 
            this.panelComputers.AccessibleDescription = null;
            this.panelComputers.AccessibleName = null;
            resources.ApplyResources(this.panelComputers, "panelComputers");
            this.panelComputers.BackgroundImage = null;
            this.panelComputers.Controls.Add(this.splitContainer1);
            this.panelComputers.Controls.Add(this.panel2);
            this.panelComputers.Controls.Add(this.pageHeader1);
            this.panelComputers.Font = null;
            this.panelComputers.Name = "panelComputers";
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // pageHeader1
            // 
            this.pageHeader1.AccessibleDescription = null;
            this.pageHeader1.AccessibleName = null;
            resources.ApplyResources(this.pageHeader1, "pageHeader1");
            this.pageHeader1.BackColor = System.Drawing.Color.White;
            this.pageHeader1.BackgroundImage = null;
            this.pageHeader1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.pageHeader1.Font = null;
            this.pageHeader1.ImageMain = Computers.Properties.Resources.netcenter_32;
            this.pageHeader1.MinimumSize = new System.Drawing.Size(100, 50);
            this.pageHeader1.Name = "pageHeader1";
            this.pageHeader1.TabStop = false;
            this.pageHeader1.TitleColor = System.Drawing.SystemColors.ControlText;
            this.pageHeader1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            // 
            // pnComputers
            // 
            this.pnComputers.AccessibleDescription = null;
            this.pnComputers.AccessibleName = null;
            resources.ApplyResources(this.pnComputers, "pnComputers");
            this.pnComputers.BackgroundImage = null;
            this.pnComputers.Font = null;
            this.pnComputers.Name = "pnComputers";
            // 
            // helpNavigationPanel
            // 
            this.helpNavigationPanel.AccessibleDescription = null;
            this.helpNavigationPanel.AccessibleName = null;
            this.helpNavigationPanel.ActionsList.Add(this.actionLinkHelp);
            resources.ApplyResources(this.helpNavigationPanel, "helpNavigationPanel");
            this.helpNavigationPanel.BackColor = System.Drawing.SystemColors.Window;
            this.helpNavigationPanel.BackgroundImage = null;
            this.helpNavigationPanel.Font = null;
            this.helpNavigationPanel.Image = ((System.Drawing.Image)(resources.GetObject("helpNavigationPanel.Image")));
            this.helpNavigationPanel.Name = "helpNavigationPanel";
            // 
            // actionLinkHelp
            // 
            this.actionLinkHelp.AccessibleDescription = null;
            this.actionLinkHelp.AccessibleName = null;
            resources.ApplyResources(this.actionLinkHelp, "actionLinkHelp");
            this.actionLinkHelp.Font = null;
            this.actionLinkHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkHelp.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkHelp.Name = "actionLinkHelp";
            this.actionLinkHelp.StartsGroup = false;
            this.actionLinkHelp.TabStop = true;
            this.actionLinkHelp.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkHelp_LinkClicked);
            // 
            // deploymentMenu
            // 
            this.deploymentMenu.AccessibleDescription = null;
            this.deploymentMenu.AccessibleName = null;
            resources.ApplyResources(this.deploymentMenu, "deploymentMenu");
            this.deploymentMenu.BackgroundImage = null;
            this.deploymentMenu.Font = null;
            this.deploymentMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deployAgentsToolStripMenuItem1,
            this.scheduleDeploymentToolStripMenuItem});
            this.deploymentMenu.Name = "deploymentMenu";
            // 
            // deployAgentsToolStripMenuItem1
            // 
            this.deployAgentsToolStripMenuItem1.AccessibleDescription = null;
            this.deployAgentsToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.deployAgentsToolStripMenuItem1, "deployAgentsToolStripMenuItem1");
            this.deployAgentsToolStripMenuItem1.BackgroundImage = null;
            this.deployAgentsToolStripMenuItem1.Name = "deployAgentsToolStripMenuItem1";
            this.deployAgentsToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.deployAgentsToolStripMenuItem1.Click += new System.EventHandler(this.deployAgentsToolStripMenuItem1_Click);
            // 
            // scheduleDeploymentToolStripMenuItem
            // 
            this.scheduleDeploymentToolStripMenuItem.AccessibleDescription = null;
            this.scheduleDeploymentToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.scheduleDeploymentToolStripMenuItem, "scheduleDeploymentToolStripMenuItem");
            this.scheduleDeploymentToolStripMenuItem.BackgroundImage = null;
            this.scheduleDeploymentToolStripMenuItem.Name = "scheduleDeploymentToolStripMenuItem";
            this.scheduleDeploymentToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.scheduleDeploymentToolStripMenuItem.Click += new System.EventHandler(this.scheduleDeploymentToolStripMenuItem_Click);
            // 
            // commonTasksNavigationPanel
            // 
            this.commonTasksNavigationPanel.AccessibleDescription = null;
            this.commonTasksNavigationPanel.AccessibleName = null;
            this.commonTasksNavigationPanel.ActionsList.Add(this.actionLinkNewGroup);
            this.commonTasksNavigationPanel.ActionsList.Add(this.actionLinkAddComputer);
            this.commonTasksNavigationPanel.ActionsList.Add(this.actionLinkDeployAll);
            this.commonTasksNavigationPanel.ActionsList.Add(this.actionLinkSettings);
            resources.ApplyResources(this.commonTasksNavigationPanel, "commonTasksNavigationPanel");
            this.commonTasksNavigationPanel.BackColor = System.Drawing.SystemColors.Window;
            this.commonTasksNavigationPanel.BackgroundImage = null;
            this.commonTasksNavigationPanel.Font = null;
            this.commonTasksNavigationPanel.Name = "commonTasksNavigationPanel";
            // 
            // actionLinkNewGroup
            // 
            this.actionLinkNewGroup.AccessibleDescription = null;
            this.actionLinkNewGroup.AccessibleName = null;
            resources.ApplyResources(this.actionLinkNewGroup, "actionLinkNewGroup");
            this.actionLinkNewGroup.Font = null;
            this.actionLinkNewGroup.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkNewGroup.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkNewGroup.Name = "actionLinkNewGroup";
            this.actionLinkNewGroup.StartsGroup = false;
            this.actionLinkNewGroup.TabStop = true;
            this.actionLinkNewGroup.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkNewGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkNewGroup_LinkClicked);
            // 
            // actionLinkAddComputer
            // 
            this.actionLinkAddComputer.AccessibleDescription = null;
            this.actionLinkAddComputer.AccessibleName = null;
            resources.ApplyResources(this.actionLinkAddComputer, "actionLinkAddComputer");
            this.actionLinkAddComputer.Font = null;
            this.actionLinkAddComputer.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkAddComputer.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkAddComputer.Name = "actionLinkAddComputer";
            this.actionLinkAddComputer.StartsGroup = false;
            this.actionLinkAddComputer.TabStop = true;
            this.actionLinkAddComputer.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkAddComputer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkAddComputer_LinkClicked);
            // 
            // actionLinkDeployAll
            // 
            this.actionLinkDeployAll.AccessibleDescription = null;
            this.actionLinkDeployAll.AccessibleName = null;
            resources.ApplyResources(this.actionLinkDeployAll, "actionLinkDeployAll");
            this.actionLinkDeployAll.Font = null;
            this.actionLinkDeployAll.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkDeployAll.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkDeployAll.Name = "actionLinkDeployAll";
            this.actionLinkDeployAll.StartsGroup = true;
            this.actionLinkDeployAll.TabStop = true;
            this.actionLinkDeployAll.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkDeployAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkDeployAll_LinkClicked);
            // 
            // actionLinkSettings
            // 
            this.actionLinkSettings.AccessibleDescription = null;
            this.actionLinkSettings.AccessibleName = null;
            resources.ApplyResources(this.actionLinkSettings, "actionLinkSettings");
            this.actionLinkSettings.Font = null;
            this.actionLinkSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.actionLinkSettings.LinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkSettings.Name = "actionLinkSettings";
            this.actionLinkSettings.StartsGroup = true;
            this.actionLinkSettings.TabStop = true;
            this.actionLinkSettings.VisitedLinkColor = System.Drawing.Color.RoyalBlue;
            this.actionLinkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.actionLinkSettings_LinkClicked);
            // 
            // backgroundWorkerComputerMessages
            // 
            this.backgroundWorkerComputerMessages.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerComputerMessages_DoWork);
            // 
            // ComputersPlugIn
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Name = "ComputersPlugIn";
            this.Load += new System.EventHandler(this.ComputersPlugIn_Load);
            this.Enter += new System.EventHandler(this.ComputersPlugIn_Enter);
            this.Controls.SetChildIndex(this.navigationControl, 0);
            this.Controls.SetChildIndex(this.splitter, 0);
            this.Controls.SetChildIndex(this.panelPageContent, 0);
            this.navigationControl.ResumeLayout(false);
            this.panelPageContent.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.computersMenuStrip.ResumeLayout(false);
            this.computersMessagesMenuStrip.ResumeLayout(false);
            this.groupsMenuStrip.ResumeLayout(false);
            this.panelBand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.overlappedControl1.ResumeLayout(false);
            this.panelComputers.ResumeLayout(false);
            this.deploymentMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private GfiAppFramework.UI.TreeNavigationPanel navPnComputers;
        private GfiAppFramework.UI.ActionsNavigationPanel actionsNavigationPanel1;
        private System.Windows.Forms.Panel panelBand;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelBand;
        private CommonUtils.OverlappedControl overlappedControl1;
        private System.Windows.Forms.Panel panelComputers;
        private System.Windows.Forms.Panel pnComputers;
        private System.Windows.Forms.ImageList globalImages;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkDeploySelected;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkScheduleDeployment;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkRemoveSelected;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkAssignPolicy;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkMoveToGroup;
        private GfiAppFramework.UI_Controls.ActionsNavigationPanelEx helpNavigationPanel;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkHelp;
        private GfiAppFramework.UI.PageHeader pageHeader1;
        private System.Windows.Forms.Panel panel2;
        private CommonUtils.VirtualListView lvComputers;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label lblNoComputers;
        private System.Windows.Forms.Timer timerComputers;
        private System.Windows.Forms.ContextMenuStrip computersMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewComputerToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem deploymentToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem deploySelectedAgentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sheduleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem moveToAnotherPolicyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteComputersMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteComputersWithoutUninstallMenuItem;
        private System.Windows.Forms.ImageList computersIcon;
        private System.Windows.Forms.ContextMenuStrip deploymentMenu;
        private System.Windows.Forms.ToolStripMenuItem deployAgentsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem scheduleDeploymentToolStripMenuItem;
        private GfiAppFramework.UI.ActionsNavigationPanel commonTasksNavigationPanel;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkNewGroup;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkAddComputer;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkDeployAll;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkSettings;
        private System.Windows.Forms.ContextMenuStrip groupsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem createGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem logonCredentialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem moveToAnotherGroupTtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetLogonCredentialsToolStripMenuItem;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkSetDescription;
        private System.Windows.Forms.ToolStripMenuItem setDescriptionMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem addComputersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deploymentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private GfiAppFramework.UI.ActionLinkLabel actionLinkSetLogonCredentials;
        private System.Windows.Forms.ToolStripMenuItem deployAgentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scheduleDeploymentForAgentsToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private CommonUtils.VirtualListView lvMessages;
        private System.Windows.Forms.ColumnHeader columnDateTime;
        private System.Windows.Forms.ColumnHeader columnMessages;
        private System.Windows.Forms.ContextMenuStrip computersMessagesMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem clearAllMessagesToolStripMenuItem;
        /// <summary>
        /// Runs backgroundWorkerComputerMessages_DoWork, started by the Load handler.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerComputerMessages;

        #endregion
    }
}
