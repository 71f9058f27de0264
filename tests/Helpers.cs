using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _4Plug;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _4Plug.Tests
{
    /// <summary>
    /// A custom folder and its disabled folder under a fresh temporary folder, with the program's
    /// 4Plug.Settings pointing at them, and the main window over them.
    /// </summary>
    public class Env : IDisposable
    {
        public readonly string Root, Custom, Disabled;
        public Form1 Form;

        public static string SettingsFile { get { return Path.Combine(Application.StartupPath, "4Plug.Settings"); } }
        public static string DontUpdate { get { return Path.Combine(Application.StartupPath, "dontupdate.txt"); } }

        public Env(string extraSettings = "")
        {
            Root = Path.Combine(Path.GetTempPath(), "4plug-" + Guid.NewGuid().ToString("N"));
            Custom = Path.Combine(Root, "custom") + Path.DirectorySeparatorChar;
            Disabled = Path.Combine(Root, "custom_") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Custom);
            Directory.CreateDirectory(Disabled);
            File.WriteAllText(SettingsFile, "CustomPath|" + Custom + "\r\nUninstalledPath|" + Disabled + "\r\n" + extraSettings);
            if (extraSettings == "")
                File.WriteAllText(DontUpdate, "");
            // Completed events of the program's workers and web clients come back through the
            // message loop, as they do in the running program.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// Makes a plug-in folder: each name is a file, relative to it, and gets its text.
        /// </summary>
        public static string Plugin(string parent, string name, params string[] files)
        {
            string dir = Path.Combine(parent, name);
            for (int i = 0; i < files.Length; i += 2)
            {
                string file = Path.Combine(dir, files[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, files[i + 1]);
            }
            return dir;
        }

        public Form1 Open()
        {
            Form = new Form1();
            Form.Show();
            Application.DoEvents();
            return Form;
        }

        public Control List { get { return Form.Controls.OfType<TableFlowControl>().Single(); } }

        /// <summary>
        /// Clicks an item of the main menu, or the Refresh button beside it.
        /// </summary>
        public void Menu(string item)
        {
            ToolStripItemCollection bar = Form.Controls.OfType<StatusStrip>().Single().Items;
            if (item == "tsRefresh")
                ((ToolStripSplitButton)bar[item]).PerformButtonClick();
            else
                ((ToolStripSplitButton)bar["tsMenu"]).DropDownItems[item].PerformClick();
        }

        public HudBaseControl Entry(string name)
        {
            return List.Controls.OfType<HudBaseControl>().SingleOrDefault(c => c.GetPluginName() == name);
        }

        /// <summary>
        /// The list as it reads: headers as "# text", entries as their names.
        /// </summary>
        public string[] Rows()
        {
            return List.Controls.Cast<Control>().Select(c => c is hSeparator ? "# " + c.Text : ((HudBaseControl)c).GetPluginName()).ToArray();
        }

        public void Dispose()
        {
            if (Form != null)
                Form.Dispose();
            File.Delete(SettingsFile);
            File.Delete(DontUpdate);
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>
    /// An HTTP server on this machine that serves Files by path and notes every request.
    /// </summary>
    public class Server : IDisposable
    {
        public readonly string Url;
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Requests = new List<string>();
        private HttpListener listener = new HttpListener();

        public Server()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            listener.BeginGetContext(Serve, null);
        }

        private void Serve(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(ar); } catch { return; }
            listener.BeginGetContext(Serve, null);
            string path = context.Request.Url.AbsolutePath.TrimStart('/');
            lock (Requests) Requests.Add(path);
            byte[] body;
            if (Files.TryGetValue(path, out body))
                context.Response.OutputStream.Write(body, 0, body.Length);
            else
                context.Response.StatusCode = 404;
            context.Response.Close();
        }

        public bool Asked(string path)
        {
            lock (Requests) return Requests.Contains(path);
        }

        public static byte[] Zip(params string[] files)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create))
                    for (int i = 0; i < files.Length; i += 2)
                        using (StreamWriter w = new StreamWriter(zip.CreateEntry(files[i]).Open()))
                            w.Write(files[i + 1]);
                return ms.ToArray();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public static class UI
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field.GetValue(o);
            }
        }

        /// <summary>
        /// Raises a protected On... event method, as a click or key press on the control would.
        /// </summary>
        public static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        public static void Click(Control c)
        {
            Raise(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        /// <summary>
        /// Runs action; every modal window it opens is handed to answer, which must close it.
        /// </summary>
        public static void Modal(Action action, Action<Form> answer)
        {
            List<Form> seen = new List<Form>();
            Exception failed = null;
            EventHandler idle = (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && !seen.Contains(f))
                    {
                        seen.Add(f);
                        // The program may swallow what the answer throws, so it is kept here.
                        try { answer(f); }
                        catch (Exception ex) { failed = failed ?? ex; f.Close(); }
                    }
            };
            // A window opened inside DoEvents gets no Idle under Mono, but timer ticks still come.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += idle;
            timer.Start();
            Application.Idle += idle;
            try { action(); }
            finally { Application.Idle -= idle; timer.Dispose(); }
            if (failed != null)
                throw failed;
        }

        /// <summary>
        /// Answers a message box by its button text and returns its message.
        /// </summary>
        public static void Press(Form box, string button, List<string> messages)
        {
            messages.Add((string)Field(box, "msgbox_text"));
            ((Button[])Field(box, "buttons")).Single(b => b != null && b.Text.Replace("&", "") == button).PerformClick();
        }

        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }
    }
}
