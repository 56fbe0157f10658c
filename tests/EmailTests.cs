/*
 * Drives the form letter's e-mail button end to end on the UI thread. Each test builds a
 * Name/Email table and saves a letter that uses <<Name>>. It switches the letter to row view,
 * clicks the e-mail button, and answers the settings dialog and any message boxes in the order
 * they appear. An SmtpListener on a free loopback port records what is sent, and its Messages are
 * checked after Ui.Run returns, when all UI work has finished. The last test checks the address
 * split directly, without any window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using FormsAndControls;
using Xunit;

public class EmailTests
{
    static Action<Form> Settings(int port, string column)
    {
        return dialog =>
        {
            Ui.Find<TextBox>(dialog, "textServer").Text = "127.0.0.1";
            Ui.Find<NumericUpDown>(dialog, "numericPort").Value = port;
            Ui.Find<TextBox>(dialog, "textFrom").Text = "sender@example.org";
            Ui.Find<TextBox>(dialog, "textSubject").Text = "Invitation";
            // The name of the table column that holds the addresses; a name the table lacks makes
            // the dialog come back, as UnknownAddressColumnAsksAgain shows.
            Ui.Find<TextBox>(dialog, "textAddressColumn").Text = column;
            Ui.Button(dialog, "OK").PerformClick();
        };
    }

    /// <summary>Shows the rows of a letter that names the Name column, from the main window.</summary>
    static RtfReportForm Rows(params string[][] rows)
    {
        // The folder is emptied before Start, so the window begins without settings or letters
        // left by an earlier test.
        Ui.NewUserFolder();
        MainForm main = Ui.Start();
        Ui.Table(new[] { "Name", "Email" }, rows);
        RtfReportForm form = LetterTests.NewLetter(main, "Invite", "Hello <<Name>>");
        // cmdList switches the letter to filled rows, which the e-mail button then sends.
        LetterTests.Click(form, "cmdList");
        return form;
    }

    [Fact]
    public void EachRowsLetterGoesToItsAddress()
    {
        using (SmtpListener smtp = new SmtpListener())
        {
            Ui.Run(() =>
            {
                // Bob's address is empty, yet no message box is answered for it and only two mails
                // are expected, so an empty address is skipped without a question.
                RtfReportForm form = Rows(new[] { "Anna", "anna@example.org" }, new[] { "Bob", "" }, new[] { "Carl", "carl@example.org" });
                Ui.Answer(() => LetterTests.Click(form, "bmpEmail"), Settings(smtp.Port, "Email"));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FormWait);
                // The subject typed in the dialog is kept in the application settings.
                Assert.Equal("Invitation", EasyTables.Properties.Settings.Default.EmailSubject);
            });
            // The listener takes one connection at a time, so the messages are in sending order:
            // Anna's, then Carl's.
            Assert.Equal(2, smtp.Messages.Count);
            string[] names = { "Anna", "Carl" };
            for (int i = 0; i < 2; i++)
            {
                Assert.Contains("To: " + names[i].ToLower() + "@example.org", smtp.Messages[i]);
                Assert.Contains("From: sender@example.org", smtp.Messages[i]);
                Assert.Contains("Subject: Invitation", smtp.Messages[i]);
                Assert.Contains("text/html", smtp.Messages[i]);
                // The "<" right after the name requires the filled text to be followed directly by
                // markup in the HTML body.
                Assert.Contains("Hello " + names[i] + "<", smtp.Messages[i]);
            }
        }
    }

    [Fact]
    public void UnknownAddressColumnAsksAgain()
    {
        Ui.Run(() =>
        {
            RtfReportForm form = Rows(new[] { "Anna", "anna@example.org" });
            // Port 25 is never contacted: the unknown column "Mail" is reported first, and the
            // dialog then comes back with "Mail" still typed in and is cancelled.
            Ui.Answer(() => LetterTests.Click(form, "bmpEmail"),
                      Settings(25, "Mail"),
                      Ui.Says("no column", "OK"),
                      dialog => { Assert.Equal("Mail", Ui.Find<TextBox>(dialog, "textAddressColumn").Text); Ui.Button(dialog, "Cancel").PerformClick(); });
        });
    }

    [Fact]
    public void InvalidAddressesAreListed()
    {
        using (SmtpListener smtp = new SmtpListener())
        {
            Ui.Run(() =>
            {
                RtfReportForm form = Rows(new[] { "Anna", "anna@example.org" }, new[] { "Bob", "bob at home" });
                // Cancel on the list of invalid addresses and then on the settings dialog sends
                // nothing, not even Anna's valid mail.
                Ui.Answer(() => LetterTests.Click(form, "bmpEmail"),
                          Settings(smtp.Port, "Email"), Ui.Says("bob at home", "Cancel"), Ui.Click("Cancel"));
            });
            Assert.Empty(smtp.Messages);
        }
    }

    [Fact]
    public void ServerNotReachableGivesTheReason()
    {
        // Binding to port 0 gets a free port from the system; stopping the listener leaves that
        // port with nothing listening, so connecting to it is refused.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        Ui.Run(() =>
        {
            RtfReportForm form = Rows(new[] { "Anna", "anna@example.org" });
            Ui.Answer(() => LetterTests.Click(form, "bmpEmail"),
                      Settings(port, "Email"), Ui.Says("could not be sent: ", "OK"), Ui.Click("Cancel"));
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FormWait);
        });
    }

    [Fact]
    public void AddressesAreSplitIntoValidAndInvalid()
    {
        List<string> valid = null, invalid = null;
        Assert.False(IO.Email.CheckForInvalidEmailAddresses(new List<string> { "a@b.org", "no address", "x@", "report@localhost" }, ref valid, ref invalid));
        Assert.Equal(new[] { "a@b.org", "report@localhost" }, valid);
        Assert.Equal(new[] { "no address", "x@" }, invalid);
        Assert.True(IO.Email.CheckForInvalidEmailAddresses(new List<string>(), ref valid, ref invalid));
    }
}
