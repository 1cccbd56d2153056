/*
 * Plays the SDK's side of one emulator pipe. The constructor opens the program's own endpoint,
 * starts it and blocks until it is connected. Each incoming XML message is queued, so tests can
 * take messages in order with Next or check for silence with Quiet. Send builds and serialises
 * outgoing messages.
 */
using System;
using System.Collections.Concurrent;
using Norsafen.Utility;
using Xunit;

namespace Norsafen.DeviceEmulator.Tests
{
    /// <summary>
    /// The SDK's end of one of the emulator's pipes, through the program's own pipe class.
    /// </summary>
    public class SdkEnd : IDisposable
    {
        public const string ConnectionPipe = "plt_connection_pipe";
        public const string DevicePipe = "norsafen_virtual_device_pipe";

        private readonly NamedPipeStreamEndPoint endPoint;
        private readonly BlockingCollection<string> received = new BlockingCollection<string>();

        public SdkEnd(string pipeName)
        {
            // The connection pipe is opened as the server end and any other name as the client
            // end, so on the device pipe the emulator must already be offering it.
            endPoint = new NamedPipeStreamEndPoint(pipeName, pipeName == ConnectionPipe ? NamedPipeStreamEndPoint.PipeEnd.server : NamedPipeStreamEndPoint.PipeEnd.Client);
            endPoint.NamedPipeMessageReceivedHandler += received.Add;
            endPoint.Start();
            // Fails with a TimeoutException after about 10 s (200 polls of 50 ms) if no connection
            // is made.
            WaitConnected();
        }

        public void WaitConnected()
        {
            Window.WaitFor(endPoint.IsConnected);
        }

        public T Next<T>() where T : BasePipeMessage
        {
            string xml;
            Assert.True(received.TryTake(out xml, 10000), "no message from the emulator");
            return (T)BasePipeMessage.createFromXml(xml, typeof(T));
        }

        public bool Quiet()
        {
            string xml;
            // A message that arrives within 300 ms is taken off the queue and dropped, so call
            // this only where none is expected.
            return !received.TryTake(out xml, 300);
        }

        public void Send(BasePipeMessage.PipeMessageType type, string selector = null, string value = "", int messageId = 0)
        {
            BasePipeMessage message = selector == null ? new BasePipeMessage() : new DevicePipeMessage { selector = selector, value = value };
            message.messageType = type;
            message.messageId = messageId;
            endPoint.SendMessage(BasePipeMessage.toXml(message, message.GetType()));
        }

        public void Dispose()
        {
            endPoint.Close();
        }
    }
}
