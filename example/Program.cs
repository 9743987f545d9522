using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HTTPSFileUtility;

namespace Example
{
    /// <summary>
    /// Does with the two parts what the launcher's form program does: starts the memory control,
    /// reads the saved launch entries and numbers the tab order of a form.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            new RuntimeMemoryControl(1000);
            foreach (string line in File.ReadAllLines(args[0]))
            {
                OperatingArgs entry = new OperatingArgs(line);
                Console.WriteLine(entry.APPLICATION + " - " + entry.LAUNCH_MODE);
                Console.WriteLine("  " + (entry.FILE_PATH + " " + entry.EXECUTING_PARAMETERS_FOR_PROCESS + string.Join(" ", entry.URLS_TO_OPEN)).TrimEnd());
            }

            // Added out of their visual order; the panel holds controls of its own.
            Form form = new Form { Size = new Size(600, 300) };
            Panel panel = new Panel { Name = "panel", Bounds = new Rectangle(10, 80, 400, 150) };
            panel.Controls.Add(new Button { Name = "saveButton", Bounds = new Rectangle(200, 100, 80, 25) });
            panel.Controls.Add(new TextBox { Name = "addressesBox", Bounds = new Rectangle(10, 10, 300, 20) });
            form.Controls.Add(panel);
            form.Controls.Add(new TextBox { Name = "pathBox", Bounds = new Rectangle(120, 40, 300, 20) });
            form.Controls.Add(new Label { Name = "pathLabel", Bounds = new Rectangle(10, 40, 100, 20) });
            form.Controls.Add(new TextBox { Name = "applicationBox", Bounds = new Rectangle(120, 10, 300, 20) });
            form.Controls.Add(new Label { Name = "applicationLabel", Bounds = new Rectangle(10, 10, 100, 20) });
            TabIndexer.TabIndexer.SetTabIndexes(form);
            PrintTabOrder(form, "");
        }

        static void PrintTabOrder(Control parent, string indent)
        {
            foreach (Control control in parent.Controls.Cast<Control>().OrderBy(c => c.TabIndex))
            {
                Console.WriteLine(indent + control.TabIndex + " " + control.Name);
                PrintTabOrder(control, indent + "  ");
            }
        }
    }
}
