/*
 * Calls a CRM web service whose base address is AppConfig.Instance.CRM_url, building each route by
 * plain string concatenation. Every network call creates and disposes its own HttpClient. The
 * synchronous methods block on .Result and turn any failure into a fallback value (null, an empty
 * string, "-1" or false). The async methods catch their errors, so network failures never reach
 * the caller. OnlineTransfer reads its upload settings through GetConfigValue.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public static class CRMApi

    {
        #region " General methods "

        /// <summary>
        /// These helpers use JsonConvert with its default settings, the same settings the network
        /// methods below use.
        /// </summary>
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
        public static T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
        #endregion

        #region " PersonAppUser "
        public static vwPersonAppUser GetPersonAppUser(string userName)
        {
            using (var httpClient = new HttpClient())
            {
                // The user name is appended as given, without URL escaping.
                string uri = AppConfig.Instance.CRM_url + "/PersonAppUsers/" + userName;
                vwPersonAppUser personAppUser = null;
                try
                {
                    // .Result blocks the calling thread until the response arrives. A failure
                    // surfaces as an AggregateException, which the catch below takes like any
                    // other Exception.
                    var result = httpClient.GetStringAsync(uri).Result;
                    personAppUser = JsonConvert.DeserializeObject<vwPersonAppUser>(result);
                }
                catch (Exception e)
                {
                    // A non-success status, a network error or JSON that does not match all give
                    // null, so callers must check for null.
                    personAppUser = null;
                }
                return personAppUser;
            }
        }

        #endregion

        #region " PersonAppUserDB "

        public static List<vwPersonAppUserDB> GetPersonAppUserDBList(int personAppUserRef)
        {
            using (var httpClient = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/PersonAppUserDBs/" + personAppUserRef;
                List<vwPersonAppUserDB> personAppUserDB = null;
                try
                {
                    var result = httpClient.GetStringAsync(uri).Result;
                    // If the call fails the list stays null, while an empty JSON array gives an
                    // empty list, so null and empty mean different things to the caller.
                    personAppUserDB = JsonConvert.DeserializeObject<List<vwPersonAppUserDB>>(result);
                }
                catch (Exception e)
                {
                }
                return personAppUserDB;
            }
        }
        #endregion

        #region " PersonActivationCode "
        public static async Task<string> GetPersonActivationCodeList(int personCode)
        {
            using (var client = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/PersonActivationCode/GetByPersonCode/" + personCode + "/1";
                try
                {
                    // The await sits inside the try, so request errors are caught here. The raw
                    // JSON text is returned for the caller to parse, and "" is returned on any
                    // failure.
                    return await client.GetStringAsync(uri);
                }
                catch
                {
                    return "";
                }
            }
        }

        public static async Task SetPACIsViewed(List<vwPersonActivationCode> pacList)
        {
            using (var client = new HttpClient())
            {

                string uri = AppConfig.Instance.CRM_url + "/PersonActivationCode/PutPersonActivationCode";
                try
                {
                    // The whole list is sent as one UTF-8 JSON body. Only exceptions from sending
                    // are caught, and PutAsync completes normally whatever the status code.
                    var content = new StringContent(JsonConvert.SerializeObject(pacList), Encoding.UTF8, "application/json");
                    var result = await client.PutAsync(uri, content);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region " General "
        public static string GetCurrentTime()
        {
            using (var httpClient = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/General/Getcurrenttime";
                try
                {
                    var response = httpClient.GetStringAsync(uri).Result;
                    // The service answers with a JSON string literal, so every double quote is
                    // removed to leave the bare text; for example, a body of "abc" with quotes
                    // becomes abc.
                    return response.Replace("\"", "");
                }
                catch
                {
                    // An empty string stands for failure, so callers cannot tell it apart from an
                    // empty value sent by the service.
                    return "";
                }
            }
        }

        public static async Task InsertLog(PersonAppLog paLog)
        {
            using (var client = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/personAppLogs";
                try
                {
                    // The log entry is posted as JSON. Errors are dropped, so a lost log entry
                    // never interrupts the caller.
                    var content = new StringContent(JsonConvert.SerializeObject(paLog), Encoding.UTF8, "application/json");
                    await client.PostAsync(uri, content);
                }
                catch
                {
                }
            }
        }

        public static string GetConfigValue(string name)
        {
            using (var client = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/General/GetConfig/" + name;
                try
                {
                    // Uses the same quote stripping as GetCurrentTime. A network failure and an
                    // unknown name both come back as "".
                    return client.GetStringAsync(uri).Result.Replace("\"", "");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The name and value are placed into the path as given, with no URL escaping, so a value
        /// holding '/' or '?' changes the route. Gives false when the value was not stored.
        /// </summary>
        public static bool SetConfig(string name, string value)
        {
            using (var client = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/General/GetSetConfig/" + name+"/"+value;
                try
                {
                    // Any success status counts as stored; the body is not read.
                    var response = client.GetStringAsync(uri).Result;
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
        }

        #endregion

        #region " PersonAppNotification "
        public static List<vwPersonAppNotification> GetPersonAppNotification(int personCode)
        {
            using (var client = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/General/GetNotificationAll/" + personCode.ToString();
                List<vwPersonAppNotification> lst = null;
                try
                {
                    var response = client.GetStringAsync(uri).Result;
                    // The notifications are read as a JSON array. If the call or the parsing
                    // fails, null is returned.
                    lst = JsonConvert.DeserializeObject<List<vwPersonAppNotification>>(response);
                }
                catch (Exception e)
                {
                    lst = null;
                }
                return lst;
            }
        }
        #endregion

        #region " LearnGroup "

        public static List<vwLearnGroup> GetAllLearnGroups()
        {
            using (var httpClient = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/vwLearnGroups";
                List<vwLearnGroup> lst = null;
                try
                {
                    var result = httpClient.GetStringAsync(uri).Result;
                    // All groups are fetched in one request, with no paging.
                    lst = JsonConvert.DeserializeObject<List<vwLearnGroup>>(result);
                }
                catch (Exception e)
                {
                    lst = null;
                }
                return lst;
            }
        }

        #endregion

        #region " Learn "

        public static List<vwLearn> GetLearnsByGroup(int groupRef)
        {
            using (var httpClient = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/vwLearns/GetByGroup/" + groupRef.ToString();
                List<vwLearn> lst = null;
                try
                {
                    var result = httpClient.GetStringAsync(uri).Result;
                    // A group with no entries gives an empty list, while any failure gives null.
                    lst = JsonConvert.DeserializeObject<List<vwLearn>>(result);
                }
                catch (Exception e)
                {
                    lst = null;
                }
                return lst;
            }
        }
        public static List<vwLearn> GetLearnsById(int id)
        {
            using (var httpClient = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/vwLearns/" + id.ToString();
                List<vwLearn> lst = null;
                try
                {
                    var result = httpClient.GetStringAsync(uri).Result;
                    // This route is read as a list. If the service sends a single object instead,
                    // deserialization throws and the method returns null.
                    lst = JsonConvert.DeserializeObject<List<vwLearn>>(result);
                }
                catch (Exception e)
                {
                    lst = null;
                }
                return lst;
            }
        }

        public static string IncrementVisit(int learnId)
        {
            using (var httpClient = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/vwLearns/GetIncrementVisit/" + learnId.ToString();
                string response = "";
                try
                {
                    var result = httpClient.GetStringAsync(uri).Result;
                    // The body is a JSON string, so it is deserialized to remove the quotes.
                    response = JsonConvert.DeserializeObject<string>(result);
                }
                catch (Exception e)
                {
                    // "-1" marks a failed call, and callers receive it as an ordinary string.
                    response = "-1";
                }
                return response;
            }
        }

        public static async Task InsertPersonAppUserLearn(vwPersonAppUserLearn p)
        {
            using (var client = new HttpClient())
            {
                string uri = AppConfig.Instance.CRM_url + "/vwPersonAppUserLearns";
                try
                {
                    // The record is posted as JSON and any error is dropped, so the caller gets no
                    // sign of failure.
                    var content = new StringContent(JsonConvert.SerializeObject(p), Encoding.UTF8, "application/json");
                    await client.PostAsync(uri, content);
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
