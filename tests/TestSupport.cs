using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CrmServer;
using TelsaRel.Entity;

// The layers share one AppConfig and one database connection, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RenmeRix.Tests
{
    public abstract class TestBase
    {
        /// <summary>
        /// HOME points at a new temporary folder before the first AppConfig or DataManager use.
        /// </summary>
        static TestBase()
        {
            var home = Path.Combine(Path.GetTempPath(), "renmerix-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
        }

        protected static SQLite.Net.SQLiteConnection Db => DataManager.Instance.db;

        /// <summary>
        /// Signs in as customer `code` on a database; each test class uses its own code, so the
        /// rows of one never reach another.
        /// </summary>
        protected static void SignIn(int code, string dbName = "Shop")
        {
            AppConfig.Instance.AppUser = new vwPersonAppUser { Id = code, Code = code, UserName = "user" + code };
            AppConfig.Instance.AppUserDB = null;
            AppConfig.Instance.DBName = dbName;
            AppConfig.Instance.IsWorkOnLine = false;
        }

        /// <summary>
        /// A DataSet table with a column per property of T, as the web service fills it.
        /// </summary>
        protected static DataTable Table<T>(params T[] rows)
        {
            var props = typeof(T).GetProperties();
            var table = new DataTable(typeof(T).Name);
            foreach (var p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (var row in rows)
                table.Rows.Add(props.Select(p => p.GetValue(row) ?? DBNull.Value).ToArray());
            return table;
        }
    }

    /// <summary>
    /// The CRM and publish replacement, started once on a free loopback port with a copy of its
    /// data whose addresses point at that port.
    /// </summary>
    public static class Crm
    {
        static CrmData _data;
        public static string Url { get; private set; }

        public static CrmData Data
        {
            get { Use(); return _data; }
        }

        /// <summary>Points CRM_URL at the running replacement.</summary>
        public static void Use()
        {
            if (_data == null)
            {
                Url = "http://127.0.0.1:" + FreePort();
                var source = Path.Combine(AppContext.BaseDirectory, "data");
                var dir = Path.Combine(Path.GetTempPath(), "crm-data-" + Guid.NewGuid().ToString("N"));
                foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    var target = Path.Combine(dir, Path.GetRelativePath(source, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllText(target, File.ReadAllText(file).Replace("http://127.0.0.1:5080", Url));
                }
                _data = new CrmData(dir);
                Server.Create(Url, _data).StartAsync().Wait();
            }
            Environment.SetEnvironmentVariable("CRM_URL", Url + "/api");
        }

        /// <summary>Points CRM_URL at a loopback port where nothing listens.</summary>
        public static void UseStopped()
        {
            Environment.SetEnvironmentVariable("CRM_URL", "http://127.0.0.1:" + FreePort() + "/api");
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
