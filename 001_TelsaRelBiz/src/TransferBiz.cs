/*
 * Exports locally modified records to JSON files in the app's transfer folder. When AppConfig says
 * the app works online, each written file is also uploaded through OnlineTransfer. Each export
 * reads its modified rows, writes them, and only then calls SetAllClear, so the clear is skipped
 * if the write throws. Buyer and Owner rows are appended to their files. RecPay and BuySM files
 * are read back, merged by Id with the new rows and rewritten whole. Write errors become messages
 * in the list that CreateModifiedJSONs returns.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using TelsaRel.Dao;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class TransferBiz
    {
        TransferDao dao;

        public TransferBiz()
        {
            if ((dao == null))
                dao = new TransferDao();
        }

        public List<string> CreateModifiedJSONs()
        {
            // The returned list holds error messages, not file names. It is empty when every
            // export succeeded or had nothing to write.
            List<string> ret = new List<string>();

            // Errors while writing or clearing are caught inside each export, so one failed file
            // does not stop the next. An error while reading the modified rows is not caught and
            // ends the whole run.
            CreateModified_Buyer(ret);
            CreateModified_Owner(ret);
            CreateModified_RecPay(ret);

            CreateModified_BuySM(ret);
            return ret;
        }


        #region " T_Buyer "
        public void CreateModified_Buyer(List<string> errorList)
        {
            string fileName = "T_Buyer.json";

            BuyerBiz buyerBiz = new BuyerBiz();
            List<Buyer> list = buyerBiz.GetAllModified();
            // Nothing is written or uploaded when there are no modified rows.
            if (list != null && list.Count > 0)
            {
                try
                {
                    fileName = Path.Combine(Common.GetAppTransferPath(), fileName);
                    this.CreateJSONFile(list, fileName, true);//باید صبر کنیم بقیه ثبت شه بعد پاک شه
                    // The clear runs only after the write has returned, so the rows stay modified
                    // for the next run if writing throws.
                    buyerBiz.SetAllClear();
                }
                catch (Exception ex)
                {
                    if (errorList != null)
                        errorList.Add("TransferBiz - CreateJSONFiles() - CreateModified_Buyer : " + ex.Message);
                }
            }
        }

        #endregion


        #region " T_Owner "
        public void CreateModified_Owner(List<string> errorList)
        {
            string fileName = "T_Owner.json";

            OwnerBiz Biz = new OwnerBiz();
            List<Owner> list = Biz.GetAllModified();
            if (list != null && list.Count > 0)
            {
                try
                {
                    fileName = Path.Combine(Common.GetAppTransferPath(), fileName);
                    // Passing true appends to the file, as the Buyer export does.
                    this.CreateJSONFile(list, fileName, true);//باید صبر کنیم بقیه ثبت شه بعد پاک شه
                    Biz.SetAllClear();
                }
                catch (Exception ex)
                {
                    if (errorList != null)
                        errorList.Add("TransferBiz - CreateJSONFiles() - CreateModified_Owner : " + ex.Message);
                }
            }
        }

        #endregion


        #region " T_RecPay "
        /// <summary>
        /// The reading, deleting and exporting methods all share this path, so they touch the same
        /// file.
        /// </summary>
        private static string GetRecPayFileName()
        {
            string fileName = "T_RecPay.json";
            fileName = Path.Combine(Common.GetAppTransferPath(), fileName);
            return fileName;
        }
        public List<RecPay> GetSavedRecPay(string fileName)
        {
            List<RecPay> ret = new List<RecPay>();
            // A missing file gives an empty list, never null.
            if (File.Exists(fileName))
            {
                string json = File.ReadAllText(fileName);
                // Arrays written back to back are read one after another into one list, leaving
                // the text inside the records as it is. Empty file content gives an empty list.
                using (var reader = new JsonTextReader(new StringReader(json)) { SupportMultipleContent = true })     //چندتا آرایه مجزا داخل یک فایل
                    while (reader.Read())
                        ret.AddRange(JsonSerializer.CreateDefault().Deserialize<List<RecPay>>(reader));
            }

            return ret;
        }
        public void DeleteRecPayInJSON(int id)
        {
            string fileName = GetRecPayFileName();
            List<RecPay> ret = GetSavedRecPay(fileName);
            // An Id that is not in the file still causes the file to be rewritten and uploaded
            // unchanged.
            ret.RemoveAll(t => t.Id == id);

            // Rewrites the whole file without the given id and uploads it when online.
            CreateJSONFile(ret, fileName, false);
        }
        public void CreateModified_RecPay(List<string> errorList)
        {
            string fileName = GetRecPayFileName();

            RecPayBiz biz = new RecPayBiz();

            List<RecPay> list = biz.GetAllModified();
            if (list != null && list.Count > 0)
            {
                try
                {
                    // Earlier exports are merged in, so the file always holds the latest copy of
                    // every record not yet sent; a file that fails to parse is reported below.
                    List<RecPay> ret = GetSavedRecPay(fileName);
                    if (ret == null)
                        ret = new List<RecPay>();

                    // remove all of same id
                    foreach (RecPay item in list)
                        ret.RemoveAll(t => t.Id == item.Id);

                    // Example: the file holds Ids 1 and 2 and the modified rows are 2 and 3.
                    // Removing 2 leaves 1, and adding the new rows gives 1, 2 and 3, with the
                    // newest copy of 2.
                    ret.AddRange(list);

                    // Passing false overwrites the file, so the merged list replaces the old
                    // content instead of being added after it.
                    CreateJSONFile(ret, fileName, false);
                    biz.SetAllClear();
                }
                catch (Exception ex)
                {
                    if (errorList != null)
                        errorList.Add("TransferBiz - CreateJSONFiles() - CreateModified_RecPay : " + ex.Message);
                }
            }
        }
        #endregion

        #region " T_BuySM "
        /// <summary>
        /// The BuySM file follows the same scheme as the RecPay file, but with its own name.
        /// </summary>
        private static string GetBuySMFileName()
        {
            string fileName = "T_BuySM.json";
            fileName = Path.Combine(Common.GetAppTransferPath(), fileName);
            return fileName;
        }
        public List<BuySM> GetSavedBuySM(string fileName)
        {
            List<BuySM> ret = new List<BuySM>();
            if (File.Exists(fileName))
            {
                string json = File.ReadAllText(fileName);
                // A malformed file makes the reader throw. CreateModified_BuySM reports that as an
                // error, while DeleteBuySMInJSON passes it on to its caller.
                using (var reader = new JsonTextReader(new StringReader(json)) { SupportMultipleContent = true })     //چندتا آرایه مجزا داخل یک فایل
                    while (reader.Read())
                        ret.AddRange(JsonSerializer.CreateDefault().Deserialize<List<BuySM>>(reader));
            }

            return ret;
        }
        public void DeleteBuySMInJSON(int id)
        {
            string fileName = GetBuySMFileName();
            List<BuySM> ret = GetSavedBuySM(fileName);
            ret.RemoveAll(t => t.Id == id);

            CreateJSONFile(ret, fileName, false);
        }
        public void CreateModified_BuySM(List<string> errorList)
        {
            string fileName = GetBuySMFileName();

            BuySMBiz biz = new BuySMBiz();

            List<BuySM> list = biz.GetAllModified();
            if (list != null && list.Count > 0)
            {
                try
                {
                    // The merge by Id works as in CreateModified_RecPay: the file keeps one copy
                    // of each Id, the newest.
                    List<BuySM> ret = GetSavedBuySM(fileName);
                    if (ret == null)
                        ret = new List<BuySM>();

                    // remove all of same id
                    foreach (BuySM item in list)
                        ret.RemoveAll(t => t.Id == item.Id);

                    ret.AddRange(list);

                    CreateJSONFile(ret, fileName, false);
                    // The clear runs only after the rewritten file is on disk.
                    biz.SetAllClear();
                }
                catch (Exception ex)
                {
                    if (errorList != null)
                        errorList.Add("TransferBiz - CreateModified_BuySM !!!: " + ex.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// The file is always written locally first. Uploading happens only when online.
        /// </summary>
        public void CreateJSONFile(object value, string fileName, bool appendIfExists)
        {
            Common.CreateJSONFile(value, fileName, appendIfExists);
            if (AppConfig.Instance.IsWorkOnLine)
            {
                OnlineTransfer wlTransfer = new OnlineTransfer();
                // A new OnlineTransfer makes three blocking config calls for each file. Send
                // returns before the upload ends, and any upload error is not reported here.
                wlTransfer.Send(fileName);
            }
        }
    }
}
