/*
 * Manages person pictures through PersonPicDao. Insert assigns an Id when none is given, and
 * GetPersonPicByDL first turns a DL group and reference into a person reference via the buyer or
 * owner record.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class PersonPicBiz
    {
        private PersonPicDao dao;

        public PersonPicBiz()
        {
            this.dao = new PersonPicDao();
        }

        public void Insert(PersonPic pp)
        {
            // An Id of zero or below is replaced by the DAO's current maximum plus one; for
            // example, a maximum of 41 gives 42.
            if (pp.Id <= 0)
            {
                pp.Id = this.GetMaxId() + 1;
            }
            this.dao.Insert(pp);
        }

        private int GetMaxId()
        {
            return this.dao.GetMaxId();
        }

        public void Update(PersonPic b)
        {
            this.dao.Update(b);
        }

        public void Delete(PersonPic b)
        {
            // Delete forwards to the DAO's DeletePic method.
            this.dao.DeletePic(b);
        }

        public List<PersonPic> GetAllPersonPic()
        {
            return this.dao.GetAllPersonPic();
        }

        public PersonPic GetPersonPicById(int id)
        {
            return this.dao.GetPersonPicById(id);
        }

        public PersonPic GetPersonPicByPersonRef(int personRef)
        {
            return this.dao.GetPersonPicByPersonRef(personRef);
        }

        /// <summary>
        /// Group 1 looks in buyers and group 2 in owners. Any other group, or no matching record,
        /// leaves personRef at -100. A record with a null PersonRef gives 0. The picture lookup
        /// runs in every case with whatever reference results.
        /// </summary>
        public PersonPic GetPersonPicByDL(int dlGroupRef, int dlRef)
        {
            int personRef = -100;
            if (dlGroupRef == 1)
            {
                BuyerBiz b = new BuyerBiz();
                var o = b.GetBuyerByDlRef(dlRef);
                if (o != null) personRef = o.PersonRef.GetValueOrDefault();
            }
            else if (dlGroupRef == 2)
            {
                OwnerBiz b = new OwnerBiz();
                var o = b.GetOwnerByDlRef(dlRef);
                if (o != null) personRef = o.PersonRef.GetValueOrDefault();
            }


            return this.GetPersonPicByPersonRef(personRef);
        }

    }
}
