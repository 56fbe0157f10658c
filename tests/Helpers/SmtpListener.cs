/*
 * Plays the server side of SMTP on a loopback port chosen by the system, so the e-mail tests can
 * read what the program sent. The constructor starts the listener and a background thread. Serve
 * takes one connection at a time and answers every command with a success code. The lines between
 * DATA and the lone dot are kept as one Messages entry. Dispose stops the listener; the blocked
 * accept then throws, and the catch ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A listener on 127.0.0.1 that takes e-mails as an SMTP server does and keeps each one's text.
/// </summary>
sealed class SmtpListener : IDisposable
{
    /// <summary>
    /// Port 0 lets the system pick a free port; Port reads the port that was picked.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    public readonly List<string> Messages = new List<string>();

    public SmtpListener()
    {
        listener.Start();
        // A background thread still blocked in AcceptTcpClient does not keep the test process
        // alive.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    void Serve()
    {
        try
        {
            while (true)
            {
                // A second client is not accepted until the first one sends QUIT or closes.
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // An SMTP client waits for a 220 greeting before sending its first command.
                    writer.WriteLine("220 test");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string command = line.ToUpperInvariant();
                        if (command.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            StringBuilder text = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".") text.AppendLine(line);
                            // Locked because the list is filled here on the server thread while
                            // the tests read it on another.
                            lock (Messages) Messages.Add(text.ToString());
                            writer.WriteLine("250 ok");
                        }
                        else if (command.StartsWith("QUIT"))
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else writer.WriteLine("250 ok");
                    }
                }
            }
        }
        catch (Exception) { }
    }

    /// <summary>Points the e-mail settings of the program at this listener.</summary>
    public void UseForSettings()
    {
        EasyTables.Properties.Settings.Default.EmailServer = "127.0.0.1";
        EasyTables.Properties.Settings.Default.EmailPort = Port;
    }

    public void Dispose() { listener.Stop(); }
}
