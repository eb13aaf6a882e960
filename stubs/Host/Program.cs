// Stand-in for the management console: a window that holds the Computers page and a status bar.
// The console's other pages and the discovery and deployment services are not here: their
// requests are typed one a line on standard input, "Method arg arg", and handed to the page's
// OnRequest from a worker thread, as the console does; what OnRequest returns is printed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ESECCrmi;
using GfiAppFramework;
using GfiAppFramework.UI;
using OpCommon;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            PageControl page;
            Form window = Open(out page);
            window.Shown += delegate
            {
                Thread reader = new Thread(delegate() { ReadRequests(page); });
                reader.IsBackground = true;
                reader.Start();
            };
            Application.Run(window);
        }

        /// <summary>
        /// The console window holding the Computers page: the page is selected and activated when
        /// the window shows, and closed when it closes.
        /// </summary>
        public static Form Open(out PageControl page)
        {
            Form window = new Form();
            window.Text = "Management console";
            window.Size = new Size(1260, 860);
            StatusStrip statusBar = new StatusStrip();
            ToolStripStatusLabel status = new ToolStripStatusLabel();
            statusBar.Items.Add(status);
            AppFramework framework = new AppFramework(delegate(string text) { status.Text = text; });
            PageControl computers = new Computers.ComputersPlugIn();
            computers.Dock = DockStyle.Fill;
            framework.AddPage(computers, "idComputers");
            window.Controls.Add(computers);
            window.Controls.Add(statusBar);
            window.Shown += delegate
            {
                computers.OnSelect();
                computers.Select();
            };
            window.FormClosing += delegate { computers.OnClose(); };
            page = computers;
            return window;
        }

        private static void ReadRequests(PageControl page)
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                if (line.Trim() == "")
                    continue;
                try
                {
                    Console.WriteLine(Request(page, line));
                }
                catch (Exception e)
                {
                    Console.WriteLine("Request not understood: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Hands one request line to the page's OnRequest and returns "Method: result".
        /// </summary>
        public static string Request(PageControl page, string line)
        {
            string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            object result = page.OnRequest("idConsole", words[0], Arguments(words));
            return words[0] + ": " + (result ?? "null");
        }

        /// <summary>
        /// The request's arguments: a list is comma-separated, a computer is given by name, a
        /// settings argument is a new AutoProtectSettings.
        /// </summary>
        private static object[] Arguments(string[] words)
        {
            switch (words[0])
            {
                case "Deploy":
                    return new object[] { bool.Parse(words[1]) };
                case "AutoDiscovery":
                    return new object[] { new ESECCrmi.Settings.AutoProtectSettings() };
                case "NewComputerFromBeep":
                    return new object[] { FindComputer(words[1]) };
                case "addComputer":
                case "DeployNowComputers":
                case "ScheduleDeployForComputers":
                    return new object[] { List(words[1]) };
                case "DiscoveryStatusEvent":
                    DiscoveryEntry entry = new DiscoveryEntry();
                    entry.discoveryStatus = (DiscoveryStatus)Enum.Parse(typeof(DiscoveryStatus), words[1]);
                    entry.data = words.Length > 2 ? List(words[2]).ConvertAll(FindComputer) : new List<Computer>();
                    return new object[] { entry };
                case "DeploymentSuccessEvent":
                    DeploymentResult deployment = new DeploymentResult();
                    deployment.type = (DeploymentResultType)Enum.Parse(typeof(DeploymentResultType), words[1]);
                    deployment.data = FindComputer(words[2]);
                    return new object[] { deployment };
                default:
                    return words.Skip(1).ToArray<object>();
            }
        }

        private static List<string> List(string text)
        {
            return new List<string>(text.Split(','));
        }

        /// <summary>
        /// The stored computer with that name, else a computer that has only the name.
        /// </summary>
        private static Computer FindComputer(string name)
        {
            Computer computer = new ESECCrmi.Computers().GetComputerByName(name);
            if (computer == null)
            {
                computer = new Computer();
                computer.ComputerName = name;
            }
            return computer;
        }
    }
}
