// A plain stand-in for the headset SDK runtime, the program that the emulator talks to over two
// named pipes. It is not that runtime: it serves the emulator's connection pipe, opens the device
// pipe when a device connects, prints every message it receives, and sends the host messages that
// are typed on standard input. It answers nothing by itself.
using System;
using Norsafen.Utility;

namespace Norsafen.SdkHost
{
    static class Program
    {
        const string Usage =
            "query SELECTOR [VALUE]    MSG_QUERY to the device\n" +
            "command SELECTOR [VALUE]  CMD_CHANGE_DEVICE to the device\n" +
            "restart                   MSG_RESTART to the device\n" +
            "lastuser                  LAST_USER_MESSAGE to the emulator\n" +
            "reinit                    REINITIALIZE_EMULATOR to the emulator\n" +
            "quit";

        static NamedPipeStreamEndPoint connectionPipe;
        static NamedPipeStreamEndPoint devicePipe;
        static readonly object devicePipeLock = new object();
        static int nextMessageId = 1;

        static void Main()
        {
            connectionPipe = new NamedPipeStreamEndPoint("plt_connection_pipe", NamedPipeStreamEndPoint.PipeEnd.server);
            connectionPipe.NamedPipeMessageReceivedHandler += ConnectionMessageReceived;
            connectionPipe.Start();
            Console.WriteLine("SdkHost stand-in serving plt_connection_pipe");
            Console.WriteLine(Usage);

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Execute(line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries));
            }

            CloseDevicePipe();
            connectionPipe.Close();
        }

        static void Execute(string[] words)
        {
            if (words.Length >= 2 && (words[0] == "query" || words[0] == "command"))
            {
                DevicePipeMessage message = new DevicePipeMessage();
                message.messageType = words[0] == "query" ? BasePipeMessage.PipeMessageType.MSG_QUERY : BasePipeMessage.PipeMessageType.CMD_CHANGE_DEVICE;
                message.messageId = nextMessageId++;
                message.selector = words[1];
                message.value = words.Length > 2 ? words[2] : "";
                Send(devicePipe, BasePipeMessage.toXml(message, typeof(DevicePipeMessage)));
            }
            else if (words.Length == 1 && words[0] == "restart")
            {
                Send(devicePipe, Base(BasePipeMessage.PipeMessageType.MSG_RESTART));
            }
            else if (words.Length == 1 && words[0] == "lastuser")
            {
                Send(connectionPipe, Base(BasePipeMessage.PipeMessageType.LAST_USER_MESSAGE));
            }
            else if (words.Length == 1 && words[0] == "reinit")
            {
                Send(connectionPipe, Base(BasePipeMessage.PipeMessageType.REINITIALIZE_EMULATOR));
            }
            else
            {
                Console.WriteLine(Usage);
            }
        }

        static string Base(BasePipeMessage.PipeMessageType type)
        {
            BasePipeMessage message = new BasePipeMessage();
            message.messageType = type;
            return BasePipeMessage.toXml(message, typeof(BasePipeMessage));
        }

        static void Send(NamedPipeStreamEndPoint pipe, string xml)
        {
            if (pipe == null || !pipe.IsConnected())
            {
                Console.WriteLine("not sent: that pipe is not connected");
                return;
            }
            pipe.SendMessage(xml);
        }

        static void ConnectionMessageReceived(string xml)
        {
            DeviceConnectionPipeMessage message;
            try
            {
                message = (DeviceConnectionPipeMessage)BasePipeMessage.createFromXml(xml, typeof(DeviceConnectionPipeMessage));
            }
            catch (InvalidOperationException)
            {
                BasePipeMessage other = (BasePipeMessage)BasePipeMessage.createFromXml(xml, typeof(BasePipeMessage));
                Console.WriteLine("connection pipe: " + other.messageType);
                return;
            }

            if (!message.connect)
            {
                Console.WriteLine("disconnect");
                CloseDevicePipe();
                return;
            }

            DeviceConnectionPipeMessage.BasicDeviceDescriptionForConnection d = message.deviceDescription;
            Console.WriteLine("connect: vendor 0x{0:X4} product 0x{1:X4} version {2} manufacturer '{3}' product '{4}' serial {5} internal '{6}' path {7} host command interface {8} device event interface {9}",
                d.vendorId, d.productId, d.productVersion, d.manufacturerName, d.productName, d.serialNumber, d.internalName, d.devicePath,
                message.hostCommandInterfaceName, message.deviceEventInterfaceName);

            lock (devicePipeLock)
            {
                if (devicePipe == null)
                {
                    devicePipe = new NamedPipeStreamEndPoint("norsafen_virtual_device_pipe", NamedPipeStreamEndPoint.PipeEnd.Client);
                    devicePipe.NamedPipeMessageReceivedHandler += DeviceMessageReceived;
                    devicePipe.Start();
                }
            }
        }

        static void CloseDevicePipe()
        {
            lock (devicePipeLock)
            {
                if (devicePipe != null)
                {
                    devicePipe.Close();
                    devicePipe = null;
                }
            }
        }

        static void DeviceMessageReceived(string xml)
        {
            try
            {
                DevicePipeMessage message = (DevicePipeMessage)BasePipeMessage.createFromXml(xml, typeof(DevicePipeMessage));
                Console.WriteLine("device: {0} {1} {2} id {3}", message.messageType, message.selector, message.value, message.messageId);
            }
            catch (InvalidOperationException)
            {
                BasePipeMessage other = (BasePipeMessage)BasePipeMessage.createFromXml(xml, typeof(BasePipeMessage));
                Console.WriteLine("device pipe: " + other.messageType);
            }
        }
    }
}
