/*
 * Drives the real IPSetting form through its controls. The form binds UDP port 4040 for as long
 * as the process lives, so one form, run on its own UI thread as Program.Main runs it, serves
 * every test.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace IPSettingTool.Tests
{
    public class IPSettingTests
    {
        static readonly IPSetting form = Start();

        static IPSetting Start()
        {
            IPSetting started = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                started = new IPSetting();
                started.Shown += delegate { shown.Set(); };
                Application.Run(started);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            shown.WaitOne();
            return started;
        }

        static T OnUi<T>(Func<T> func)
        {
            return (T)form.Invoke(func);
        }

        static T Get<T>(string name) where T : Control
        {
            return OnUi(() => (T)form.Controls.Find(name, false)[0]);
        }

        [Test]
        public void Start_ShowsTitleAndPrinterColumns()
        {
            Assert.AreEqual("IP Setting Tool V1.01", OnUi(() => form.Text));
            Assert.AreEqual(new[] { "Mac Address", "IP" }, OnUi(() => Get<ListView>("printerList")
                .Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray()));
        }
    }
}
