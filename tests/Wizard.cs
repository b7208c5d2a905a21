using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SetupTests
{
    /// <summary>
    /// Runs a setup program as its Main does, in an application domain of its own (its static state,
    /// its registry folder and event log folder), and drives its window as a user would.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        private readonly AppDomain domain;
        private readonly Driver driver;

        public readonly string Host;
        public readonly string Registry;

        private Wizard(string program, string host, string argument)
        {
            Host = host;
            Registry = Path.Combine(host, "registry");
            string bin = Path.Combine(Paths.Root, program, "bin", "Debug");
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = bin;
            setup.ConfigurationFile = Path.Combine(bin, program + ".exe.config");
            domain = AppDomain.CreateDomain(program + Guid.NewGuid(), null, setup);
            driver = (Driver)domain.CreateInstanceFromAndUnwrap(typeof(Driver).Assembly.Location, typeof(Driver).FullName);
            driver.Run(Path.Combine(bin, program + ".exe"), argument, Registry, Path.Combine(host, "eventlog"));
        }

        /// <summary>
        /// start the program with the folder that holds its Data.cab, on the host folder
        /// </summary>
        public static Wizard Start(string program, string host, string cabFolder)
        {
            return new Wizard(program, host, cabFolder);
        }

        public bool WaitForWindow()
        {
            return driver.WaitForWindow();
        }

        public bool Exited
        {
            get { return driver.Exited; }
        }

        public bool WaitForExit()
        {
            return driver.WaitForExit();
        }

        public void Click(string control)
        {
            driver.Click(control);
        }

        public void Type(string control, string text)
        {
            driver.Type(control, text);
        }

        public string Text(string control)
        {
            return driver.Text(control);
        }

        public bool Visible(string control)
        {
            return driver.Visible(control);
        }

        public bool Enabled(string control)
        {
            return driver.Enabled(control);
        }

        public object Field(string name)
        {
            return driver.Field(name);
        }

        public object Call(string type, string method, params object[] args)
        {
            return driver.Call(type, method, args);
        }

        public bool WaitFor(string control, string text, int seconds = 60)
        {
            return driver.WaitFor(control, text, seconds);
        }

        /// <summary>
        /// the text of the next message box, answered with the button
        /// </summary>
        public string Answer(DialogResult button, int seconds = 60)
        {
            return driver.Answer(button, seconds);
        }

        /// <summary>
        /// the dialog of that type open, answered after setting its property
        /// </summary>
        public void AnswerDialog(string property, object value, DialogResult button)
        {
            driver.AnswerDialog(property, value, button);
        }

        public string Log()
        {
            return driver.Log();
        }

        public string Threads() { return driver.Threads(); }

        public string Dump(string control)
        {
            return driver.Dump(control);
        }

        public void Dispose()
        {
            driver.Close();
            try
            {
                AppDomain.Unload(domain);
            }
            catch (CannotUnloadAppDomainException)
            {
            }
        }
    }

    /// <summary>
    /// lives in the program's domain: starts its Main and works its window on its own thread
    /// </summary>
    public class Driver : MarshalByRefObject
    {
        private Form form;
        private Thread main;
        private volatile bool exited;
        private volatile int idle;
        private string eventLog;

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public void Run(string exe, string argument, string registry, string eventLog)
        {
            this.eventLog = eventLog;
            // the process runs the program: its path is the command line's first argument, as Main's is
            mono_runtime_set_main_args(2, new string[] { exe, argument });
            Application.Idle += (sender, e) => idle++;
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + eventLog);
            main = new Thread(() =>
            {
                try
                {
                    AppDomain.CurrentDomain.ExecuteAssembly(exe, new string[] { argument });
                }
                finally
                {
                    exited = true;
                }
            });
            main.SetApartmentState(ApartmentState.STA);
            main.IsBackground = true;
            main.Start();
        }

        public bool Exited
        {
            get { return exited; }
        }

        public bool WaitForWindow()
        {
            return Until(30, () =>
            {
                foreach (Form open in OpenForms())
                {
                    if (open.GetType().Namespace == "ElbeTix" && open.Visible)
                    {
                        form = open;
                        return true;
                    }
                }
                return exited;
            }) && form != null && Settle();
        }

        /// <summary>
        /// wait until the window has handled what it was given: its message loop is idle
        /// </summary>
        private bool Settle()
        {
            int seen = idle;
            return Until(30, () => idle > seen || exited);
        }

        public bool WaitForExit()
        {
            return Until(60, () => exited);
        }

        /// <summary>
        /// click the control; returns when the click is handled or a dialog it opened waits
        /// </summary>
        public void Click(string name)
        {
            Control control = Find(name);
            bool done = false;
            form.BeginInvoke(new MethodInvoker(() =>
            {
                if (control is RadioButton)
                    ((RadioButton)control).Checked = true;
                else if (control is CheckBox)
                    ((CheckBox)control).Checked = !((CheckBox)control).Checked;
                else if (control is Button)
                    ((Button)control).PerformClick();
                done = true;
            }));
            Until(60, () => done || Dialog("MessageBoxForm") != null || Dialog("FolderBrowser") != null || exited);
            if (done)
            {
                Settle();
            }
        }

        public void Type(string name, string text)
        {
            Control control = Find(name);
            OnUi(() => control.Text = text);
        }

        public string Text(string name)
        {
            Control control = Find(name);
            return (string)OnUi(() => control.Text);
        }

        public bool Visible(string name)
        {
            Control control = Find(name);
            return (bool)OnUi(() => control.Visible);
        }

        public bool Enabled(string name)
        {
            Control control = Find(name);
            return (bool)OnUi(() => control.Enabled);
        }

        public object Field(string name)
        {
            FieldInfo field = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return field.GetValue(field.IsStatic ? null : form);
        }

        public object Call(string type, string method, object[] args)
        {
            Type t = form.GetType().Assembly.GetType("ElbeTix." + type);
            MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            object target = m.IsStatic ? null : (t == form.GetType() ? form : Activator.CreateInstance(t));
            return OnUi(() => m.Invoke(target, args));
        }

        public bool WaitFor(string name, string text, int seconds)
        {
            return Until(seconds, () => Text(name) == text);
        }

        public string Answer(DialogResult button, int seconds)
        {
            Form box = null;
            if (!Until(seconds, () => (box = Dialog("MessageBoxForm")) != null))
            {
                throw new TimeoutException("no message box");
            }
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            OnUi(() => box.DialogResult = button, box);
            Until(10, () => Dialog("MessageBoxForm") != box);
            Settle();
            return text;
        }

        public void AnswerDialog(string property, object value, DialogResult button)
        {
            Form dialog = null;
            if (!Until(30, () => (dialog = Dialog("FolderBrowserDialog")) != null))
            {
                throw new TimeoutException("no dialog");
            }
            FieldInfo owner = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            object component = owner != null ? owner.GetValue(dialog) : null;
            OnUi(() =>
            {
                if (component != null)
                    component.GetType().GetProperty(property).SetValue(component, value, null);
                dialog.DialogResult = button;
                return null;
            }, dialog);
        }

        public string Threads()
        {
            string r = "";
            foreach (string n in new[] { "copyFile", "pro" })
            {
                FieldInfo f = form.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic);
                Thread t = (Thread)f.GetValue(form);
                r += n + "=" + (t == null ? "null" : t.ThreadState.ToString()) + " ";
            }
            return r;
        }

        public string Dump(string name)
        {
            Control p = Find(name);
            return (string)OnUi(() =>
            {
                string r = "bounds " + p.Bounds + " vis " + p.Visible + " handle " + p.IsHandleCreated + " parent " + p.Parent.Name + "\n";
                foreach (Control c in p.Controls) r += "  " + c.Name + " " + c.Visible + " " + c.Bounds + " h=" + c.IsHandleCreated + " t=" + c.Text + "\n";
                foreach (Control c in p.Parent.Controls) r += " F " + c.Name + " " + c.Visible + " " + c.Bounds + "\n";
                return r;
            });
        }

        /// <summary>
        /// the event log entries the program wrote, one per line
        /// </summary>
        public string Log()
        {
            List<string> entries = new List<string>();
            if (Directory.Exists(eventLog))
            {
                foreach (string file in Directory.GetFiles(eventLog, "*.log", SearchOption.AllDirectories))
                {
                    entries.Add(File.ReadAllText(file));
                }
            }
            return string.Join("\n", entries.ToArray());
        }

        public void Close()
        {
            if (exited)
            {
                return;
            }
            foreach (Form open in OpenForms())
            {
                Form f = open;
                try
                {
                    f.BeginInvoke(new MethodInvoker(() => f.Dispose()));
                }
                catch (Exception)
                {
                }
            }
            Until(10, () => exited);
        }

        private Form Dialog(string typeName)
        {
            foreach (Form open in OpenForms())
            {
                if (open.GetType().Name.IndexOf(typeName, StringComparison.Ordinal) >= 0 && open.Visible)
                {
                    return open;
                }
            }
            return null;
        }

        private static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            try
            {
                foreach (Form open in Application.OpenForms)
                {
                    forms.Add(open);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return forms;
        }

        private Control Find(string name)
        {
            FieldInfo field = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (Control)field.GetValue(form);
        }

        private object OnUi(Func<object> action, Control on = null)
        {
            return (on ?? form).Invoke(action);
        }

        private static bool Until(int seconds, Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return condition();
        }
    }
}
