/*
 * Writes a sample store to a fresh temporary folder, points COMPUTERS_DATA_DIR at it, and opens
 * the host's window on the Computers page so that tests can drive the page the way the program
 * does. A test creates a TestConsole, which writes the files and sets the variable, then calls
 * Open, uses the helpers, and ends with Dispose. Ui supplies the pieces underneath: message
 * pumping, polling with a timeout, reflection into private fields and methods, and timers that
 * handle dialogs opened later. The environment variable, the cross-thread check flag and the timer
 * list are process-wide, which is why the assembly runs tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A data folder with the sample store, and the console stand-in's window opened on it with
    /// the Computers page, as the program starts it.
    /// </summary>
    public sealed class TestConsole : IDisposable
    {
        /// <summary>
        /// The computers below refer to these group and policy GUIDs.
        /// </summary>
        public const string Groups = "<Groups><Group groupName='Office' groupGUID='{G1}'/><Group groupName='Lab' groupGUID='{G2}'/></Groups>";
        public const string Policies = "<Policies><Policy policyName='Default protection' policyGUID='{P1}'/><Policy policyName='Strict' policyGUID='{P2}'/></Policies>";
        /// <summary>
        /// The five computers cover different states: nothing pending, pending with DeploymentType
        /// 0 and 2, one with ScheduleDeployment set, and one with empty group and policy GUIDs.
        /// </summary>
        public const string Computers = "<Computers>" +
            "<Computer ComputerName='PC-UPTODATE' ComputerGuid='{C1}' GroupGuid='{G1}' PolicyGuid='{P1}' Alias='Reception' InheritLogonCredentials='0' LoginUserName='corp\\admin' PendingDeployment='0' DeploymentType='0' LastDeployment='46000.5'/>" +
            "<Computer ComputerName='PC-INSTALL' ComputerGuid='{C2}' GroupGuid='{G1}' PolicyGuid='{P1}' InheritLogonCredentials='1' PendingDeployment='1' DeploymentType='0'/>" +
            "<Computer ComputerName='PC-UPDATE' ComputerGuid='{C3}' GroupGuid='{G2}' PolicyGuid='{P2}' InheritLogonCredentials='0' LoginUserName='lab\\tech' PendingDeployment='1' DeploymentType='2' LastDeployment='45900.25'/>" +
            "<Computer ComputerName='PC-SCHEDULED' ComputerGuid='{C4}' GroupGuid='{G2}' PolicyGuid='{P2}' InheritLogonCredentials='0' LoginUserName='lab\\tech' PendingDeployment='1' DeploymentType='0' ScheduleDeployment='46400.75'/>" +
            "<Computer ComputerName='PC-NOPOLICY' ComputerGuid='{C5}' GroupGuid='' PolicyGuid='' InheritLogonCredentials='0' PendingDeployment='0' DeploymentType='0'/>" +
            "</Computers>";
        public const string Activities = "<Activities><Activity date='46000.1' message='First'/><Activity date='46000.2' message='Second'/></Activities>";

        public readonly string DataDir;
        public Form Window;
        public Computers.ComputersPlugIn Page;

        /// <param name="files">File name and XML, each replacing the sample file of that name.</param>
        public TestConsole(params string[] files)
        {
            // Disposes timers left over from an earlier test, so that their dialog handlers cannot
            // act on this test's windows.
            Ui.StopTimers();
            DataDir = Path.Combine(Path.GetTempPath(), "computers-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Dictionary<string, string> data = new Dictionary<string, string>
            {
                { "Groups.xml", Groups }, { "Policies.xml", Policies }, { "Computers.xml", Computers }, { "Activity.xml", Activities }
            };
            // Arguments come in pairs of name and XML. For example, ("Groups.xml", "<Groups/>")
            // replaces the sample groups, and an unknown name adds a file; an odd count throws on
            // the last name.
            for (int i = 0; i < files.Length; i += 2)
                data[files[i]] = files[i + 1];
            foreach (KeyValuePair<string, string> file in data)
                File.WriteAllText(Path.Combine(DataDir, file.Key), file.Value);
            // The variable is set only after every file exists; it is process-wide, so each new
            // TestConsole redirects the whole process.
            Environment.SetEnvironmentVariable("COMPUTERS_DATA_DIR", DataDir);
        }

        /// <summary>
        /// Opens the console window and waits until the page has listed its computers.
        /// </summary>
        public TestConsole Open()
        {
            GfiAppFramework.UI.PageControl page;
            // This is the same Open the program uses, so showing the window raises Shown, which
            // calls the page's OnSelect.
            Window = Host.Program.Open(out page);
            Page = (Computers.ComputersPlugIn)page;
            Window.Show();
            // The status text stays empty until the page first writes to the status bar; WaitIdle
            // then waits out the reload that follows.
            Ui.WaitFor(() => Status != "");
            WaitIdle();
            return this;
        }

        public string Status
        {
            // Relies on the order of Open: the page is the first control, the status strip the
            // second, and the strip's label its only item.
            get { return ((StatusStrip)Window.Controls[1]).Items[0].Text; }
        }

        public T Field<T>(string name)
        {
            return Ui.Field<T>(Page, name);
        }

        public CommonUtils.VirtualListView List
        {
            get { return Field<CommonUtils.VirtualListView>("lvComputers"); }
        }

        public GfiAppFramework.UI.TreeNavigationPanel Tree
        {
            get { return Field<GfiAppFramework.UI.TreeNavigationPanel>("navPnComputers"); }
        }

        /// <summary>
        /// Waits until no reload or removal runs.
        /// </summary>
        public void WaitIdle()
        {
            // The page counts as busy while the list shows the wait cursor or computersAreDeleted
            // is set; the Pump afterwards runs messages queued at the finish.
            Ui.WaitFor(() => List.Cursor != Cursors.WaitCursor && !Field<bool>("computersAreDeleted"));
            Ui.Pump();
        }

        public object Call(string method, params object[] args)
        {
            return Ui.Call(Page, method, args);
        }

        /// <summary>
        /// The texts of the list's rows as shown, each row its cells joined by "|".
        /// </summary>
        public List<string> Rows()
        {
            // Each Items access asks the virtual list for that row, so the texts reflect the
            // page's current data.
            return Enumerable.Range(0, List.VirtualListSize)
                .Select(i => string.Join("|", List.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)))
                .ToList();
        }

        public string Row(string computer)
        {
            // Single throws unless exactly one row matches. The "|" stops "PC-UPDATE" from also
            // matching a row such as "PC-UPDATED".
            return Rows().Single(r => r.StartsWith(computer + "|"));
        }

        public void SelectGroup(string name)
        {
            // Searches the root's children first, then the root itself; the first node whose text
            // matches wins.
            Tree.SelectedNode = Tree.Nodes[0].Nodes.Cast<TreeNode>().Concat(new[] { Tree.Nodes[0] }).First(n => n.Text == name);
            WaitIdle();
        }

        /// <summary>
        /// Selects the rows of these computers, as a click in the list does.
        /// </summary>
        public void Select(params string[] computers)
        {
            List<string> rows = Rows();
            List.SelectedIndices.Clear();
            foreach (string computer in computers)
                List.SelectedIndices.Add(rows.FindIndex(r => r.StartsWith(computer + "|")));
            // Setting indices in code raises no mouse event, so the page's mouse-up handler is
            // invoked directly, with null sender and arguments.
            Call("lvComputers_MouseUp", null, null);
        }

        /// <summary>
        /// Hands a request line to the page from a worker thread, as the console stand-in does,
        /// and returns what it printed. Meanwhile a control touched from another thread throws,
        /// as when debugging on Windows.
        /// </summary>
        public string Request(string line)
        {
            string result = null;
            // Runs on its own thread, like the host's reader; result is read only after that
            // thread has ended.
            Thread console = new Thread(() => result = Host.Program.Request(Page, line));
            // The flag is static, so it is switched back off in finally, even when the wait times
            // out.
            Control.CheckForIllegalCrossThreadCalls = true;
            console.Start();
            try
            {
                // WaitFor keeps pumping the UI thread while it waits, so Invoke calls from the
                // worker can complete; a blocking Join would leave them waiting.
                Ui.WaitFor(() => !console.IsAlive);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            WaitIdle();
            return result;
        }

        public string[] Messages()
        {
            ListView messages = Field<ListView>("lvMessages");
            // Column 1 of each message row holds the text being compared.
            return Enumerable.Range(0, messages.VirtualListSize).Select(i => messages.Items[i].SubItems[1].Text).ToArray();
        }

        public ESECCrmi.Computer Stored(string name)
        {
            // Reads from the store rather than from the page, to check what the page saved.
            return new ESECCrmi.Computers().GetComputerByName(name);
        }

        public void Dispose()
        {
            // Stopped first, so that no dialog handler fires while the window is closing.
            Ui.StopTimers();
            if (Window != null)
            {
                // Lets the page's last reload and banner check hand back before the window goes.
                WaitIdle();
                Ui.Pump();
                // Close raises FormClosing, whose handler from Open calls the page's OnClose.
                Window.Close();
                Window.Dispose();
            }
            Ui.Pump();
        }
    }

    public static class Ui
    {
        /// <summary>
        /// Every timer made by Every50ms goes here until StopTimers disposes it.
        /// </summary>
        private static readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();

        static Ui()
        {
            // A fault in an event handler fails the test instead of opening an error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        private static System.Windows.Forms.Timer Every50ms(EventHandler tick)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += tick;
            timer.Start();
            timers.Add(timer);
            return timer;
        }

        public static void StopTimers()
        {
            foreach (System.Windows.Forms.Timer timer in timers)
                timer.Dispose();
            timers.Clear();
        }

        public static void Pump()
        {
            // Several rounds with short sleeps let messages posted during an earlier round, or by
            // other threads, be handled too.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Call this on the UI thread: it pumps messages between checks so that the page's events
        /// run, and throws TimeoutException after 15 seconds by default.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    throw new TimeoutException("the page did not get there in time");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object target, string name)
        {
            // GetField with Instance does not return private fields declared in base classes,
            // hence the walk upward; the loop has no other exit, so the name must exist somewhere
            // in the hierarchy.
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(target);
            }
        }

        /// <summary>
        /// The first control of type T in the control's tree that matches.
        /// </summary>
        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                // The search is depth-first: a child of type T that does not match still has its
                // own children searched.
                T found = child as T;
                if (found == null || !match(found))
                    found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                // The method is looked up by name alone, so it must not be overloaded; unwrapping
                // the exception lets tests see the page's own exception type.
                return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs the action on the next form of type T that opens, from the UI thread's message loop,
        /// so also inside a modal dialog's loop.
        /// </summary>
        public static void OnForm<T>(Action<T> action, Func<T, bool> match = null) where T : Form
        {
            System.Windows.Forms.Timer timer = null;
            timer = Every50ms(delegate
            {
                // WinForms timers tick through the thread's message loop, so this also runs inside
                // a modal dialog's loop; it takes the last visible match.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null)
                    return;
                // Stopped at once, so the action runs on one form only; the timer stays in the
                // list until StopTimers.
                timer.Stop();
                if (form.InvokeRequired)
                    form.Invoke(action, form);
                else
                    action(form);
            });
        }

        /// <summary>
        /// Answers the message boxes that open from now on, in turn, and collects their texts.
        /// </summary>
        public static List<string> AnswerMessages(params DialogResult[] answers)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            Every50ms(delegate
            {
                // Finds the box by the WinForms implementation's internal form type name and reads
                // its msgbox_text field.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                // The set keeps a box that is still visible after being answered from being
                // counted twice.
                if (box == null || !answered.Add(box))
                    return;
                texts.Add(Field<string>(box, "msgbox_text"));
                // For example, with answers (Yes, No) the first box gets Yes, the second No, and
                // the third and any later box OK.
                DialogResult answer = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                if (box.InvokeRequired)
                    box.Invoke(new Action(() => box.DialogResult = answer));
                else
                    box.DialogResult = answer;
            });
            // The list is returned at once and fills as boxes open, so read it after the action
            // that shows them.
            return texts;
        }
    }
}
