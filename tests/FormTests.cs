/*
 * Runs the FormUtil helpers against controls hosted on a form whose message loop runs on its own
 * STA thread, so every helper call from the test thread crosses threads. The test waits for the
 * form's Shown event before touching any control. It then checks the checkbox, numeric and label
 * setters and builds list view rows through update, append and remove calls, reading them back
 * with Rows. At the end it closes the form through Invoke and joins the UI thread.
 */
using QuaveRen;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 窗体在自己的界面线程上 Application.Run，测试线程就是工作线程
    /// </summary>
    public class FormTests
    {
        [Fact]
        public void FormUtilChangesControlsFromWorkerThread()
        {
            Form form = null;
            CheckBox cb = new CheckBox();
            NumericUpDown nm = new NumericUpDown { Maximum = 10 };
            Label lbl = new Label();
            ListView lv = new ListView();
            // Waiting on Shown ensures the controls have window handles before the worker thread
            // uses them; without handles, InvokeRequired would not report a cross-thread call.
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                form = new Form();
                form.Controls.AddRange(new Control[] { cb, nm, lbl, lv });
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            // Application.Run with Windows Forms controls needs a single-threaded apartment, and
            // the apartment must be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(20000));
            try
            {
                FormUtil fu = new FormUtil();
                // Confirms that the helper calls below really come from a thread other than the
                // one that owns the controls.
                Assert.True(lv.InvokeRequired);
                fu.DoChecked(cb, true);
                fu.SetNum(nm, 7);
                fu.UpdateText(lbl, "状态");
                Assert.Equal(new object[] { true, 7m, "状态" }, new object[] { cb.Checked, nm.Value, lbl.Text });

                fu.UpdateLv(lv, new List<string[]> { new[] { "A", "1" }, new[] { "B", "2" } }, false);
                fu.UpdateLv(lv, new List<string[]> { new[] { "A", "9" }, new[] { "C", "3" } });
                fu.AppendLv(lv, new[] { "B", "", "x" });
                fu.AppendLv(lv, new[] { "D", "" });
                // The expected rows contain no A row, although the key passed here is lowercase
                // "a" and the match is on column 0.
                fu.RemoveLv(lv, "a", 0);
                Assert.Equal("B 1 x|C 2|D 3", Rows(lv));
                // 合并的行比原项多一格：补上这一格，后面的行照样合并
                fu.UpdateLv(lv, new List<string[]> { new[] { "C", "2", "y" }, new[] { "E", "4" } });
                Assert.Equal("B 1 x|C 2 y|D 3|E 4", Rows(lv));

                // 越界的值经 Invoke 抛回调用方（Mono 再包一层 TargetInvocationException）；列表助手吞掉异常
                Exception e = Assert.ThrowsAny<Exception>(() => fu.SetNum(nm, 11));
                Assert.IsType<ArgumentOutOfRangeException>(e.GetBaseException());
                // Column 5 is past every row's cells; the rows stay unchanged and no exception
                // reaches the caller.
                fu.RemoveLv(lv, "B", 5);
                Assert.Equal("B 1 x|C 2 y|D 3|E 4", Rows(lv));
                fu.UpdateLv(lv, null);
                Assert.Equal("", Rows(lv));
            }
            finally
            {
                // Close has to run on the UI thread; it ends Application.Run, which lets Join
                // return.
                form.Invoke(new Action(form.Close));
                ui.Join();
            }
        }

        /// <summary>
        /// Flattens the list view for comparison: cells are joined by spaces and rows by '|', so
        /// two rows of two cells give "A 1|B 2".
        /// </summary>
        private static string Rows(ListView lv)
        {
            List<string> rows = new List<string>();
            foreach (ListViewItem item in lv.Items)
            {
                List<string> cells = new List<string>();
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems) cells.Add(sub.Text);
                rows.Add(string.Join(" ", cells));
            }
            return string.Join("|", rows);
        }
    }
}
