/*
 * Helpers that change Windows Forms controls from any thread. Each method checks InvokeRequired;
 * off the UI thread it re-enters itself through a matching private delegate with Control.Invoke,
 * which blocks until the UI thread has run the call, and on the UI thread it changes the control
 * directly. The ListView helpers treat the first column as a row key and the second as a 1-based
 * sequence number, which AppendLv and RemoveLv keep numbered. UpdateLv, AppendLv and RemoveLv
 * swallow every exception; the other helpers let exceptions reach the caller, through Invoke when
 * marshalled.
 */
namespace QuaveRen
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class FormUtil
    {
        /// <summary>
        /// Sets the check state on the UI thread; the argument order in the Invoke array must match
        /// the DChecked signature.
        /// </summary>
        public void DoChecked(CheckBox cb, bool check)
        {
            if (cb.InvokeRequired)
            {
                DChecked method = new DChecked(this.DoChecked);
                cb.Invoke(method, new object[] { cb, check });
            }
            else
            {
                cb.Checked = check;
            }
        }

        /// <summary>
        /// A null rows list clears the view. With update false, every item is replaced by the given
        /// rows in order. With update true, rows are merged by their first cell: a row whose key
        /// matches an item overwrites that item's later cells, adding any cells the item lacks, and
        /// an unmatched row is appended.
        /// For example, an existing item ("A","1") and rows [("A","9"),("B","2")] give ("A","9")
        /// and ("B","2").
        /// </summary>
        public void UpdateLv(ListView lv, List<string[]> rows, bool update = true)
        {
            try
            {
                if (lv.InvokeRequired)
                {
                    DupdateLV method = new DupdateLV(this.UpdateLv);
                    lv.Invoke(method, new object[] { lv, rows, update });
                }
                else
                {
                    if (rows == null)
                    {
                        lv.Items.Clear();
                        return;
                    }
                    // BeginUpdate suspends repainting while many items change; EndUpdate below
                    // redraws once.
                    lv.BeginUpdate();
                    if (!update)
                    {
                        lv.Items.Clear();
                        foreach (string[] row in rows)
                        {
                            ListViewItem item = new ListViewItem(row);
                            lv.Items.Add(item);
                        }
                    }
                    else
                    {
                        foreach (string[] row in rows)
                        {
                            bool found = false;
                            for (int i = 0; i < lv.Items.Count; i++)
                            {
                                // The inner loop does not stop at the first match, so every item
                                // sharing the key is updated.
                                if (row[0] == lv.Items[i].SubItems[0].Text)
                                {
                                    found = true;
                                    for (int j = 1; j < row.Length; j++)
                                    {
                                        if (j < lv.Items[i].SubItems.Count)
                                        {
                                            lv.Items[i].SubItems[j].Text = row[j];
                                        }
                                        else
                                        {
                                            lv.Items[i].SubItems.Add(row[j]);
                                        }
                                    }
                                }
                            }
                            if (!found)
                            {
                                ListViewItem item = new ListViewItem(row);
                                lv.Items.Add(item);
                            }
                        }
                    }
                    lv.EndUpdate();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds or replaces one row keyed by columns[0], and overwrites columns[1] in the caller's
        /// array. A row with an existing key keeps that item's old sequence number and replaces the
        /// item at the same position. A new key gets the next number; for example, with 3 items,
        /// the new row's second cell becomes "4".
        /// </summary>
        public void AppendLv(ListView lv, string[] columns)
        {
            try
            {
                if (lv.InvokeRequired)
                {
                    DappendLV method = new DappendLV(this.AppendLv);
                    lv.Invoke(method, new object[] { lv, columns });
                }
                else
                {
                    for (int i = 0; i < lv.Items.Count; i++)
                    {
                        if (lv.Items[i].SubItems[0].Text == columns[0])
                        {
                            columns[1] = lv.Items[i].SubItems[1].Text;
                            ListViewItem item = new ListViewItem(columns);
                            lv.Items[i] = item;
                            return;
                        }
                    }
                    lv.BeginUpdate();
                    columns[1] = (lv.Items.Count + 1).ToString();
                    ListViewItem newItem = new ListViewItem(columns);
                    lv.Items.Add(newItem);
                    lv.EndUpdate();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes every item whose cell at index equals key, ignoring case, then renumbers the
        /// second column from 1. Walking from the end keeps the indexes of items not yet visited
        /// valid while items are removed. For example, removing the second of four items renumbers
        /// the rest 1, 2, 3. Nothing is renumbered when no item matched.
        /// </summary>
        public void RemoveLv(ListView lv, string key, int index)
        {
            try
            {
                if (lv.InvokeRequired)
                {
                    DremoveLV method = new DremoveLV(this.RemoveLv);
                    lv.Invoke(method, new object[] { lv, key, index });
                }
                else
                {
                    lv.BeginUpdate();
                    bool removed = false;
                    for (int i = lv.Items.Count - 1; i >= 0; i--)
                    {
                        if (lv.Items[i].SubItems[index].Text.ToLower() == key.ToLower())
                        {
                            lv.Items.Remove(lv.Items[i]);
                            removed = true;
                        }
                    }
                    if (removed)
                    {
                        for (int j = 0; j < lv.Items.Count; j++)
                        {
                            lv.Items[j].SubItems[1].Text = (j + 1).ToString();
                        }
                    }
                    lv.EndUpdate();
                }
            }
            catch
            {
            }
        }

        public void ClearLV(ListView lv)
        {
            if (lv.InvokeRequired)
            {
                DClearLV method = new DClearLV(this.ClearLV);
                lv.Invoke(method, new object[] { lv });
            }
            else
            {
                lv.Items.Clear();
            }
        }

        /// <summary>
        /// Checks each item whose trimmed cell at idIndex appears in str between semicolons, so str
        /// must be delimited at both ends; for example, ";a;b;" checks the items with ids a and b.
        /// It only sets Checked to true and never unchecks other items.
        /// </summary>
        public void CheckLV(ListView lv, string str, int idIndex)
        {
            if (lv.InvokeRequired)
            {
                DOCheckLV method = new DOCheckLV(this.CheckLV);
                lv.Invoke(method, new object[] { lv, str, idIndex });
            }
            else
            {
                foreach (ListViewItem item in lv.Items)
                {
                    if (str.IndexOf(";" + item.SubItems[idIndex].Text.Trim() + ";") >= 0)
                    {
                        item.Checked = true;
                    }
                }
            }
        }

        public void UpdateText(Label tb, string value)
        {
            if (tb.InvokeRequired)
            {
                DUpdateText method = new DUpdateText(this.UpdateText);
                tb.Invoke(method, new object[] { tb, value });
            }
            else
            {
                tb.Text = value;
            }
        }

        public void UpdateTextBox(TextBox tb, string value)
        {
            if (tb.InvokeRequired)
            {
                DUpdateTextBox method = new DUpdateTextBox(this.UpdateTextBox);
                tb.Invoke(method, new object[] { tb, value });
            }
            else
            {
                tb.Text = value;
            }
        }

        public void SetNum(NumericUpDown nm, int value)
        {
            if (nm.InvokeRequired)
            {
                DSetNum method = new DSetNum(this.SetNum);
                nm.Invoke(method, new object[] { nm, value });
            }
            else
            {
                // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside
                // Minimum to Maximum.
                nm.Value = value;
            }
        }

        public void SetCmIndex(ComboBox cb, int index)
        {
            if (cb.InvokeRequired)
            {
                DSetCmIndex method = new DSetCmIndex(this.SetCmIndex);
                cb.Invoke(method, new object[] { cb, index });
            }
            else
            {
                // An index of -1 clears the selection; any other index outside the item range
                // throws.
                cb.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Appends the value as a new item; it does not select it.
        /// </summary>
        public void SetCmValue(ComboBox cb, string value)
        {
            if (cb.InvokeRequired)
            {
                DSetCmValue method = new DSetCmValue(this.SetCmValue);
                cb.Invoke(method, new object[] { cb, value });
            }
            else
            {
                cb.Items.Add(value);
            }
        }

        public void ClearCombo(ComboBox cb)
        {
            if (cb.InvokeRequired)
            {
                DClearCombo method = new DClearCombo(this.ClearCombo);
                cb.Invoke(method, new object[] { cb });
            }
            else
            {
                // The data source is cleared first because Items cannot be modified while the
                // combo box is data-bound.
                cb.DataSource=null;
                cb.Items.Clear();
            }
        }

        public void EnableCheck(CheckBox cb, bool enabled)
        {
            if (cb.InvokeRequired)
            {
                DEnableCheck method = new DEnableCheck(this.EnableCheck);
                cb.Invoke(method, new object[] { cb, enabled });
            }
            else
            {
                cb.Enabled = enabled;
            }
        }

        public void CheckRB(RadioButton rb, bool check)
        {
            if (rb.InvokeRequired)
            {
                DCheckRb method = new DCheckRb(this.CheckRB);
                rb.Invoke(method, new object[] { rb, check });
            }
            else
            {
                rb.Checked = check;
            }
        }

        public void ChangeTab(TabControl tab, int idx)
        {
            if (tab.InvokeRequired)
            {
                DChangeTab method = new DChangeTab(this.ChangeTab);
                tab.Invoke(method, new object[] { tab, idx });
            }
            else
            {
                tab.SelectedIndex = idx;
            }
        }

        public void SetButton(Button btn, bool enabled)
        {
            if (btn.InvokeRequired)
            {
                DSetButton method = new DSetButton(this.SetButton);
                btn.Invoke(method, new object[] { btn, enabled });
            }
            else
            {
                btn.Enabled = enabled;
            }
        }

        /// <summary>
        /// Each private delegate mirrors the signature of the helper that re-invokes itself, so the
        /// Invoke argument arrays bind by position.
        /// </summary>
        private delegate void DChangeTab(TabControl tab, int idx);

        private delegate void DCheckRb(RadioButton rb, bool check);

        private delegate void DChecked(CheckBox cb, bool check);

        private delegate void DClearCombo(ComboBox cb);

        private delegate void DClearLV(ListView lv);

        private delegate void DEnableCheck(CheckBox cb, bool enabled);

        private delegate void DOCheckLV(ListView lv, string str, int idIndex);

        private delegate void DSetButton(Button btn, bool enabled);

        private delegate void DSetCmIndex(ComboBox cb, int index);

        private delegate void DSetCmValue(ComboBox cb, string value);

        private delegate void DSetNum(NumericUpDown nm, int value);

        private delegate void DUpdateText(Label tb, string value);

        private delegate void DUpdateTextBox(TextBox tb, string value);

        private delegate void DappendLV(ListView lv, string[] columns);

        private delegate void DremoveLV(ListView lv, string key, int index);

        private delegate void DupdateLV(ListView lv, List<string[]> rows, bool update);
    }
}
