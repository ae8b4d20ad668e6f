using TelsaRel.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelsaRel.Dao
{
    public class PersonPicDao : BaseDao<PersonPic>
    {
        public PersonPicDao()
            : base()
        {
        }

        public List<PersonPic> GetAllPersonPic()
        {
            return db.Table<PersonPic>().Where(t => t.AppCustomerCode == appCustomerCode &&
                t.DBName.ToLower() == dbName.ToLower()).ToList();
        }

        public PersonPic GetPersonPicById(int id)
        {
            return db.Table<PersonPic>()
                .SingleOrDefault(t => t.AppCustomerCode == appCustomerCode
                && t.DBName.ToLower() == dbName.ToLower() && t.Id == id);
        }

        public int GetMaxId()
        {
            // Looks at every PersonPic row, not only those of the current customer code and
            // database. An empty table gives 0.
            return db.Table<PersonPic>().Max(p => (int?)p.Id) ?? 0;
        }

        public PersonPic GetPersonPicByPersonRef(int personRef)
        {
            // Returns null both when no picture exists and when SingleOrDefault throws, including
            // when several pictures of this customer code and database share the same PersonRef.
            try
            {
                return db.Table<PersonPic>()
                    .SingleOrDefault(b => b.AppCustomerCode == appCustomerCode
                    && b.DBName.ToLower() == dbName.ToLower() && b.PersonRef == personRef);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void DeletePic(PersonPic ppic)
        {
            // Deletes by the picture's own customer code, database name and Id, not by the DAO's
            // current ones.
            string delSql = @"delete from PersonPic where AppCustomerCode = ? and DBName= ? and Id = ?";

            db.Execute(delSql, ppic.AppCustomerCode, ppic.DBName, ppic.Id);
        }


    }
}
