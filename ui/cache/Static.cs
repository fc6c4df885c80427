/*
 * Reads appSettings values: a client name, a window background brush, and a client object built
 * once from that name, plus a shared thread-safe session dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Windows.Media;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.cache
{
    public static class Storage
    {
        public static string Name
        {
            get { return ConfigurationManager.AppSettings["client"]; }
        }
    }

    public static class BacgroundColor
    {
        public static SolidColorBrush bacgroundColor
        {
            get
            {
                var converter = new BrushConverter();
                // Parses the setting again on every read, so each call returns a new brush.
                return (SolidColorBrush) converter.ConvertFromString(ConfigurationManager.AppSettings["backgroundWindow"]);
            }
        }
    }

    public static class Static
    {
        /// <summary>
        /// Set once, on first use of this class, so a later change to the "client" setting doesn't
        /// reach it.
        /// </summary>
        public static CoreClient CoreClient = new CoreClient() {name = Storage.Name};
    }

    public static class Cache
    {
        public static ConcurrentDictionary<string, Object> SessionCache 
            = new ConcurrentDictionary<string, Object>();
    }

}
