/*
 * Drives the real IPSetting form through its controls against the printer stand-in in stubs/,
 * which listens on 127.0.0.1, with the SendAddress setting pointed there. The form binds UDP
 * port 4040 for as long as the process lives, so one form, run on its own UI thread as
 * Program.Main runs it, serves every test.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace IPSettingTool.Tests
{
    public class IPSettingTests
    {
        const string MacA = "00-11-22-33-44-55";
        const string MacB = "0A-0B-0C-0D-0E-0F";
        /// <summary>
        /// A static initializer runs once for the class, so Start's threads and the port bind
        /// happen a single time before the first test touches the form.
        /// </summary>
        static readonly IPSetting form = Start();

        static IPSetting Start()
        {
            Thread printers = new Thread(() => PrinterStub.Program.Main(new[] {
                MacA + ",192.168.1.50,255.255.255.0,192.168.1.1,9100,off",
                MacB + ",10.0.0.7,255.0.0.0,10.0.0.1,1000,on" }));
            printers.IsBackground = true;
            printers.Start();

            // The form reads its send address from the settings when it is made; here it is the
            // stand-in's, as the README's edit of the exe's .config sets it for a run by hand.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(IPSetting).Assembly
                .GetType("IPSettingTool.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["SendAddress"] = "127.0.0.1";

            IPSetting started = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            // Windows Forms needs an STA thread with its own message loop. The form is created on
            // that thread so all its controls belong to it.
            Thread ui = new Thread(() =>
            {
                started = new IPSetting();
                started.Shown += delegate { shown.Set(); };
                Application.Run(started);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Waiting for Shown ensures started is assigned and the form is up before any test
            // calls Invoke on it.
            shown.WaitOne();
            return started;
        }

        static T OnUi<T>(Func<T> func)
        {
            // Control.Invoke runs the delegate on the form's thread and blocks until it returns,
            // so every control read or write goes through here.
            return (T)form.Invoke(func);
        }

        static T Get<T>(string name) where T : Control
        {
            // Only direct children of the form are searched; an unknown name fails on the [0]
            // index.
            return OnUi(() => (T)form.Controls.Find(name, false)[0]);
        }

        static string Text(string name)
        {
            return OnUi(() => Get<Control>(name).Text);
        }

        /// <summary>The printer list as "MAC IP" rows.</summary>
        static string[] Rows()
        {
            return OnUi(() => Get<ListView>("printerList").Items.Cast<ListViewItem>()
                .Select(item => item.Text + " " + item.SubItems[1].Text).ToArray());
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls up to 100 times at 50 ms, about five seconds. The final check runs once more,
            // so a timeout fails the assert instead of passing silently.
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(50);
            Assert.IsTrue(done());
        }

        static void Click(string button)
        {
            OnUi(() => { Get<Button>(button).PerformClick(); return 0; });
        }

        static void Search()
        {
            Click("SearchBtn");
            WaitFor(() => Rows().Length == 2);
        }

        static void Select(string mac)
        {
            // A search runs only when the MAC is not listed yet, which avoids a round trip on
            // repeated selects.
            if (!Rows().Any(row => row.StartsWith(mac)))
                Search();
            OnUi(() =>
            {
                // Exactly the matching row ends up selected; every other row is cleared.
                foreach (ListViewItem item in Get<ListView>("printerList").Items)
                    item.Selected = item.Text == mac;
                return 0;
            });
        }

        static void SetText(string name, string text)
        {
            // The assignment's value is returned, so this lambda fits OnUi's Func.
            OnUi(() => Get<Control>(name).Text = text);
        }

        /// <summary>
        /// Raises the box's Validating event as leaving it does; see ClosingErrorBox.
        /// </summary>
        static string Validate(string name)
        {
            TextBox box = Get<TextBox>(name);
            // OnValidating is protected, so reflection is the only way to raise it from outside
            // the control.
            MethodInfo onValidating = typeof(Control).GetMethod("OnValidating",
                BindingFlags.Instance | BindingFlags.NonPublic);
            return ClosingErrorBox(() => onValidating.Invoke(box, new object[] { new CancelEventArgs() }));
        }

        /// <summary>
        /// Runs the action on the UI thread; an error box is closed once it shows, and its caption
        /// is returned (null when none showed).
        /// </summary>
        static string ClosingErrorBox(Action action)
        {
            // BeginInvoke leaves this thread free. A modal box shown by the action would otherwise
            // block a synchronous Invoke until someone closed it.
            IAsyncResult running = form.BeginInvoke(action);
            string caption = null;
            while (!running.IsCompleted)
            {
                // Any open form other than the main one is taken to be the error box. Its Close is
                // queued onto the dialog's own thread.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (dialog != null)
                {
                    caption = dialog.Text;
                    dialog.BeginInvoke(new Action(dialog.Close));
                }
                Thread.Sleep(50);
            }
            // EndInvoke rethrows any exception the action raised on the UI thread.
            form.EndInvoke(running);
            return caption;
        }

        [Test]
        public void Start_ShowsTitleAndPrinterColumns()
        {
            Assert.AreEqual("IP Setting Tool V1.01", OnUi(() => form.Text));
            Assert.AreEqual(new[] { "Mac Address", "IP" }, OnUi(() => Get<ListView>("printerList")
                .Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray()));
        }

        [Test]
        public void Search_ListsEachPrinterOnce_AgainOnSecondSearch()
        {
            string[] expected = { MacA + " 192.168.1.50", MacB + " 10.0.0.7" };
            Search();
            Assert.AreEqual(expected, Rows().OrderBy(row => row).ToArray());
            Search();
            // Search's wait is already satisfied by the existing two rows. The pause lets any
            // second replies arrive, so a duplicate row would show up here.
            Thread.Sleep(300);
            Assert.AreEqual(expected, Rows().OrderBy(row => row).ToArray());
        }

        [Test]
        public void Select_FillsBoxesFromPrinter_DhcpOnlyWhenOn()
        {
            Select(MacA);
            WaitFor(() => Text("IPEdit") == "192.168.1.50");
            Assert.AreEqual(new[] { "00", "11", "22", "33", "44", "55" },
                Enumerable.Range(1, 6).Select(i => Text("MacTextBox" + i)).ToArray());
            Assert.AreEqual("255.255.255.0", Text("markEdit"));
            Assert.AreEqual("192.168.1.1", Text("gateEdit"));
            Assert.AreEqual("9100", Text("portEdit"));
            CheckBox dhcp = Get<CheckBox>("DHCPCheckBox");
            // MacA was given "off", so the check box must be both disabled and unchecked.
            Assert.IsFalse(OnUi(() => dhcp.Enabled || dhcp.Checked));

            Select(MacB);
            WaitFor(() => Text("IPEdit") == "10.0.0.7");
            // Only the last MAC box is checked here; it distinguishes MacB (0F) from MacA (55).
            Assert.AreEqual("0F", Text("MacTextBox6"));
            Assert.AreEqual("255.0.0.0", Text("markEdit"));
            Assert.AreEqual("10.0.0.1", Text("gateEdit"));
            Assert.AreEqual("1000", Text("portEdit"));
            Assert.IsTrue(OnUi(() => dhcp.Enabled && dhcp.Checked));
        }

        [Test]
        public void IsIp_AcceptsDottedQuadsUpTo255Only()
        {
            foreach (string good in new[] { "192.168.1.50", "0.0.0.0", "255.255.255.255", "10.0.199.249" })
                Assert.IsTrue(form.IsIp(good), good);
            // A leading space, too few or too many parts, an octet over 255, and empty text must
            // all be rejected.
            foreach (string bad in new[] { "256.1.1.1", "1.2.3", "1.2.3.4.5", "1.2.3.1000", "a.b.c.d", " 1.2.3.4", "" })
                Assert.IsFalse(form.IsIp(bad), bad);
        }

        [Test]
        public void AddressBoxes_KeepGoodOrEmptyText_RevertBadTextAfterError()
        {
            Select(MacA);
            WaitFor(() => Text("IPEdit") == "192.168.1.50");
            string[][] boxes = {
                new[] { "IPEdit", "192.168.1.50" },
                new[] { "markEdit", "255.255.255.0" },
                new[] { "gateEdit", "192.168.1.1" } };
            foreach (string[] box in boxes)
            {
                SetText(box[0], "");
                Assert.IsNull(Validate(box[0]));
                Assert.AreEqual("", Text(box[0]));

                SetText(box[0], "172.16.0.9");
                Assert.IsNull(Validate(box[0]));
                Assert.AreEqual("172.16.0.9", Text(box[0]));

                SetText(box[0], "256.1.1.1");
                Assert.AreEqual("ERROR", Validate(box[0]));
                Assert.AreEqual(box[1], Text(box[0]));
            }
        }

        [Test]
        public void Update_SavesNewAddressesForSelectedPrinter_KeepsItsPort_RefusesEmptyAddress()
        {
            Select(MacB);
            WaitFor(() => Text("portEdit") == "1000");
            SetText("IPEdit", "");
            // An empty IP must raise the ERROR box instead of sending a save.
            Assert.AreEqual("ERROR", ClosingErrorBox(() => Get<Button>("UpdateBtn").PerformClick()));
            SetText("IPEdit", "10.0.0.77");
            SetText("markEdit", "255.255.0.0");
            SetText("gateEdit", "10.0.0.254");
            try
            {
                Click("UpdateBtn");
                // The row count stays at two, so the save changed MacB in place rather than adding
                // a printer.
                WaitFor(() => Rows().Contains(MacB + " 10.0.0.77") && Rows().Length == 2);
                CollectionAssert.Contains(Rows(), MacA + " 192.168.1.50");

                Select(MacB);
                WaitFor(() => Text("IPEdit") == "10.0.0.77");
                Assert.AreEqual("255.255.0.0", Text("markEdit"));
                Assert.AreEqual("10.0.0.254", Text("gateEdit"));
                // The port and DHCP flag were never edited, so the saved packet must carry them
                // unchanged.
                Assert.AreEqual("1000", Text("portEdit"));
                Assert.IsTrue(OnUi(() => Get<CheckBox>("DHCPCheckBox").Checked));
            }
            finally
            {
                // Puts the stand-in's printer back for the other tests.
                Select(MacB);
                SetText("IPEdit", "10.0.0.7");
                SetText("markEdit", "255.0.0.0");
                SetText("gateEdit", "10.0.0.1");
                Click("UpdateBtn");
                WaitFor(() => Rows().Contains(MacB + " 10.0.0.7"));
            }
        }
    }
}
