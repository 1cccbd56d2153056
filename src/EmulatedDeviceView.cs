/*
 * Binds one emulated device model to several Windows Forms grids: a status grid of named device
 * states, a log of host and device messages, an info list and an actions list. setModel registers
 * the view with the model and builds one status row per State element in the model's states XML,
 * pairing each row with a fetcher chosen by the element's type attribute. Later calls to update
 * re-run every fetcher and rewrite only changed cells, marshalling to the UI thread when needed. A
 * changed row is flashed green until a timer resets it, and log rows arrive through the reflect
 * methods with a source label and timestamp.
 */
using System;
using System.IO;
using System.Xml;
using Norsafen.Utility;
using System.Timers;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Norsafen.DeviceEmulator
{
    class EmulatedDeviceView
    {
        IEmulatedDevice model;
        TabPage monitorTabPage;
        DataGridView logGridDataView;
        DataGridView statusGridDataView;
        DataGridView infoGridDataView;
        DataGridView actionsDataGridView;
        /// <summary>
        /// Each entry ties a fetcher to the status row index it fills; the index is taken right
        /// after the row is added, so it holds only until the status rows are cleared.
        /// </summary>
        List<FetcherLabelPair> fetcherLabelPairs = new List<FetcherLabelPair>();
        /// <summary>
        /// Indexes of rows currently highlighted and waiting for the timer to restore their
        /// colours; both SetTextOfLabel and the timer handler touch it under lock(this).
        /// </summary>
        Queue<int> currentRowQueue = new Queue<int>();

        private class FetcherLabelPair
        {
            internal IStateFetcher fetcher;
            internal int rowIndex;

            internal FetcherLabelPair(IStateFetcher fetcher, int rowIndex)
            {
                this.fetcher = fetcher;
                this.rowIndex = rowIndex;
            }
        }

        internal void setMonitorTabPage(TabPage tp)
        {
            monitorTabPage = tp;
        }

        /// <summary>
        /// Produces the current display text for one device state, read from the model on each
        /// call.
        /// </summary>
        interface IStateFetcher
        {
            string fetch();
        }

        /// <summary>
        /// Replacing a model first clears the old status rows; passing null leaves no model and an
        /// empty status grid, while a non-null model gets this view registered and its status rows
        /// rebuilt.
        /// </summary>
        internal void setModel(IEmulatedDevice dev)
        {
            if (model != null)
            {
                releaseModel();
            }
            model = dev;
            if (model != null)
            {
                model.addView(this);
                updateDeviceStateView();
            }
        }

        private void releaseModel()
        {
            clearStatusView();
        }

        /// <summary>
        /// Compares each fetcher's fresh text with the status cell and rewrites only differing
        /// cells. Off the UI thread the write goes through Invoke, which waits until the UI thread
        /// has applied it; on the UI thread SetTextOfLabel is called directly.
        /// </summary>
        internal void update()
        {
            foreach (FetcherLabelPair p in fetcherLabelPairs)
            {
                string value = p.fetcher.fetch();
                int rowIndex = p.rowIndex;

                if (statusGridDataView.InvokeRequired)
                {
                    if (!statusGridDataView.Rows[rowIndex].Cells[1].Value.Equals(value))
                    {
                        SetTextCallbackForLabel d = new SetTextCallbackForLabel(SetTextOfLabel);
                        statusGridDataView.Invoke(d, new object[] { rowIndex, value });
                    }
                }
                else
                {
                    if (!statusGridDataView.Rows[rowIndex].Cells[1].Value.Equals(value))
                        SetTextOfLabel(rowIndex, value);
                }
            }
        }

        /// <summary>
        /// Highlights the row green, queues its index, starts a one-shot timer with an interval of
        /// 2000.0 that runs OnTimedColorChangeEvent, then writes the text. It re-checks the cell,
        /// because the value may have changed between update's check and the marshalled call, so
        /// identical text starts no timer.
        /// </summary>
        private void SetTextOfLabel(int rowIndex, string text)
        {
            if (!statusGridDataView.Rows[rowIndex].Cells[1].Value.Equals(text))
            {

                statusGridDataView.Rows[rowIndex].Cells[0].Style.ForeColor = Color.Black;
                statusGridDataView.Rows[rowIndex].Cells[1].Style.ForeColor = Color.Black;

                statusGridDataView.Rows[rowIndex].Cells[0].Style.BackColor = Color.SpringGreen;
                statusGridDataView.Rows[rowIndex].Cells[1].Style.BackColor = Color.SpringGreen;

                // The timer handler drains this queue under the same lock, so an enqueue cannot
                // interleave with a dequeue.
                lock (this)
                {
                    currentRowQueue.Enqueue(rowIndex);
                }
                new OneShotTimer(2000.0, new ElapsedEventHandler(OnTimedColorChangeEvent), true);
                statusGridDataView.Rows[rowIndex].Cells[1].Value = text;
            }
        }


        /// <summary>
        /// Fires on a timer thread and hands itself to the UI thread, where the cell styles are
        /// set and where clearStatusView empties the queue together with the rows.
        /// </summary>
        private void OnTimedColorChangeEvent(object source, ElapsedEventArgs e)
        {
            if (statusGridDataView.InvokeRequired)
            {
                statusGridDataView.BeginInvoke(new ElapsedEventHandler(OnTimedColorChangeEvent), new object[] { source, e });
                return;
            }
            lock (this)
            {
                // Drains the whole queue, so one firing resets every row highlighted so far,
                // including rows whose own timers have not yet elapsed; those later firings then
                // find the queue empty and change nothing.
                while (currentRowQueue.Count != 0)
                {
                    int currentRowIndex = currentRowQueue.Dequeue(); 
                    statusGridDataView.Rows[currentRowIndex].Cells[0].Style.ForeColor = Color.Black;
                    statusGridDataView.Rows[currentRowIndex].Cells[1].Style.ForeColor = Color.Black;

                    statusGridDataView.Rows[currentRowIndex].Cells[0].Style.BackColor = Color.White;
                    statusGridDataView.Rows[currentRowIndex].Cells[1].Style.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Logs a message the device produced. Serial numbers from either the headset or the base
        /// are logged under the one name SerialNumber, the value parsed as a Guid and re-emitted in
        /// its default hyphenated form; a value Guid cannot parse throws FormatException. The
        /// source reads Device only for Indirect messages and is empty otherwise.
        /// </summary>
        internal void reflectDeviceGeneratedEvent(DevicePipeMessage cmdMessage)
        {
            string selector = cmdMessage.selector;
            string value = cmdMessage.value;

            if (cmdMessage.selector.Equals("SerialNumberHeadset") || cmdMessage.selector.Equals("SerialNumberBase"))
            {
                Guid SN = new Guid(cmdMessage.value);
                value = SN.ToString();
                selector = "SerialNumber";
            }

            string source = "";

            if (cmdMessage.messageType.Equals(DevicePipeMessage.PipeMessageType.Indirect))
                source = "Device";

            appendToLog(selector, value, source);
        }

        /// <summary>
        /// Notify, Query and Command all give the source Host; any other message type leaves it
        /// empty.
        /// </summary>
        internal void reflectReceivedHostCommand(DevicePipeMessage cmdMessage)
        {
            string eventName = cmdMessage.selector;
            string source = "";

            if (cmdMessage.messageType.Equals(DevicePipeMessage.PipeMessageType.Notify))
            {
                source = "Host";
            }
            else if (cmdMessage.messageType.Equals(DevicePipeMessage.PipeMessageType.Query))
            {
                source = "Host";
            }
            else if (cmdMessage.messageType.Equals(DevicePipeMessage.PipeMessageType.Command))
            {
                source = "Host";
            }
            appendToLog(cmdMessage.selector, cmdMessage.value, source);
        }

        /// <summary>
        /// Local time on a 24-hour clock with seconds, e.g. 14:05:09, with no date.
        /// </summary>
        private string createLogTimeString()
        {
            return DateTime.Now.ToString("HH:mm:ss");
        }

        public delegate void AppendToLogDelegate(string a, string b, string c);

        /// <summary>
        /// Callable from any thread: off the UI thread the row is queued with BeginInvoke and this
        /// returns without waiting, unlike update, which waits through Invoke.
        /// </summary>
        private void appendToLog(string eventName, string value, string source)
        {
            if (logGridDataView.InvokeRequired)
            {
                AppendToLogDelegate doit = new AppendToLogDelegate(appendToLogInternal);
                logGridDataView.BeginInvoke(doit, new object[] { eventName, value, source });
            }
            else
            {
                appendToLogInternal(eventName, value, source);
            }

        }

        /// <summary>
        /// After adding the row it scrolls to and selects the newest row, so the log view follows
        /// the latest message.
        /// </summary>
        private void appendToLogInternal(string eventName, string value, string source)
        {
            logGridDataView.ClearSelection();
            logGridDataView.Rows.Add(eventName, value, source, createLogTimeString());
            logGridDataView.FirstDisplayedScrollingRowIndex = logGridDataView.Rows.Count - 1;
            logGridDataView.Rows[logGridDataView.Rows.Count - 1].Selected = true;
        }

        /// <summary>
        /// Rows are appended at the end, which is why updateDeviceStateView can take Rows.Count - 1
        /// as the new row's index.
        /// </summary>
        private void appendToStatusInternal(string stateName, string value)
        {
            statusGridDataView.ClearSelection();
            statusGridDataView.Rows.Add(stateName, value);
        }

        internal void setLogGridDataView(DataGridView logGridDataView)
        {
            this.logGridDataView = logGridDataView;
        }

        internal void setStatusGridDataView(DataGridView statusGridDataView)
        {
            this.statusGridDataView = statusGridDataView;
        }

        /// <summary>
        /// Picks a fetcher from the State element's type attribute: boolean, integer, percent and
        /// device map to their own classes, and any other value falls back to the generic one.
        /// GetNamedItem returns null for a missing attribute, so a State without type throws
        /// NullReferenceException when Value is read.
        /// </summary>
        class StateFetcherFactory
        {
            internal static IStateFetcher ForStateNodeAndModel(XmlNode stateNode, IEmulatedDevice model)
            {
                XmlAttributeCollection attributes = stateNode.Attributes;
                string type = attributes.GetNamedItem("type").Value;

                if (type.Equals("boolean"))
                    return BooleanStateFetcher.ForStateNodeAndModel(stateNode, model);
                else if (type.Equals("integer"))
                    return IntegerStateFetcher.ForStateNodeAndModel(stateNode, model);
                else if (type.Equals("percent"))
                    return PercentStateFetcher.ForStateNodeAndModel(stateNode, model);
                else if (type.Equals("device"))
                    return DeviceStateFetcher.ForStateNodeAndModel(stateNode, model);
                else
                    return GenericStateFetcher.ForStateNodeAndModel(stateNode, model);
            }

            /// <summary>
            /// The model to query and the key, taken from the State element's query attribute, that
            /// each fetch passes to it.
            /// </summary>
            class StateFetcher
            {
                protected IEmulatedDevice model;
                protected string queryStr;
            }

            /// <summary>
            /// Reads the query attribute like the others, but fetch returns UNK whatever the model
            /// holds.
            /// </summary>
            class GenericStateFetcher : StateFetcher, IStateFetcher
            {
                internal static IStateFetcher ForStateNodeAndModel(XmlNode stateNode, IEmulatedDevice model)
                {
                    GenericStateFetcher b = new GenericStateFetcher();
                    b.model = model;

                    XmlAttributeCollection attributes = stateNode.Attributes;
                    b.queryStr = attributes.GetNamedItem("query").Value;
                    return b;
                }

                public string fetch()
                {
                    return "UNK";
                }
            }



            class IntegerStateFetcher : StateFetcher, IStateFetcher
            {
                internal static IStateFetcher ForStateNodeAndModel(XmlNode stateNode, IEmulatedDevice model)
                {
                    IntegerStateFetcher b = new IntegerStateFetcher();
                    b.model = model;

                    XmlAttributeCollection attributes = stateNode.Attributes;
                    b.queryStr = attributes.GetNamedItem("query").Value;
                    return b;
                }

                /// <summary>
                /// Renders the integer state in decimal, e.g. 7 becomes 7.
                /// </summary>
                public string fetch()
                {
                    int value = model.getIntegerState(queryStr);
                    return string.Format("{0}", value);
                }
            }
            class PercentStateFetcher : StateFetcher, IStateFetcher
            {
                internal static IStateFetcher ForStateNodeAndModel(XmlNode stateNode, IEmulatedDevice model)
                {
                    PercentStateFetcher b = new PercentStateFetcher();
                    b.model = model;

                    XmlAttributeCollection attributes = stateNode.Attributes;
                    b.queryStr = attributes.GetNamedItem("query").Value;
                    return b;
                }

                /// <summary>
                /// Same integer lookup with a percent sign appended, e.g. 42 becomes 42%.
                /// </summary>
                public string fetch()
                {
                    int value = model.getIntegerState(queryStr);
                    return string.Format("{0}%", value);
                }
            }

            class DeviceStateFetcher : StateFetcher, IStateFetcher
            {
                internal static IStateFetcher ForStateNodeAndModel(XmlNode stateNode, IEmulatedDevice model)
                {
                    DeviceStateFetcher b = new DeviceStateFetcher();
                    b.model = model;

                    XmlAttributeCollection attributes = stateNode.Attributes;
                    b.queryStr = attributes.GetNamedItem("query").Value;
                    return b;
                }

                /// <summary>
                /// Shows the model's string state with no formatting.
                /// </summary>
                public string fetch()
                {
                    return model.getStringState(queryStr);
                }
            }
            /// <summary>
            /// Maps a boolean state to the text attribute of one of the State element's first two
            /// child nodes.
            /// </summary>
            class BooleanStateFetcher : StateFetcher, IStateFetcher
            {
                string trueText;
                string falseText;

                internal static IStateFetcher ForStateNodeAndModel(XmlNode stateNode, IEmulatedDevice model)
                {
                    BooleanStateFetcher b = new BooleanStateFetcher();
                    b.model = model;

                    XmlAttributeCollection attributes = stateNode.Attributes;
                    b.queryStr = attributes.GetNamedItem("query").Value;

                    // The first child's val attribute decides the mapping: if it equals true, the
                    // first child gives the true text and the second the false text; any other
                    // value, including True with a capital, swaps them. Both children need a text
                    // attribute.
                    XmlNodeList textNodes = stateNode.ChildNodes;
                    XmlNode node = textNodes.Item(0);
                    XmlNode other = textNodes.Item(1);

                    XmlAttributeCollection nodeAttributes = node.Attributes;
                    string val = nodeAttributes.GetNamedItem("val").Value;

                    XmlNode textForTRUE;
                    XmlNode textForFALSE;
                    if (val.Equals("true"))
                    {
                        textForTRUE = node;
                        textForFALSE = other;
                    }
                    else
                    {
                        textForTRUE = other;
                        textForFALSE = node;
                    }


                    XmlAttributeCollection tfAttributes = textForTRUE.Attributes;
                    b.trueText = tfAttributes.GetNamedItem("text").Value;

                    XmlAttributeCollection ffAttributes = textForFALSE.Attributes;
                    b.falseText = ffAttributes.GetNamedItem("text").Value;

                    return b;
                }

                public string fetch()
                {
                    bool value = model.getBooleanState(queryStr);
                    if (!value)
                        return falseText;
                    return trueText;
                }
            }
        }

        private delegate void SetTextCallbackForTextBox(TextBox tb, string str);

        private delegate void SetTextCallbackForLabel(int l, string str);

        private void SetTextOfTextBox(TextBox tb, String text)
        {
            tb.Text = text;
        }

        /// <summary>
        /// Parses the model's states XML and, for every State element at any depth, adds a row of
        /// its name attribute and initially fetched text, then records that row index with the
        /// fetcher. The fetcher list is emptied first, but existing grid rows are only removed when
        /// setModel replaces a previous model.
        /// </summary>
        private void updateDeviceStateView()
        {
            fetcherLabelPairs.Clear();
            String states = model.getStatesXml();
            XmlDocument sXML = new XmlDocument();
            sXML.Load(XmlReader.Create(new StringReader(states)));

            XmlNodeList stateNodeList = sXML.GetElementsByTagName("State");

            IEnumerator e = stateNodeList.GetEnumerator();

            while (e.MoveNext())
            {
                XmlNode stateNode = (XmlNode)e.Current;

                XmlAttributeCollection attributes = stateNode.Attributes;

                string key = attributes.GetNamedItem("name").Value;


                IStateFetcher sf = StateFetcherFactory.ForStateNodeAndModel(stateNode, model);
                String valAsStr = sf.fetch();

                appendToStatusInternal(key, valAsStr);
                fetcherLabelPairs.Add(new FetcherLabelPair(sf, statusGridDataView.Rows.Count - 1));
            }
        }


        /// <summary>
        /// Emptying the queue with the rows leaves a pending timer nothing to restyle, rather than
        /// row indexes that no longer exist.
        /// </summary>
        private void clearStatusView()
        {
            currentRowQueue.Clear();
            statusGridDataView.Rows.Clear();
        }

        internal void configureForDisconnectedDevice()
        {
            clearStatusView();
        }

        /// <summary>
        /// Counterpart of populateInfoListForConnectedDevice: empties the info grid and turns its
        /// text gray, which the populate method sets back to black.
        /// </summary>
        internal void clearInfoList(string noticeStr)
        {
            infoGridDataView.Rows.Clear();
            infoGridDataView.ForeColor = Color.Gray;
        }

        /// <summary>
        /// Adds one row per key and value of the model's info dictionary, in its enumeration order;
        /// needs a model to be set.
        /// </summary>
        internal void populateInfoListForConnectedDevice()
        {
            infoGridDataView.Rows.Clear();
            Dictionary<string, string> info = model.getInfoString();
            infoGridDataView.ClearSelection();
            foreach (KeyValuePair<string, string> pair in info)
            {
                infoGridDataView.Rows.Add(pair.Key, pair.Value);
            }
            infoGridDataView.ForeColor = Color.Black;
        }

        internal void setInfoGridDataView(DataGridView dataGridView)
        {
            infoGridDataView = dataGridView;
        }

        internal void setActionsGridDataView(DataGridView dataGridView)
        {
            actionsDataGridView = dataGridView;
        }

        /// <summary>
        /// Enables only rows whose first cell text equals one of the given action names, restoring
        /// both cells to their column default colour and clearing Tag. Rows matching nothing keep
        /// their current state, so this never disables a row; each first cell needs a value, since
        /// ToString is called on it.
        /// </summary>
        public void enableActionsGridDataView(List<string> enabledActions)
        {
            foreach (DataGridViewRow row in actionsDataGridView.Rows)
            {
                foreach (var action in enabledActions)
                {
                    if (row.Cells[0].Value.ToString().Equals(action))
                    {
                        row.Cells[0].Style.ForeColor = row.Cells[0].OwningColumn.DefaultCellStyle.ForeColor;
                        row.Cells[1].Style.ForeColor = row.Cells[1].OwningColumn.DefaultCellStyle.ForeColor;
                        row.Tag = null;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every action row at once: enabled rows get column default colours and a null Tag,
        /// disabled rows are drawn dark gray and get a fresh non-null Tag, so a non-null Tag goes
        /// with the greyed state.
        /// </summary>
        public void enableActionsGridDataView(bool enable)
        {
            foreach (DataGridViewRow row in actionsDataGridView.Rows)
            {
                if (enable)
                {
                    row.Cells[0].Style.ForeColor = row.Cells[0].OwningColumn.DefaultCellStyle.ForeColor;
                    row.Cells[1].Style.ForeColor = row.Cells[1].OwningColumn.DefaultCellStyle.ForeColor;
                    row.Tag = null;
                }
                else
                {
                    row.Cells[0].Style.ForeColor = Color.DarkGray;
                    row.Cells[1].Style.ForeColor = Color.DarkGray;
                    row.Tag = new object();
                }
            }
        }
    }
}
