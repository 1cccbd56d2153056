/*
 * Links an emulated device, a WinForms grid of actions and a named-pipe endpoint to the SDK.
 * Setting the device sends a connect or disconnect XML message over the pipe, but only if a pipe
 * has been attached and is connected. Configuring for a connected device parses the device's
 * actions XML into grid rows and a dictionary keyed by message text. Emulating takes the selected
 * row, looks up its action and passes that message to the device. The grid, pipe and device each
 * come from a setter and must be set before the methods that use them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator
{
    internal class EmulatedDeviceController : IDisposable
    {
        // The internal hardware interface is called "model",
        private IEmulatedDevice model = null;

        /// <summary>
        /// Stays null until configureForConnectedDevice runs, so calling emulate before that
        /// throws.
        /// </summary>
        private Dictionary<string, ActionItem> actionDict = null;

        private NamedPipeStreamEndPoint mainPipeEndPoint;

        private DataGridView actionsDataGridView;

        internal void setModel(IEmulatedDevice dev)
        {
            model = dev;

            // A null device produces a disconnect message and a non-null one produces a connect
            // message; both are dropped when no connected pipe has been set yet.
            if (model == null)
            {
                sendDisconnectMsgToSdk();
            }
            else
            {
                sendConnectMsgToSdk();
            }
        }

        internal void setActionsGridDataView(DataGridView actionsDataGridView)
        {
            this.actionsDataGridView = actionsDataGridView;
        }

        internal void emulate()
        {
            // At least one row must be selected, or indexing c[0] throws.
            DataGridViewSelectedRowCollection c = this.actionsDataGridView.SelectedRows;
            DataGridViewRow r = c[0];
            // The first cell holds the action's message text, which is also the dictionary key set
            // in addActionItem.
            string label = (string)r.Cells[0].Value;
            
            ActionItem item = actionDict[label];
            string str = item.message;

            sendMessageToModel(str);
        }

        private void sendMessageToModel(string msg)
        {
            model.handleDeviceAction(msg);
        }


        public void sendConnectMsgToSdk()
        {
            if (model != null)
            {
                DeviceConnectionPipeMessage.BasicDeviceDescriptionForConnection info = new DeviceConnectionPipeMessage.BasicDeviceDescriptionForConnection(
                    this.model.getVendorId(),
                    this.model.getProductId(),
                    this.model.getManufacturerName(),
                    this.model.getProductName(),
                    this.model.getProductVersion(),
                    this.model.getSerialNumber(),
                    this.model.getInternalName(),
                    this.model.getDevicePath()
                );

                string hci = this.model.getHostCommandInterfaceName();
                string dei = this.model.getDeviceEventInterfaceName();

                DeviceConnectionPipeMessage msg = new DeviceConnectionPipeMessage(true, info, hci, dei);

                string xmlMsg = DeviceConnectionPipeMessage.toXml(msg, typeof(DeviceConnectionPipeMessage));

                // If the pipe is missing or not connected, the built message is discarded
                // silently; this method is public, so it can be called again once the pipe
                // connects.
                if (mainPipeEndPoint != null && mainPipeEndPoint.IsConnected())
                {
                    mainPipeEndPoint.SendMessage(xmlMsg);
                }
            }
        }

        public void sendDisconnectMsgToSdk()
        {
            DeviceConnectionPipeMessage msg = new DeviceConnectionPipeMessage(false);

            string xmlMsg = DeviceConnectionPipeMessage.toXml(msg, typeof(DeviceConnectionPipeMessage));

            if (mainPipeEndPoint != null && mainPipeEndPoint.IsConnected())
            {
                mainPipeEndPoint.SendMessage(xmlMsg);
            }
        }

        internal void setEmptyActionList(string noticeStr)
        {
            actionsDataGridView.Rows.Clear();
        }

        internal void configureForConnectedDevice()
        {
            // Clearing the rows first and then creating a fresh dictionary keeps the grid and the
            // lookup in step.
            actionsDataGridView.Rows.Clear();
            setActionListForConnectedDevice();
        }

        private void setActionListForConnectedDevice()
        {
            actionDict = new Dictionary<string, ActionItem>();

            string actionXml = model.getActionsXml();

            XmlReader reader = XmlReader.Create(new StringReader(actionXml));
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);

            // loop for action groups in each page
            XmlNodeList groups = doc.GetElementsByTagName("ActionGroup");
            foreach (XmlNode groupNode in groups)
            {
                XmlAttributeCollection groupAttrs = groupNode.Attributes;
                XmlAttribute labelAttr = (XmlAttribute)groupAttrs.GetNamedItem("label");

                string groupLabel = labelAttr.Value;

                // loop thru actions in each group
                XmlNodeList actions = groupNode.ChildNodes;
                foreach (XmlNode actionNode in actions)
                {
                    XmlAttributeCollection actionAttrs = actionNode.Attributes;

                    // Every child node needs both label and msg attributes; if either is missing,
                    // GetNamedItem returns null and reading Value throws.
                    string label = ((XmlAttribute)actionAttrs.GetNamedItem("label")).Value;
                    string message = ((XmlAttribute)actionAttrs.GetNamedItem("msg")).Value;

                    ActionItem item = new ActionItem(label, message, groupLabel);
                    addActionItem(item);
                }
            }
        }

        private class ActionItem
        {
            internal string label;
            internal string message;
            internal string group;

            internal ActionItem(string l, string m, string g)
            {
                label = l;
                message = m;
                group = g;
            }

            internal string asLabel()
            {
                return "    " + label;
            }
        }


        private void addActionItem(ActionItem item)
        {
            actionsDataGridView.ClearSelection();
            int rowNdx = actionsDataGridView.Rows.Add(new object[] { item.message, item.group });
            actionsDataGridView.Rows[rowNdx].Tag = null;
            // Dictionary.Add throws on a second action with the same message text, even when the
            // two actions are in different groups.
            actionDict.Add(item.message, item);
        }



        public void Dispose()
        {
        }

        /// <summary>
        /// Storing the pipe does not send anything; it only enables later connect and disconnect
        /// messages.
        /// </summary>
        internal void setConnectionPipe(NamedPipeStreamEndPoint mainPipeEndPoint)
        {
            this.mainPipeEndPoint = mainPipeEndPoint;
        }
    }
}
