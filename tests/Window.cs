using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Norsafen.DeviceEmulator.Tests
{
    /// <summary>
    /// The emulator's window as a user meets it: its controls, read and used on its UI thread.
    /// </summary>
    public class Window
    {
        public readonly EmulatorForm Form;

        public Window(EmulatorForm form)
        {
            Form = form;
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; !condition(); i++)
            {
                if (i == 200)
                {
                    throw new TimeoutException("condition not met in 10 s");
                }
                Thread.Sleep(50);
            }
        }

        public T Ui<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void Ui(Action act)
        {
            Form.Invoke(act);
        }

        /// <summary>
        /// For a step that may open a modal dialog: queued on the UI thread, and done, or waiting on
        /// its dialog, when this returns.
        /// </summary>
        public void Later(Action act)
        {
            Form.BeginInvoke(act);
            Ui(() => 0);
        }

        public T Control<T>(string name)
        {
            return (T)typeof(EmulatorForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public bool Connected
        {
            get { return Ui(() => Control<bool>("deviceIsConnected")); }
        }

        public void Choose(string device)
        {
            Later(() => Control<ComboBox>("deviceComboBox").SelectedItem = device);
        }

        public void Click(string button)
        {
            Later(() => Control<Button>(button).PerformClick());
        }

        /// <summary>
        /// Double-clicks the action's row in the Actions list.
        /// </summary>
        public void Emulate(string action)
        {
            Later(() =>
            {
                DataGridView grid = Control<DataGridView>("actionsDataGridView");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => action.Equals(r.Cells[0].Value));
                grid.ClearSelection();
                row.Selected = true;
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row.Index) });
            });
        }

        /// <summary>
        /// Opens the Actions Log's context menu and chooses the item.
        /// </summary>
        public void LogMenu(string item)
        {
            Later(() => Control<ContextMenuStrip>("logContextMenuStrip").Show(Control<DataGridView>("logDataGridView"), 20, 40));
            Later(() => Control<ToolStripMenuItem>(item).PerformClick());
        }

        /// <summary>
        /// The modal dialog that is open, once it is.
        /// </summary>
        public Form Dialog()
        {
            WaitFor(() => OpenDialog() != null);
            return OpenDialog();
        }

        private Form OpenDialog()
        {
            return Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Visible));
        }

        /// <summary>
        /// Presses the button of the open dialog that reads as given.
        /// </summary>
        public void Answer(string button)
        {
            Form dialog = Dialog();
            Later(() => Controls(dialog).OfType<Button>().First(b => b.Text == button).PerformClick());
            // Once the dialog's loop has ended, the step that opened it runs on to its end first.
            WaitFor(() => !dialog.Modal);
            Thread.Sleep(200);
            Ui(() => 0);
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                {
                    yield return grandChild;
                }
            }
        }

        public string[][] Rows(string grid)
        {
            return Ui(() => Control<DataGridView>(grid).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray()).ToArray());
        }

        public Dictionary<string, string> States()
        {
            return Rows("stateDataGridView").ToDictionary(r => r[0], r => r[1]);
        }

        public string[] LastLogRow()
        {
            return Rows("logDataGridView").Last();
        }
    }
}
