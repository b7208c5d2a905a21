/*
 * Runs a setup program's Main inside a separate application domain and drives its window from a
 * test. A Wizard makes the domain, creates a Driver inside it and forwards every call to it across
 * the domain boundary. The Driver starts Main on its own STA thread and finds the program's main
 * window. It then reads and works controls on that window's thread, and polls for pages, texts,
 * message boxes and exit. Each action that may open a modal dialog is queued rather than awaited,
 * so a later Answer or ChooseFolder can close the dialog and wait for the action to finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SetupTests
{
    /// <summary>
    /// Runs a setup program as its Main does, in an application domain of its own (its static state,
    /// its registry and event log on the test's host), and works its window as a user would.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        private readonly AppDomain domain;
        private readonly Driver driver;

        private Wizard(Host host, string argument)
        {
            // The program's build output becomes the new domain's base folder, and its .exe.config
            // becomes the configuration file, so the program loads its own assemblies and
            // settings.
            string bin = Path.Combine(Host.Root, host.Program, "bin", "Debug");
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = bin;
            setup.ConfigurationFile = Path.Combine(bin, host.Program + ".exe.config");
            // The Guid makes each domain's name unique when several wizards run for one program.
            domain = AppDomain.CreateDomain(host.Program + Guid.NewGuid(), null, setup);
            // Driver derives from MarshalByRefObject, so this returns a proxy: every driver call
            // below runs inside the program's domain.
            driver = (Driver)domain.CreateInstanceFromAndUnwrap(typeof(Driver).Assembly.Location, typeof(Driver).FullName);
            driver.Run(Path.Combine(bin, host.Program + ".exe"), argument, host.Folder);
        }

        /// <summary>
        /// start the program with its argument, the folder of Data.cab, on the host
        /// </summary>
        public static Wizard Start(Host host, string argument)
        {
            return new Wizard(host, argument);
        }

        public bool WaitForWindow() { return driver.WaitForWindow(); }
        public bool Exited { get { return driver.Exited; } }
        public bool WaitForExit(int seconds = 60)
        {
            bool exited = driver.WaitForExit(seconds);
            // A test fails here when Main threw, even if the program did exit in time.
            Assert.Null(driver.Crash);
            return exited;
        }

        /// <summary>click a button, check a radio button, toggle a check box</summary>
        public void Click(string control) { driver.Click(control); }
        public void Type(string control, string text) { driver.Type(control, text); }
        public string Text(string control) { return driver.Text(control); }
        public bool Visible(string control) { return driver.Visible(control); }
        public bool Enabled(string control) { return driver.Enabled(control); }
        public bool Checked(string control) { return driver.Checked(control); }
        public object Field(string name) { return driver.Field(name); }
        public object Static(string type, string name) { return driver.Static(type, name); }

        /// <summary>
        /// call a method of the window or of another class; returns its result, or null when it
        /// waits on a dialog
        /// </summary>
        public object Call(object type, string method, params object[] args) { return driver.Call(type, method, args); }


        public bool WaitFor(string control, string text, int seconds = 120) { return driver.WaitFor(control, text, seconds); }
        public bool WaitForPage(string page, int seconds = 120) { return driver.WaitForPage(page, seconds); }
        public bool WaitForEnabled(string control, int seconds = 120) { return driver.WaitForEnabled(control, seconds); }

        /// <summary>the text of the message box open or next, answered with the button</summary>
        public string Answer(DialogResult button, int seconds = 60) { return driver.Answer(button, seconds); }

        /// <summary>the folder browser open, answered with the folder</summary>
        public void ChooseFolder(string folder) { driver.ChooseFolder(folder); }

        /// <summary>a value under HKLM as the program sees it</summary>
        public object Value(string key, string name) { return driver.Value(key, name); }
        public void SetValue(string key, string name, string value) { driver.SetValue(key, name, value); }

        /// <summary>a property of a control, "" for the window</summary>
        public object Property(string control, string property) { return driver.Property(control, property); }

        /// <summary>the mouse moved with the left button down, on a control, "" for the window</summary>
        public void MouseMove(string control, int x, int y) { driver.MouseMove(control, x, y); }
        /// <summary>
        /// Value with a null name returns true for an existing key and null for a missing one, so
        /// only the key's existence is tested.
        /// </summary>
        public bool KeyExists(string key) { return driver.Value(key, null) != null; }

        public void Dispose()
        {
            // Close disposes the program's open forms and gives Main time to return before the
            // domain goes.
            driver.Close();
            try
            {
                // Unloading can fail with CannotUnloadAppDomainException, for instance when a
                // thread cannot be stopped; the test result stands, so that failure is ignored.
                AppDomain.Unload(domain);
            }
            catch (CannotUnloadAppDomainException)
            {
            }
        }
    }

    /// <summary>
    /// an object of the program's, made in its domain from its constructor's arguments
    /// </summary>
    [Serializable]
    public class New
    {
        /// <summary>
        /// Types are named as in Make: a name Type.GetType resolves, or a name inside the program's
        /// namespace.
        /// </summary>
        public readonly string Type;
        /// <summary>
        /// The class is serializable, so these arguments are copied into the program's domain and
        /// must be serializable themselves.
        /// </summary>
        public readonly object[] Args;

        public New(string type, params object[] args)
        {
            Type = type;
            Args = args;
        }
    }

    /// <summary>
    /// lives in the program's domain: runs its Main on a thread of its own and works its window
    /// </summary>
    public class Driver : MarshalByRefObject
    {
        /// <summary>
        /// The program's main window, set by WaitForWindow; every control lookup and every UI call
        /// goes through it.
        /// </summary>
        private Form form;
        /// <summary>
        /// exited and crash are written by the program's thread and read by polling threads, hence
        /// volatile.
        /// </summary>
        private volatile bool exited;
        private volatile string crash;
        /// <summary>
        /// Counts Application.Idle events; Settle waits for this count to grow.
        /// </summary>
        private volatile int idle;
        /// <summary>
        /// Starts true, so waits on done before any Start has run don't hang; Start sets it false
        /// until its action returns.
        /// </summary>
        private volatile bool done = true;
        private object result;

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public void Run(string exe, string argument, string host)
        {
            // the process runs the program: its path is the command line's first argument
            mono_runtime_set_main_args(2, new string[] { exe, argument });
            // These point the program's registry and event log into the host folder, and the
            // current directory is the host too.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(host, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(host, "eventlog"));
            Environment.SetEnvironmentVariable("Temp", Path.GetTempPath());
            Directory.SetCurrentDirectory(host);
            // Subscribed before Main starts, so the count covers the program's first idle.
            Application.Idle += (sender, e) => idle++;
            Thread main = new Thread(() =>
            {
                try
                {
                    // Main runs in this domain, so its static state lives and dies with the
                    // domain; its exception text is kept for Crash.
                    AppDomain.CurrentDomain.ExecuteAssembly(exe, new string[] { argument });
                }
                catch (Exception e)
                {
                    crash = e.ToString();
                }
                finally
                {
                    exited = true;
                }
            });
            // Windows Forms dialogs such as the folder browser need a single-threaded apartment;
            // as a background thread it never keeps the test process alive.
            main.SetApartmentState(ApartmentState.STA);
            main.IsBackground = true;
            main.Start();
        }

        public bool Exited
        {
            get { return exited; }
        }

        /// <summary>
        /// what the program's Main threw, null while it threw nothing
        /// </summary>
        public string Crash
        {
            get { return crash; }
        }

        public bool WaitForWindow()
        {
            return Until(30, () =>
            {
                foreach (Form open in OpenForms())
                {
                    // Only a visible form from the program's namespace counts; if Main returns
                    // first, exited ends the wait with form still null, and the check below
                    // returns false.
                    if (open.GetType().Namespace == "ElbeTix" && open.Visible)
                    {
                        form = open;
                        return true;
                    }
                }
                return exited;
            }) && form != null && Settle();
        }

        public bool WaitForExit(int seconds)
        {
            return Until(seconds, () => exited);
        }

        public void Click(string name)
        {
            Control control = Find(name);
            // Queued through Start, so a click that opens a modal dialog doesn't block the test;
            // any control that is neither radio button nor check box must be a Button.
            Start(() =>
            {
                if (control is RadioButton)
                    ((RadioButton)control).Checked = true;
                else if (control is CheckBox)
                    ((CheckBox)control).Checked = !((CheckBox)control).Checked;
                else
                    ((Button)control).PerformClick();
                return null;
            });
        }

        public void Type(string name, string text)
        {
            Control control = Find(name);
            // Invoke blocks until the UI thread has set the text, so the control's TextChanged
            // handlers have run when this returns.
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

        public bool Checked(string name)
        {
            Control control = Find(name);
            // Any control that is not a RadioButton is read as a CheckBox.
            return (bool)OnUi(() => control is RadioButton ? ((RadioButton)control).Checked : ((CheckBox)control).Checked);
        }

        public object Field(string name)
        {
            FieldInfo field = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            // A static field is read with no target; Plain turns values that can't cross the
            // domain boundary into their ToString text.
            return Plain(field.GetValue(field.IsStatic ? null : form));
        }

        public object Static(string type, string name)
        {
            Type t = Program().GetType("ElbeTix." + type);
            FieldInfo field = t.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            // A static field is tried first, then a static property of that name.
            return Plain(field != null ? field.GetValue(null) : t.GetProperty(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null, null));
        }

        public object Call(object type, string method, object[] args)
        {
            Type t = Program().GetType("ElbeTix." + (type is New ? ((New)type).Type : type));
            MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            // Static methods need no target; a New is built; the window's own type gets the live
            // window; any other type gets a fresh instance from its parameterless constructor.
            object target = m.IsStatic ? null : type is New ? Make(type) : form != null && t == form.GetType() ? form : Activator.CreateInstance(t);
            for (int i = 0; i < args.Length; i++)
            {
                // Arguments given as New are built here, in the program's domain; the caller's
                // array is overwritten in place.
                args[i] = Make(args[i]);
            }
            if (form == null || form.IsDisposed)
            {
                // With no live window there is no UI thread to queue on, so the call runs on this
                // thread and its exceptions reach the caller.
                return Plain(m.Invoke(target, args));
            }
            // If the method opens a dialog, Start returns false and the result is null; a thrown
            // exception comes back as the result, since Start keeps the inner exception.
            return Start(() => m.Invoke(target, args)) ? Plain(result) : null;
        }

        private object Make(object value)
        {
            New made = value as New;
            // Type.GetType handles framework and assembly-qualified names; a null result falls
            // back to the program's namespace.
            return made == null ? value : Activator.CreateInstance(System.Type.GetType(made.Type) ?? Program().GetType("ElbeTix." + made.Type), made.Args);
        }

        public bool WaitFor(string name, string text, int seconds)
        {
            // An exit ends the wait early and counts as failure: if the program exits at 5 seconds
            // of 120, this returns false at once.
            return Until(seconds, () => exited || Text(name) == text) && !exited;
        }

        public bool WaitForEnabled(string name, int seconds)
        {
            return Until(seconds, () => exited || Enabled(name)) && !exited;
        }

        public bool WaitForPage(string page, int seconds)
        {
            // The window's field named page must equal the given string.
            return Until(seconds, () => exited || page.Equals(Field("page"))) && !exited;
        }

        public string Answer(DialogResult button, int seconds)
        {
            Form box = null;
            if (!Until(seconds, () => (box = Dialog("MessageBoxForm")) != null))
            {
                throw new TimeoutException("no message box");
            }
            // The box's text is read from its private field before the box closes.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            // Setting DialogResult on a modal form closes it on its own thread.
            box.Invoke(new MethodInvoker(() => box.DialogResult = button));
            // Up to 10 seconds for this box to go, then up to 60 for the action that opened it to
            // finish, another box to open, or the program to exit.
            Until(10, () => Dialog("MessageBoxForm") != box);
            Until(60, () => done || Dialog("MessageBoxForm") != null || exited);
            Settle();
            return text;
        }

        public void ChooseFolder(string folder)
        {
            Form dialog = null;
            if (!Until(30, () => (dialog = Dialog("DialogForm")) != null))
            {
                throw new TimeoutException("no folder browser");
            }
            // The window's folder browser, so the chosen path is set on the object the program
            // reads after the dialog returns.
            FolderBrowserDialog browser = (FolderBrowserDialog)Field("panelSetupPath_Browser");
            dialog.Invoke(new MethodInvoker(() =>
            {
                // Both assignments run in one callback on the dialog's thread, so the path is in
                // place before the modal dialog returns.
                dialog.DialogResult = DialogResult.OK;
                browser.SelectedPath = folder;
            }));
            Until(60, () => done || Dialog("MessageBoxForm") != null || exited);
        }

        public void SetValue(string key, string name, string value)
        {
            // CreateSubKey opens the key, making any missing part of its path.
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                k.SetValue(name, value);
            }
        }

        public object Property(string name, string property)
        {
            object control = Find(name);
            // Only a public instance property of the control's runtime type is found.
            return Plain(OnUi(() => control.GetType().GetProperty(property).GetValue(control, null)));
        }

        public void MouseMove(string name, int x, int y)
        {
            Control control = Find(name);
            // OnMouseMove is protected, so it is called by reflection to raise the control's
            // MouseMove handlers with the left button down, no clicks and no wheel delta.
            MethodInfo m = typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic);
            Start(() => m.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 0, x, y, 0) }));
        }

        public object Value(string key, string name)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
            {
                if (k == null)
                {
                    return null;
                }
                // A null name asks only whether the key exists; a missing value gives null.
                return name == null ? (object)true : k.GetValue(name);
            }
        }

        public void Close()
        {
            if (exited)
            {
                return;
            }
            foreach (Form open in OpenForms())
            {
                // Each queued call captures its own form.
                Form f = open;
                try
                {
                    // BeginInvoke fails on a form whose handle is already gone; such forms are
                    // skipped.
                    f.BeginInvoke(new MethodInvoker(() => f.Dispose()));
                }
                catch (Exception)
                {
                }
            }
            // Up to 10 seconds for Main to return once its forms are disposed.
            Until(10, () => exited);
        }

        /// <summary>
        /// run on the window's thread; returns true when done, false when a dialog it opened waits
        /// </summary>
        private bool Start(Func<object> action)
        {
            done = false;
            // result is cleared so a call that never finishes leaves null, not the previous call's
            // value.
            result = null;
            form.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    result = action();
                }
                catch (TargetInvocationException e)
                {
                    result = e.InnerException;
                }
                done = true;
            }));
            // The wait ends early when the action opens a modal dialog: the queued callback then
            // hasn't returned, so done stays false and this returns false.
            Until(120, () => done || Dialog("MessageBoxForm") != null || Dialog("DialogForm") != null || exited);
            // Once done, the window must also reach idle within 30 seconds for this to return
            // true.
            return done && Settle();
        }

        /// <summary>
        /// wait until the window has handled what it was given: its message loop is idle
        /// </summary>
        private bool Settle()
        {
            // Success needs at least one Idle after this snapshot, meaning the message loop
            // emptied its queue; exit also ends the wait.
            int seen = idle;
            return Until(30, () => idle > seen || exited);
        }

        private Assembly Program()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // The program's assembly is the one holding this type; other loaded assemblies
                // lack it.
                if (assembly.GetType("ElbeTix.ReturnRolls") != null)
                {
                    return assembly;
                }
            }
            throw new InvalidOperationException("the program is not loaded");
        }

        private static object Plain(object value)
        {
            // Null, serializable values and MarshalByRefObject proxies cross the domain boundary;
            // anything else returns as its ToString text.
            return value == null || value.GetType().IsSerializable || value is MarshalByRefObject ? value : value.ToString();
        }

        private Form Dialog(string typeName)
        {
            foreach (Form open in OpenForms())
            {
                // A substring of the type name is matched, and only visible forms count; the first
                // match wins.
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
                // The collection is copied because the UI thread can open or close forms
                // meanwhile; if that breaks the enumeration, the forms gathered so far are
                // returned.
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

        /// <summary>
        /// a control of the window by its field's name, "" for the window
        /// </summary>
        private Control Find(string name)
        {
            if (name == "")
            {
                return form;
            }
            // Controls are found by the window's field name, public or not, not by Control.Name.
            return (Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private object OnUi(Func<object> action)
        {
            // Invoke blocks until the UI thread has run the action and returns its value; an
            // exception there reaches the caller.
            return form.Invoke(action);
        }

        private static bool Until(int seconds, Func<bool> condition)
        {
            // Polls every 100 ms, about 300 checks over 30 seconds, and checks once more after the
            // deadline, so a zero wait still tests the condition once.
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
