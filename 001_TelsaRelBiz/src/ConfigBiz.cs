/*
 * Reads configuration values either from the database through ConfigDao or from a Config.json
 * file. Plain insert, update, delete and list calls also forward to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;
using System.IO;
using Newtonsoft.Json;

namespace TelsaRel.Biz
{
    public class ConfigBiz
    {
        private ConfigDao dao;

        public ConfigBiz()
        {
            this.dao = new ConfigDao();
        }

        public void Insert(Config b)
        {
            this.dao.Insert(b);

        }

        public void Update(Config b)
        {
            this.dao.Update(b);
        }

        public void Delete(Config b)
        {
            this.dao.Delete(b);
        }

        public List<Config> GetAll()
        {
            return this.dao.GetAll();
        }

        public string GetConfigValue(string name)
        {
            return this.dao.GetConfigValue(name);
        }

        /// <summary>
        /// Reads Config.json directly under path, deserializes it as a list of Config and returns
        /// the Value whose Name matches exactly, or an empty string if none does.
        /// </summary>
        public string GetConfigValueFromJsonFile(string path, string name)
        {
            try
            {
                // SingleOrDefault throws when two entries share the name. That error, like a
                // missing file or invalid JSON, is caught and becomes an empty string, so failure
                // and absence look the same.
                var o = JsonConvert.DeserializeObject<List<Config>>(System.IO.File.ReadAllText(path + "/Config.json")).SingleOrDefault(p => p.Name == name);
                if (o != null) return o.Value;
                return "";
            }
            catch (Exception)
            {
                return "";
            }

        }


    }
}
