// Stand-in for MediaPortal's MediaPortal.GUI.Library (the host program is not rebuilt): windows
// load their skin file and hold their controls (label, visibility, position); nothing is rendered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace MediaPortal.GUI.Library
{
    public interface ISetupForm
    {
        string PluginName();
        string Description();
        string Author();
        void ShowPlugin();
        bool CanEnable();
        int GetWindowId();
        bool DefaultEnabled();
        bool HasSetup();
        bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
    }

    public interface IPlugin
    {
        void Start();
        void Stop();
    }

    public interface IWakeable
    {
        DateTime GetNextEvent(DateTime time);
        bool DisallowShutdown();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginIconsAttribute : Attribute
    {
        /// <summary>Names the plugin's embedded icons; nothing is rendered here.</summary>
        public PluginIconsAttribute(string activatedResourceName, string deactivatedResourceName) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SkinControlAttribute : Attribute
    {
        public int ID { get; private set; }

        public SkinControlAttribute(int id)
        {
            ID = id;
        }
    }

    public class Action
    {
        public enum ActionType { ACTION_SELECT_ITEM = 7 }
    }

    /// <summary>
    /// Each line goes to the console here, unlike MediaPortal's Log, which writes to its log files.
    /// </summary>
    public static class Log
    {
        public static void Info(string format, params object[] arg) { Write("Info", format, arg); }
        public static void Debug(string format, params object[] arg) { Write("Debug", format, arg); }
        public static void Error(string format, params object[] arg) { Write("Error", format, arg); }

        internal static void Write(string level, string format, object[] arg)
        {
            Console.WriteLine("[{0}] {1}", level, arg == null || arg.Length == 0 ? format : string.Format(format, arg));
        }
    }

    public static class GUIGraphicsContext
    {
        /// <summary>The folder of the skin files, set by the host.</summary>
        public static string Skin = "";
    }

    public class GUIControl
    {
        public int GetID { get; set; }
        public string Label { get; set; }
        public bool IsVisible { get; set; }
        public int YPosition { get; set; }

        public GUIControl()
        {
            Label = "";
            IsVisible = true;
        }

        /// <summary>Sets the label of a control of the window registered under windowId, if any.</summary>
        public static void SetControlLabel(int windowId, int controlId, string label)
        {
            GUIWindow window = GUIWindowManager.GetWindow(windowId);
            GUIControl control = window == null ? null : window.GetControl(controlId);
            if (control != null)
                control.Label = label;
        }
    }

    public class GUIButtonControl : GUIControl { }

    public class GUILabelControl : GUIControl { }

    public class GUIWindow
    {
        public readonly List<GUIControl> Children = new List<GUIControl>();

        public virtual int GetID { get; set; }

        public virtual bool Init()
        {
            return true;
        }

        /// <summary>
        /// Reads a skin file (window, controls of type button or label with id, posY and label),
        /// creates its controls and fills each field marked [SkinControl(id)].
        /// </summary>
        public bool Load(string skinFileName)
        {
            if (!File.Exists(skinFileName))
                return false;
            XmlDocument skin = new XmlDocument();
            skin.Load(skinFileName);
            Children.Clear();
            foreach (XmlElement node in skin.SelectNodes("/window/controls/control"))
            {
                // Only button and label controls are made here, and any other skin type becomes a
                // label, whereas MediaPortal builds a control of each type its skins define.
                GUIControl control = node["type"].InnerText == "button" ? new GUIButtonControl() : (GUIControl)new GUILabelControl();
                control.GetID = int.Parse(node["id"].InnerText, CultureInfo.InvariantCulture);
                if (node["posY"] != null)
                    control.YPosition = int.Parse(node["posY"].InnerText, CultureInfo.InvariantCulture);
                if (node["label"] != null)
                    control.Label = node["label"].InnerText;
                Children.Add(control);
            }
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    SkinControlAttribute attribute = (SkinControlAttribute)Attribute.GetCustomAttribute(field, typeof(SkinControlAttribute));
                    GUIControl control = attribute == null ? null : GetControl(attribute.ID);
                    if (control != null && field.FieldType.IsInstanceOfType(control))
                        field.SetValue(this, control);
                }
            }
            return true;
        }

        public GUIControl GetControl(int controlId)
        {
            return Children.Find(c => c.GetID == controlId);
        }

        /// <summary>What MediaPortal does when the user selects a control of this window.</summary>
        public void Click(int controlId)
        {
            OnClicked(controlId, GetControl(controlId), Action.ActionType.ACTION_SELECT_ITEM);
        }

        internal void PageLoad()
        {
            OnPageLoad();
        }

        protected virtual void OnPageLoad() { }

        protected virtual void OnClicked(int controlId, GUIControl control, Action.ActionType actionType) { }

        public virtual void Process() { }
    }

    public static class GUIWindowManager
    {
        private static readonly Dictionary<int, GUIWindow> _windows = new Dictionary<int, GUIWindow>();
        private static readonly Stack<int> _previous = new Stack<int>();

        public static int ActiveWindow { get; private set; }

        public static void Add(GUIWindow window)
        {
            _windows[window.GetID] = window;
        }

        public static GUIWindow GetWindow(int windowId)
        {
            GUIWindow window;
            return _windows.TryGetValue(windowId, out window) ? window : null;
        }

        /// <summary>Makes the window active and loads its page.</summary>
        public static void ActivateWindow(int windowId)
        {
            // The window being left gets no deinit here and the new one is not reinitialised,
            // unlike MediaPortal's window manager; an id that was never added throws here on the
            // null window.
            _previous.Push(ActiveWindow);
            ActiveWindow = windowId;
            GetWindow(windowId).PageLoad();
        }

        public static void ShowPreviousWindow()
        {
            // Only the active id goes back here, and no page of the previous window is loaded,
            // unlike MediaPortal, which shows that window again.
            ActiveWindow = _previous.Count > 0 ? _previous.Pop() : 0;
        }
    }
}
