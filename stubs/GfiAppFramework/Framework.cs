// Stand-in for the management console's framework (GfiAppFramework): the object that hosts the
// pages, shares objects between them, routes their requests and owns the status bar.
using System;
using System.Collections.Generic;

namespace GfiAppFramework
{
    /// <summary>
    /// Marks a class as a page of the console.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PageAttribute : Attribute
    {
    }

    public class AppFramework
    {
        private readonly Dictionary<string, object> sharedObjects = new Dictionary<string, object>();
        private readonly List<UI.PageControl> pages = new List<UI.PageControl>();
        private readonly Action<string> showStatus;

        /// <param name="showStatus">Shows a text in the console's status bar.</param>
        public AppFramework(Action<string> showStatus)
        {
            this.showStatus = showStatus;
        }

        public void AddPage(UI.PageControl page, string id)
        {
            page.Framework = this;
            page.ID = id;
            pages.Add(page);
        }

        public object GetSharedObject(string name)
        {
            lock (sharedObjects)
            {
                object value;
                sharedObjects.TryGetValue(name, out value);
                return value;
            }
        }

        public void SetSharedObject(string name, object value)
        {
            lock (sharedObjects)
                sharedObjects[name] = value;
        }

        public void SetStatusBar(string text, int imageIndex, bool busy)
        {
            showStatus(text);
        }

        /// <summary>
        /// Hands the request to the page with that ID; a missing page is ignored.
        /// </summary>
        public object SendRequest(string senderId, string targetId, string method, params object[] args)
        {
            foreach (UI.PageControl page in pages)
                if (page.ID == targetId)
                    return page.OnRequest(senderId, method, args);
            return null;
        }

        /// <summary>
        /// Hands the request to every other page.
        /// </summary>
        public void BroadcastRequest(string senderId, string method, params object[] args)
        {
            foreach (UI.PageControl page in pages)
                if (page.ID != senderId)
                    page.OnRequest(senderId, method, args);
        }
    }
}
