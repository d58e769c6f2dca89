// Stand-in for the XDMessaging library (not the real one): string messages on named channels
// between processes of the same user. A listener owns one mailbox folder per registered channel
// under the temp folder; a broadcaster drops each message as a file into every mailbox of that
// channel, and the listener raises MessageReceived on the thread that created it.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace XDMessaging
{
    public enum XDTransportMode
    {
        HighPerformanceUI
    }

    public interface IXDBroadcaster
    {
        void SendToChannel(string channelName, string message);
    }

    public interface IXDListener
    {
        void RegisterChannel(string channelName);
        event XDMessaging.Entities.Listeners.XDMessageHandler MessageReceived;
    }

    public class XDMessageEventArgs : EventArgs
    {
        public XDMessageEventArgs(XDMessaging.Entities.DataGram dataGram)
        {
            DataGram = dataGram;
        }

        public XDMessaging.Entities.DataGram DataGram { get; private set; }
    }

    public class XDMessagingClient
    {
        static readonly string root = Path.Combine(Path.GetTempPath(), "XDMessaging-" + Environment.UserName);

        public XDMessagingClient()
        {
            Broadcasters = new BroadcasterFactory();
            Listeners = new ListenerFactory();
        }

        public BroadcasterFactory Broadcasters { get; private set; }
        public ListenerFactory Listeners { get; private set; }

        public sealed class BroadcasterFactory
        {
            /// <summary>
            /// The mode is ignored here, as it is in GetListenerForMode. Both always use the
            /// temp-folder mailboxes, whereas the real library picks its transport by mode.
            /// </summary>
            public IXDBroadcaster GetBroadcasterForMode(XDTransportMode mode)
            {
                return new Broadcaster();
            }
        }

        public sealed class ListenerFactory
        {
            public IXDListener GetListenerForMode(XDTransportMode mode)
            {
                return new Listener();
            }
        }

        static string ChannelFolder(string channelName)
        {
            return Path.Combine(root, Uri.EscapeDataString(channelName));
        }

        class Broadcaster : IXDBroadcaster
        {
            // Synchronous: when this returns, every live listener's mailbox holds the message.
            public void SendToChannel(string channelName, string message)
            {
                string folder = ChannelFolder(channelName);
                if (!Directory.Exists(folder))
                    return;
                foreach (string mailbox in Directory.GetDirectories(folder))
                {
                    if (!IsAlive(Path.GetFileName(mailbox)))
                    {
                        try { Directory.Delete(mailbox, true); } catch (IOException) { }
                        continue;
                    }
                    string name = DateTime.UtcNow.Ticks.ToString("D20") + "-" + Guid.NewGuid().ToString("N");
                    string temp = Path.Combine(mailbox, name + ".tmp");
                    File.WriteAllText(temp, message);
                    File.Move(temp, Path.Combine(mailbox, name + ".msg"));
                }
            }

            // Mailboxes are named "<process id>-<listener id>".
            static bool IsAlive(string mailboxName)
            {
                try
                {
                    Process.GetProcessById(int.Parse(mailboxName.Split('-')[0]));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        class Listener : IXDListener
        {
            readonly string id = Process.GetCurrentProcess().Id + "-" + Guid.NewGuid().ToString("N");
            readonly SynchronizationContext owner = SynchronizationContext.Current;
            readonly System.Collections.Generic.List<string> channels = new System.Collections.Generic.List<string>();
            readonly Timer poll;
            bool closed;

            public event XDMessaging.Entities.Listeners.XDMessageHandler MessageReceived;

            public Listener()
            {
                poll = new Timer(Poll, null, 100, 100);
                AppDomain.CurrentDomain.ProcessExit += delegate
                {
                    lock (poll)
                    {
                        closed = true;
                        foreach (string channel in channels.ToArray())
                            try { Directory.Delete(Path.Combine(ChannelFolder(channel), id), true); } catch (Exception) { }
                    }
                };
            }

            public void RegisterChannel(string channelName)
            {
                Directory.CreateDirectory(Path.Combine(ChannelFolder(channelName), id));
                lock (channels)
                    channels.Add(channelName);
            }

            void Poll(object state)
            {
                if (!Monitor.TryEnter(poll))
                    return;
                try { if (!closed) Deliver(); } finally { Monitor.Exit(poll); }
            }

            void Deliver()
            {
                string[] registered;
                lock (channels)
                    registered = channels.ToArray();
                foreach (string channel in registered)
                {
                    string[] files = Directory.GetFiles(Path.Combine(ChannelFolder(channel), id), "*.msg");
                    Array.Sort(files, StringComparer.Ordinal);
                    foreach (string file in files)
                    {
                        string message = File.ReadAllText(file);
                        File.Delete(file);
                        var args = new XDMessageEventArgs(new XDMessaging.Entities.DataGram(channel, message));
                        // If the listener was created without a SynchronizationContext, handlers
                        // run on the timer's thread-pool thread; the real HighPerformanceUI
                        // listener raises them on the thread of its message window.
                        if (owner != null)
                            owner.Post(delegate { Raise(args); }, null);
                        else
                            Raise(args);
                    }
                }
            }

            void Raise(XDMessageEventArgs args)
            {
                var handler = MessageReceived;
                if (handler != null)
                    handler(this, args);
            }
        }
    }
}

namespace XDMessaging.Entities
{
    public class DataGram
    {
        public DataGram(string channel, string message)
        {
            Channel = channel;
            Message = message;
        }

        public string Channel { get; private set; }
        public string Message { get; private set; }
    }
}

namespace XDMessaging.Entities.Listeners
{
    public delegate void XDMessageHandler(object sender, XDMessageEventArgs e);
}
