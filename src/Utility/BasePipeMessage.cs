/*
 * Defines the messages sent over the named pipes and turns them into and out of XML with
 * XmlSerializer. A base message carries only a type and an id. DevicePipeMessage adds a selector
 * and a value, and DeviceConnectionPipeMessage announces a connect or disconnect with a device
 * description and two interface names. The reader must name the class the writer used, because the
 * root element is the class name. XML written from a subclass then fails to read as the base
 * class.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Norsafen.Utility
{
    /// <summary>
    /// A message on a pipe, sent as the XML of its class.
    /// </summary>
    public class BasePipeMessage
    {
        /// <summary>
        /// XmlSerializer writes and reads these values by member name, so renaming a member breaks
        /// messages exchanged with the other end.
        /// </summary>
        public enum PipeMessageType
        {
            MSG_NOTIFICATION,
            MSG_QUERY,
            MSG_RESPONSE,
            CMD_CHANGE_DEVICE,
            MSG_RESTART,
            MSG_CLOSED,
            LAST_USER_MESSAGE,
            REINITIALIZE_EMULATOR,
            Notify,
            // Names the views use for the types that the device and the host send.
            [XmlIgnore] Indirect = MSG_NOTIFICATION,
            [XmlIgnore] Query = MSG_QUERY,
            [XmlIgnore] Command = CMD_CHANGE_DEVICE
        }

        /// <summary>
        /// Both fields are public because XmlSerializer only writes public fields and properties.
        /// An id that is never set goes out as 0.
        /// </summary>
        public PipeMessageType messageType;
        public int messageId;

        /// <summary>
        /// The type given, not the object's runtime type, decides the root element and which fields
        /// are written. For example, a DevicePipeMessage written with typeof(DevicePipeMessage)
        /// gets a DevicePipeMessage root that carries selector and value.
        /// </summary>
        public static string toXml(object message, Type type)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(type).Serialize(writer, message);
            return writer.ToString();
        }

        /// <summary>
        /// Throws InvalidOperationException when the XML is not of the given type.
        /// </summary>
        public static object createFromXml(string xml, Type type)
        {
            // The caller casts the result to the type it asked for. A root element that does not
            // match that type throws before any cast happens.
            return new XmlSerializer(type).Deserialize(new StringReader(xml));
        }
    }

    public class DevicePipeMessage : BasePipeMessage
    {
        public string selector;
        public string value;
    }

    /// <summary>
    /// Tells the SDK that an emulated device was connected or disconnected.
    /// </summary>
    public class DeviceConnectionPipeMessage : BasePipeMessage
    {
        /// <summary>
        /// False marks a disconnect. The other fields can then stay null, as in the one-argument
        /// constructor.
        /// </summary>
        public bool connect;
        public BasicDeviceDescriptionForConnection deviceDescription;
        public string hostCommandInterfaceName;
        public string deviceEventInterfaceName;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the message when it
        /// reads.
        /// </summary>
        public DeviceConnectionPipeMessage()
        {
        }

        public DeviceConnectionPipeMessage(bool connect)
        {
            this.connect = connect;
        }

        public DeviceConnectionPipeMessage(bool connect, BasicDeviceDescriptionForConnection deviceDescription,
            string hostCommandInterfaceName, string deviceEventInterfaceName)
        {
            this.connect = connect;
            this.deviceDescription = deviceDescription;
            this.hostCommandInterfaceName = hostCommandInterfaceName;
            this.deviceEventInterfaceName = deviceEventInterfaceName;
        }

        public class BasicDeviceDescriptionForConnection
        {
            public ushort vendorId;
            public ushort productId;
            public string manufacturerName;
            public string productName;
            public ushort productVersion;
            public string serialNumber;
            public string internalName;
            public string devicePath;

            /// <summary>
            /// This constructor is needed for the same reason, because the description is read back
            /// as a nested element of the connection message.
            /// </summary>
            public BasicDeviceDescriptionForConnection()
            {
            }

            public BasicDeviceDescriptionForConnection(ushort vendorId, ushort productId, string manufacturerName,
                string productName, ushort productVersion, string serialNumber, string internalName, string devicePath)
            {
                this.vendorId = vendorId;
                this.productId = productId;
                this.manufacturerName = manufacturerName;
                this.productName = productName;
                this.productVersion = productVersion;
                this.serialNumber = serialNumber;
                this.internalName = internalName;
                this.devicePath = devicePath;
            }
        }
    }
}
