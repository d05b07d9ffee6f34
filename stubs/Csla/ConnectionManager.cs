// Stand-in for Csla.Data.ConnectionManager (outside code that can't be had): nested managers of
// one connection string share one open connection, closed when the last of them is disposed.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace Csla.Data
{
    public class ConnectionManager<C> : IDisposable where C : IDbConnection, new()
    {
        [ThreadStatic]
        private static Dictionary<string, ConnectionManager<C>> _managers;

        private readonly string _name;
        private int _refCount;

        private ConnectionManager(string name)
        {
            var settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named " + name + " in the application's config file.");
            _name = name;
            Connection = new C();
            Connection.ConnectionString = settings.ConnectionString;
            Connection.Open();
        }

        public C Connection { get; private set; }

        /// <summary>
        /// The manager of the connection string of this name in the app's config file.
        /// </summary>
        public static ConnectionManager<C> GetManager(string name)
        {
            if (_managers == null)
                _managers = new Dictionary<string, ConnectionManager<C>>();
            ConnectionManager<C> manager;
            if (!_managers.TryGetValue(name, out manager))
            {
                manager = new ConnectionManager<C>(name);
                _managers.Add(name, manager);
            }
            manager._refCount++;
            return manager;
        }

        public void Dispose()
        {
            if (--_refCount > 0)
                return;
            _managers.Remove(_name);
            Connection.Dispose();
        }
    }
}
