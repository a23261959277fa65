// Stand-in for MediaPortal's MediaPortal.Services (the host program is not rebuilt): the service
// registry, holding a log that writes to the console.
using System;
using System.Collections.Generic;

namespace MediaPortal.Services
{
    public enum LogType { WebEPG }

    public interface ILog
    {
        void Info(LogType type, string format, params object[] arg);
        void Error(LogType type, string format, params object[] arg);
    }

    public class GlobalServiceProvider
    {
        public static readonly GlobalServiceProvider Instance = new GlobalServiceProvider();
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        private GlobalServiceProvider()
        {
            _services[typeof(ILog)] = new ConsoleLog();
        }

        public T Get<T>()
        {
            return (T)_services[typeof(T)];
        }

        /// <summary>
        /// Writes to the console, where MediaPortal's log service writes to its log files.
        /// </summary>
        private class ConsoleLog : ILog
        {
            public void Info(LogType type, string format, params object[] arg) { GUI.Library.Log.Write(type + " Info", format, arg); }
            public void Error(LogType type, string format, params object[] arg) { GUI.Library.Log.Write(type + " Error", format, arg); }
        }
    }
}
