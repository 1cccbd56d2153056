/*
 * Carries strings between two processes over a named pipe and reconnects in a background loop.
 * Start launches Run, which opens the pipe through Open, stores the stream and writer under
 * sendLock, and hands each length-prefixed string it reads to the event. When a read fails, Run
 * drops the stream, raises a MSG_CLOSED message as BasePipeMessage XML, and goes round again until
 * Close sets closed. SendMessage and IsConnected work through the same lock and writer, so a send
 * with no peer connected does nothing.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace Norsafen.Utility
{
    /// <summary>
    /// Handlers are called on the end's background thread, not on the thread that called Start.
    /// </summary>
    public delegate void NamedPipeMessageHandler(string msg);

    /// <summary>
    /// One end of a named pipe. Start returns at once; a background thread waits for the other
    /// end (server) or keeps trying to reach it (client), then hands each message received to the
    /// handler. When the other end goes away, the handler gets a MSG_CLOSED message and the end
    /// waits or tries again, until Close. A message is one length-prefixed string.
    /// </summary>
    public class NamedPipeStreamEndPoint
    {
        public enum PipeEnd { server, Client }

        /// <summary>
        /// Messages reach the handlers one at a time, in arrival order. A handler that blocks also
        /// holds back reading from the pipe.
        /// </summary>
        public event NamedPipeMessageHandler NamedPipeMessageReceivedHandler;

        private readonly string pipeName;
        private readonly PipeEnd pipeEnd;
        /// <summary>
        /// This lock guards pipe, writer and nextServer, which the reader thread and the callers of
        /// SendMessage, IsConnected and Close all touch.
        /// </summary>
        private readonly object sendLock = new object();
        /// <summary>
        /// For a server, Open sets this to the waiting instance before any client arrives, so Drop
        /// disposes that instance as well.
        /// </summary>
        private PipeStream pipe;
        /// <summary>
        /// This holds a server instance made before the last connection was dropped, so Open can
        /// wait on it instead of creating a new one.
        /// </summary>
        private NamedPipeServerStream nextServer;
        /// <summary>
        /// Non-null only while a peer is connected. SendMessage and IsConnected test it to tell
        /// whether anything can be written.
        /// </summary>
        private BinaryWriter writer;
        /// <summary>
        /// This is volatile because Close sets it from another thread while Run reads it in its
        /// loops.
        /// </summary>
        private volatile bool closed;

        public NamedPipeStreamEndPoint(string pipeName, PipeEnd pipeEnd)
        {
            this.pipeName = pipeName;
            this.pipeEnd = pipeEnd;
        }

        public void Start()
        {
            // A background thread does not keep the process alive, so the pipe ends when the
            // program's own threads finish.
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Run()
        {
            while (!closed)
            {
                // This records whether a peer was ever reached on this round. MSG_CLOSED is raised
                // only then, and a server only makes nextServer only then.
                bool connected = false;
                try
                {
                    PipeStream stream = Open();
                    lock (sendLock)
                    {
                        // Close may run while Open is blocked. Checking here under the lock means
                        // either Close's Drop sees the new stream or this branch disposes it.
                        if (closed)
                        {
                            stream.Dispose();
                            return;
                        }
                        pipe = stream;
                        writer = new BinaryWriter(stream);
                    }
                    connected = true;
                    // ReadString reads the length prefix that BinaryWriter.Write(string) puts
                    // before the UTF-8 bytes, so both ends must use these two classes.
                    BinaryReader reader = new BinaryReader(stream);
                    while (!closed)
                    {
                        // When the peer goes away, ReadString throws EndOfStreamException, which
                        // is an IOException. The catch below takes it, and that ends this round.
                        Deliver(reader.ReadString());
                    }
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                }
                finally
                {
                    lock (sendLock)
                    {
                        // Only a server that had a peer and is still open makes the next instance.
                        // A closed end makes none, so Close leaves no listener behind.
                        if (pipeEnd == PipeEnd.server && connected && !closed)
                        {
                            // The next instance is made before the old one goes, so that a client
                            // that connects in between is not dropped with it.
                            nextServer = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                        }
                    }
                    Drop();
                }

                // Drop has already run, so a handler that checks IsConnected while handling
                // MSG_CLOSED sees false. The message goes out with id 0.
                if (connected && !closed)
                {
                    BasePipeMessage message = new BasePipeMessage();
                    message.messageType = BasePipeMessage.PipeMessageType.MSG_CLOSED;
                    Deliver(BasePipeMessage.toXml(message, typeof(BasePipeMessage)));
                }
                // A client waits 500 ms after every round. A server waits only after a round with
                // no connection. A server whose peer left therefore waits again at once on
                // nextServer.
                if (!closed && (pipeEnd == PipeEnd.Client || !connected))
                {
                    // Gives a server end that went away time to close fully before trying again.
                    Thread.Sleep(500);
                }
            }
        }

        private PipeStream Open()
        {
            if (pipeEnd == PipeEnd.server)
            {
                NamedPipeServerStream server;
                lock (sendLock)
                {
                    // MaxAllowedServerInstances lets two instances of the same name exist at once,
                    // which the hand-over from the old instance to nextServer needs.
                    server = nextServer ?? new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                    nextServer = null;
                    pipe = server;
                }
                // This blocks the reader thread until a client connects.
                server.WaitForConnection();
                return server;
            }

            while (true)
            {
                // The "." server name means the pipe is looked up on the local machine.
                NamedPipeClientStream client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
                try
                {
                    // If no server is listening, Connect throws TimeoutException after 500 ms. The
                    // loop then tries again with a new client, so attempts come about every half
                    // second.
                    client.Connect(500);
                    return client;
                }
                catch (TimeoutException)
                {
                    client.Dispose();
                    // Throwing ObjectDisposedException, one of the types that Run catches, ends
                    // Run quietly once Close has been called.
                    if (closed)
                    {
                        throw new ObjectDisposedException(pipeName);
                    }
                }
            }
        }

        private void Deliver(string msg)
        {
            // Copying the event to a local first means a handler that unsubscribes between the
            // check and the call cannot leave a null to invoke.
            NamedPipeMessageHandler handler = NamedPipeMessageReceivedHandler;
            if (handler != null)
            {
                handler(msg);
            }
        }

        /// <summary>
        /// Disposing and clearing under the lock means a concurrent SendMessage either writes
        /// before the drop or finds writer null.
        /// </summary>
        private void Drop()
        {
            lock (sendLock)
            {
                if (pipe != null)
                {
                    pipe.Dispose();
                }
                pipe = null;
                writer = null;
            }
        }

        public bool IsConnected()
        {
            lock (sendLock)
            {
                // Writer is tested first because, while a server waits, pipe is set and writer is
                // still null. For example, a server with no client gives false here.
                return writer != null && pipe.IsConnected;
            }
        }

        public void SendMessage(string msg)
        {
            lock (sendLock)
            {
                // With no peer, the message is dropped, not queued. The next peer never receives
                // it.
                if (writer == null)
                {
                    return;
                }
                try
                {
                    writer.Write(msg);
                    writer.Flush();
                }
                catch (IOException e)
                {
                    // Only IOException is caught, and the writer is kept. The reader thread finds
                    // the broken pipe on its own and starts the next round.
                    LogWriter.Error("Pipe " + pipeName + " send failed: " + e.Message);
                }
            }
        }

        public void Close()
        {
            // Setting closed before taking the lock lets Run's check under the same lock see it.
            closed = true;
            lock (sendLock)
            {
                // No later round will use the pre-made server instance, so it is disposed here.
                if (nextServer != null)
                {
                    nextServer.Dispose();
                }
            }
            // Close returns without waiting for the reader thread to end.
            Drop();
        }
    }
}
