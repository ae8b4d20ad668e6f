// Stand-in: replacement of the SQLite.Net-PCL API that the project calls (that library is not
// served by NuGet). The work is handed on to sqlite-net-pcl.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using SQLite.Net.Interop;

namespace SQLite.Net
{
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        /// <summary>
        /// sqlite-net only knows its own attributes, so each loaded type that marks its Id with
        /// SQLite.Net's PrimaryKey / AutoIncrement is mapped here with the implicit key flags;
        /// sqlite-net keeps that mapping for every later call.
        /// </summary>
        public SQLiteConnection(ISQLitePlatform sqlitePlatform, string databasePath)
            : base(databasePath)
        {
            var users = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(n => n.Name == typeof(SQLiteConnection).Assembly.GetName().Name));
            foreach (var type in users.SelectMany(a => a.GetTypes()))
            {
                var props = type.GetProperties();
                if (props.Any(p => p.GetCustomAttribute<Attributes.PrimaryKeyAttribute>() != null))
                    GetMapping(type, SQLite.CreateFlags.ImplicitPK
                        | (props.Any(p => p.GetCustomAttribute<Attributes.AutoIncrementAttribute>() != null) ? SQLite.CreateFlags.AutoIncPK : SQLite.CreateFlags.None));
            }
        }

        public int InsertOrReplaceAll(IEnumerable objects)
        {
            return InsertAll(objects, "OR REPLACE");
        }
    }
}

namespace SQLite.Net.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute
    {
    }
}

namespace SQLite.Net.Interop
{
    public interface ISQLitePlatform
    {
    }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroidN : ISQLitePlatform
    {
    }
}
