using System;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// Defines TabStrip Item closing event
    /// </summary>
    public class TabStripItemClosingEventArgs : EventArgs
    {
        /// <summary>
        /// Private varibles
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// Settable, so a handler can replace the item the event refers to.
        /// </summary>
        private FATabStripItem _item;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item">TabStripItem</param>
        public TabStripItemClosingEventArgs(FATabStripItem item)
        {
            // Starts as approve. A handler sets Cancel to true to stop the close.
            _cancel = false;
            _item = item;
        }

        /// <summary>
        /// TabStrip Item
        /// </summary>
        public FATabStripItem Item
        {
            get { return _item; }
            set { _item = value; }
        }

        /// <summary>
        /// Cancel or approve
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }

    /// <summary>
    /// Defines collection changed event for TabStrip
    /// </summary>
    public class TabStripItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Private var
        /// </summary>
        private FATabStripItem itm;
        private FATabStripItemChangeTypes changeType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item">Tabstrip item</param>
        /// <param name="type">Collection change type</param>
        public TabStripItemChangedEventArgs(FATabStripItem item, FATabStripItemChangeTypes type)
        {
            // Both fields are set only here and are exposed read-only, so the arguments never
            // change after construction.
            changeType = type;
            itm = item;
        }

        /// <summary>
        /// Collection change type
        /// </summary>
        public FATabStripItemChangeTypes ChangeType
        {
            get { return changeType; }
        }

        /// <summary>
        /// TabStrip item
        /// </summary>
        public FATabStripItem Item
        {
            get { return itm; }
        }
    }
}
